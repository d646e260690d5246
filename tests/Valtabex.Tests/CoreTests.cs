/*
 * Checks two parts of Valtabex.Core against fixed inputs. The first is ThirdGenLiftTypeParser,
 * which turns the lift type parameters of a hoist into a product with a product type, an ordered
 * list of module objects and a set of features. The second is the date extensions that pack a
 * DateTime into numbers and hoist timestamps and back. The tests share no state.
 */
using System;
using System.Linq;
using Valtabex.Core.Enums;
using Valtabex.Core.Extensions;
using Valtabex.Core.Features.Clm;
using Valtabex.Core.Features.LiftLog;
using Valtabex.Core.Features.Scale;
using Valtabex.Core.Features.Trainer;
using Valtabex.Core.Features.WiFi;
using Valtabex.Core.ModuleHandler.ThirdGen.Identification;
using Valtabex.Core.Modules.ThirdGen;
using Valtabex.Core.Modules.ThirdGen.AuxModule;
using Valtabex.Core.Modules.ThirdGen.Communication;
using Valtabex.Message.Enums;
using Xunit;

namespace Valtabex.Tests
{
    public class CoreTests
    {
        [Fact]
        public void Lift_type_parameters_of_a_twin_hoist_with_all_options_give_its_product_modules_and_features()
        {
            var product = ThirdGenLiftTypeParser.Parse(LiftType1.GH3Plus, default, (LiftType3)241, (LiftType4)11110, LiftType5.Trainer, 0);

            Assert.Equal(ProductType.ThirdGenFollower, product.Type);
            // Assert.Equal on two sequences compares them element by element, so a change in the
            // order in which the parser builds the modules fails this test even when the same
            // modules are present.
            Assert.Equal(
                new[] { typeof(LeaderMotorsafety1), typeof(LeaderMotorsafety2), typeof(LeaderCommModule), typeof(LeaderAuxModule), typeof(FollowerMotorsafety1), typeof(FollowerMotorsafety2), typeof(FollowerCommModule) },
                product.Modules.Select(m => m.GetType()));
            Assert.True(product.HasFeature<IWiFiThirdGen>());
            Assert.True(product.HasFeature<IScale>());
            Assert.True(product.HasFeature<IClm>());
            Assert.True(product.HasFeature<ILiftLogThirdGen>());
            Assert.True(product.HasFeature<ITrainer>());
        }

        [Fact]
        public void Lift_type_parameters_without_options_give_no_communication_module_nor_its_features()
        {
            var product = ThirdGenLiftTypeParser.Parse(LiftType1.GH1, default, LiftType3.GH1, (LiftType4)0, 0, 0);

            Assert.Equal(ProductType.ThirdGenLeader_1Strap_NoStandup_1Motor, product.Type);
            Assert.Equal(new[] { typeof(LeaderMotorsafety1) }, product.Modules.Select(m => m.GetType()));
            Assert.False(product.HasFeature<IWiFiThirdGen>());
            Assert.False(product.HasFeature<IScale>());
            Assert.False(product.HasFeature<ITrainer>());
        }

        [Fact]
        public void A_floor_lifter_gets_the_floor_lifter_modules_whatever_the_other_parameters()
        {
            // The third to fifth arguments are the same as in the twin hoist test and only the
            // first differs, so this pins that the floor lifter type decides the modules on its
            // own.
            var product = ThirdGenLiftTypeParser.Parse(LiftType1.GL5, default, (LiftType3)241, (LiftType4)11110, LiftType5.Trainer, 0);

            Assert.Equal(ProductType.ThirdGenFloorLifter_1Strap, product.Type);
            Assert.Equal(new[] { typeof(FloorLifterMotorsafety), typeof(FloorLifterAuxModule) }, product.Modules.Select(m => m.GetType()));
            // IScale is absent here, although the same option parameters gave the twin hoist a
            // scale.
            Assert.False(product.HasFeature<IScale>());
        }

        [Theory]
        [InlineData(LiftType1.GH1, 200)]
        [InlineData(LiftType1.GH1, 221)]
        public void Lift_type_parameters_that_describe_no_hoist_are_invalid(LiftType1 liftType1, int liftType3)
        {
            // Both cases share the first parameter and differ only in the third; each must make
            // GetProductType return Invalid, and a thrown exception would fail the test.
            Assert.Equal(ProductType.Invalid, ThirdGenLiftTypeParser.GetProductType(liftType1, (LiftType3)liftType3));
        }

        [Fact]
        public void Dates_and_times_are_packed_into_numbers_and_back()
        {
            var moment = new DateTime(2024, 3, 7, 12, 34, 56);

            // The expected values follow year*10000 + month*100 + day = 20240307 and hour*10000 +
            // minute*100 + second = 123456.
            Assert.Equal(20240307u, moment.PackDateToNumber());
            Assert.Equal(123456u, moment.PackTimeToNumber());
            // The moment has no fractional seconds, so the round trip must give back exactly the
            // original value.
            Assert.Equal(moment, 20240307u.UnpackNumberDate().AddTimeFromNumber(123456u));
            // The hoist timestamp is compared with moment.Date, so only the day is expected to
            // survive that round trip.
            Assert.Equal(moment.Date, moment.DateToHoistTimestamp().HoistTimestampToDate());
        }

        [Fact]
        public void A_packed_number_that_is_no_date_unpacks_to_the_hoist_epoch()
        {
            // Month 13 and day 32 make 20241332 no valid date; UnpackNumberDate returns 1 January
            // 2000 instead of throwing.
            Assert.Equal(new DateTime(2000, 1, 1), 20241332u.UnpackNumberDate());
        }
    }
}

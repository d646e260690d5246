/*
 * Builds a product model from up to five lift type fields. The first field, together with the
 * third, selects the product type, and all fields contribute to two text labels. The type then
 * decides which devices and modules are added: floor lifters get a fixed set, and hoists get
 * devices chosen from flags in the third, fourth and fifth fields. Any other product type,
 * including Unknown, ends up with labels only.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Extensions;
using Valtabex.Core.Model;
using Valtabex.Core.Model.Properties;

namespace Valtabex.Core.LiftIdentification
{
    public class LiftTypeParser : ILiftTypeParser
    {
        public IProduct Parse(params int[] liftTypeFields)
        {
            // Resizing pads missing fields with zero and drops any beyond the fifth, so Parse()
            // with no arguments or with a short array still indexes safely; a null array is
            // replaced by a new five-element one.
            System.Array.Resize(ref liftTypeFields, 5);
            LiftType1 liftType1 = (LiftType1)liftTypeFields[0];
            LiftType2 liftType2 = (LiftType2)liftTypeFields[1];
            LiftType3 liftType3 = (LiftType3)liftTypeFields[2];
            LiftType4 liftType4 = (LiftType4)liftTypeFields[3];
            LiftType5 liftType5 = (LiftType5)liftTypeFields[4];
            Product product = GetProduct(liftType1, liftType3);
            AddProductLabels(product, liftType2, liftType3, liftType4, liftType5);

            if (product.Type.IsFloorLifter())
            {
                AddFloorLifterDevices(product);
            }
            else if (product.Type.IsHoist())
            {
                AddHoistDevices(product, liftType3, liftType4, liftType5);
            }

            return product;
        }

        private void AddFloorLifterDevices(IProduct floorLifterProduct)
        {
            Device floorLifterDevice = new Device(DeviceType.FloorLifter);
            floorLifterProduct.AddDevice(floorLifterDevice);
            // PlaceModule is called on the product after the FloorLifter device has been added,
            // unlike the hoist path, which adds LeaderMotorsafety1 directly to its device before
            // adding that device.
            floorLifterProduct.PlaceModule(new Model.Module(ModuleType.FloorLifterMotorsafety));
            floorLifterProduct.PlaceModule(new Model.Module(ModuleType.FloorLifterAuxModule));
            floorLifterProduct.AddDevice(new Model.Device(DeviceType.Maintenance));
        }

        private void AddHoistDevices(
            IProduct hoistProduct,
            LiftType3 liftType3,
            LiftType4 liftType4,
            LiftType5 liftType5)
        {
            AddMasterHoistDevice(hoistProduct, liftType3, liftType4, liftType5);
            AddSlaveHoistDevice(hoistProduct, liftType3, liftType4);

            hoistProduct.AddDevice(new Model.Device(DeviceType.Maintenance));

            // Extended maintenance is added when either the fourth or the fifth field reports a
            // communication module, the same condition that adds LeaderCommModule in
            // AddMasterHoistDevice.
            if (liftType4.HasCommunicationModule() || liftType5.HasCommunicationModule())
            {
                hoistProduct.AddDevice(new Model.Device(DeviceType.ExtendedMaintenance));
            }

            if (liftType4.HasWifi())
            {
                hoistProduct.AddDevice(new Model.Device(DeviceType.Wifi));
            }

            if (liftType4.HasScale())
            {
                hoistProduct.AddDevice(new Model.Device(DeviceType.Scale));
            }

            if (liftType4.HasScaleClass3())
            {
                hoistProduct.AddDevice(new Model.Device(DeviceType.ScaleClass3));
            }

            if (liftType4.HasClm())
            {
                hoistProduct.AddDevice(new Model.Device(DeviceType.Clm));
            }

            if (liftType4.HasService())
            {
                hoistProduct.AddDevice(new Model.Device(DeviceType.Service));
            }

            if (liftType5.HasTrainer())
            {
                hoistProduct.AddDevice(new Model.Device(DeviceType.Trainer));
            }
        }

        private void AddMasterHoistDevice(
            IProduct hoistProduct,
            LiftType3 liftType3,
            LiftType4 liftType4,
            LiftType5 liftType5)
        {
            Device masterHoistDevice = new Device(DeviceType.MasterHoist);
            masterHoistDevice.AddModule(new Model.Module(ModuleType.LeaderMotorsafety1));
            hoistProduct.AddDevice(masterHoistDevice);

            // A third field with more than one motor per strap adds the second leader motor safety
            // module; one motor per strap leaves only LeaderMotorsafety1.
            if (liftType3.NumberOfMotorsPerStrap() > 1)
            {
                hoistProduct.PlaceModule(new Model.Module(ModuleType.LeaderMotorsafety2));
            }

            if (liftType4.HasCommunicationModule() || liftType5.HasCommunicationModule())
            {
                hoistProduct.PlaceModule(new Model.Module(ModuleType.LeaderCommModule));
            }

            if (liftType3.HasDriveMotor())
            {
                hoistProduct.PlaceModule(new Model.Module(ModuleType.LeaderAuxModule));
            }
        }

        private void AddSlaveHoistDevice(
            IProduct hoistProduct,
            LiftType3 liftType3,
            LiftType4 liftType4)
        {
            // Only GH3Twin, which GetProduct returns for GH3Plus with two straps, gets a slave
            // hoist device; every other hoist returns here.
            if (ProductType.GH3Twin != hoistProduct.Type)
            {
                return;
            }

            Device slaveHoistDevice = new Device(DeviceType.SlaveHoist);
            slaveHoistDevice.AddModule(new Module(ModuleType.FollowerMotorsafety1));
            hoistProduct.AddDevice(slaveHoistDevice);

            if (liftType3.NumberOfMotorsPerStrap() > 1)
            {
                hoistProduct.PlaceModule(new Module(ModuleType.FollowerMotorsafety2));
            }

            // The follower communication module depends on any scale flag, whereas the leader one
            // depends on the communication module flags.
            if (liftType4.HasAnyScale())
            {
                hoistProduct.PlaceModule(new Module(ModuleType.FollowerCommModule));
            }
        }

        private Product GetProduct(LiftType1 liftType1, LiftType3 liftType3)
        {
            // GL5 and GLS5 are matched before the motor count check, so that check never turns
            // them into Unknown. For every other first field, a third field reporting fewer than
            // one motor per strap yields Unknown.
            if (LiftType1.GL5 == liftType1)
            {
                return new Product(ProductType.GL5);
            }
            else if (LiftType1.GLS5 == liftType1)
            {
                return new Product(ProductType.GLS5);
            }
            else if (liftType3.NumberOfMotorsPerStrap() < 1)
            {
                return new Product(ProductType.Unknown);
            }

            switch (liftType1)
            {
                case LiftType1.GH3:
                    return new Product(ProductType.GH3);

                case LiftType1.GH1:

                    // A GH1 first field resolves only for the three listed third-field values; any
                    // other value falls through the break to Unknown.
                    switch (liftType3)
                    {
                        case LiftType3.GH1:
                            return new Product(ProductType.GH1);

                        case LiftType3.GH1F:
                            return new Product(ProductType.GH1F);

                        case LiftType3.GHQ:
                            return new Product(ProductType.GH1Q);
                    }

                    break;

                case LiftType1.GH3Plus:
                    // Example: GH3Plus with a third field reporting two straps gives GH3Twin,
                    // while one strap gives GH3Plus.
                    if (2 == liftType3.NumberOfStraps())
                    {
                        return new Product(ProductType.GH3Twin);
                    }

                    return new Product(ProductType.GH3Plus);

                case LiftType1.GHZ:
                    return new Product(ProductType.GHZ);
            }

            return new Product(ProductType.Unknown);
        }

        private void AddProductLabels(
            IProduct product,
            LiftType2 liftType2,
            LiftType3 liftType3,
            LiftType4 liftType4,
            LiftType5 liftType5)
        {
            // Labels are joined with single spaces. With type, second and third labels A, B and C,
            // the simple label is "A B C", and the extended label appends the fourth and fifth
            // labels as "A B C D E".
            ProductLabel simpleLabel = new ProductLabel(
                product.Type.GetLabel() + " " + liftType2.GetLabel() + " " + liftType3.GetLabel());
            ExtendedProductLabel completeLabel = new ExtendedProductLabel(
                product.Type.GetLabel() + " " + liftType2.GetLabel() + " " + liftType3.GetLabel() + " " +
                liftType4.GetLabel() + " " + liftType5.GetLabel());
            product.AddProperty(simpleLabel);
            product.AddProperty(completeLabel);
        }
    }
}

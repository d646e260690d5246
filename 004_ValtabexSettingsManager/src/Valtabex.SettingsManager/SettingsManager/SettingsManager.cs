/*
 * Turns a product description (hoist type, straps, motors, drive motors, maximum load and feature
 * flags) into motor-safety parameter entries, packs them into a settings file model, and reads
 * such files back from encrypted storage. CalculateParameters derives each parameter through small
 * private rule methods. Most of these branch on hoist type, on the GH1 layout variants found by
 * rebuilding Lifttype3 from straps, motors and drive motors, or on the handcontrol charging type,
 * and several also produce a separate value for the Master_AUX board. GetAllParameters lays those
 * results over the defaults for the product type. GenerateSettingsFile expects a ProductParameters
 * whose Entries are already filled and turns them into board-addressed tuples, adding a system id
 * built from the same lift-type values. The class keeps no fields, but CalculateParameters writes
 * a default installation motor back into the entry it is given, so later calls on that same entry
 * see the changed value.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Extensions;
using Valtabex.Core.ModuleHandler.ThirdGen.Identification;

using Valtabex.Message.Enums;
using ProductType = Valtabex.Message.Enums.ProductType;

using Valtabex.SettingsManager.EncryptionManager;
using Valtabex.SettingsManager.Enums;
using Valtabex.SettingsManager.FileModel;


using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Valtabex.SettingsManager.SettingsManager
{
    /// <summary>
    /// Has no fields. Every result depends only on the arguments, apart from the installation-motor
    /// default that CalculateParameters writes into the caller's entry.
    /// </summary>
    public class SettingsManager
    {

        /// <summary>
        /// Computes every value first and then pairs each with its MotorsafetyParameter index.
        /// Where the two values of an entry differ, the second one comes either from the Master_AUX
        /// calculation (OvercurrentLimit, DriveAcc, DriveMaxPwm, DriveDeacc, InstPwmHold,
        /// BuzzerFrequncy) or from a fixed number. Throws ArgumentException through
        /// CalculateWattOffset for hoist types it does not list, and divides by Straps, so zero
        /// straps throws DivideByZeroException.
        /// </summary>
        public List<ParameterEntry> CalculateParameters(ProductEntry entry)
        {
            // A GH1F entry with no installation motor is switched to Gable on the caller's own
            // object. Because this runs before the other calculations, their installation-motor
            // switches see Top, Side or Gable for such entries and do not reach their None branch.
            if (IsGH1F(entry) && (entry.InstallationMotor == InstallationMotor.None))
            {
                entry.InstallationMotor = InstallationMotor.Gable;
            }
            
            ProductParameters productParameters = new ProductParameters
            {
                Product = entry,
                Entries = new List<ParameterEntry>()
            };

            ushort wattStartTurbo = CalculateWattStartTurbo(entry);
            ushort wattEndTurbo = CalculateWattEndTurbo(entry, wattStartTurbo);
            ushort voltage = CalculateVoltage(entry);
            // The handcontrol type is derived from the hoist type plus the ChargingHandControl
            // flag. Battri, voltage, yellow time, beep time and beep count all depend on it.
            ushort battri = CalculateBattri(entry.HoistType, GetHandcontrolType(entry.HoistType, entry.Features.ChargingHandControl));

            ushort time = CalculateTime(entry.HoistType);
            ushort turboBoost = CalculateTurboBoost(entry);
            ushort accRampUpTime = CalculateAccRampUpTime(entry.HoistType);
            ushort deaccRampUpTime = CalculateDeaccRampUpTime(entry.HoistType);
            ushort deaccRampDownTime = CalculateDeaccRampDownTime(entry.HoistType);
            ushort logMinWeight = CalculateLogMinWeight(entry.HoistType);
            ushort speedActive = CalculateSpeedActive(entry.HoistType);
            ushort wattOffset = CalculateWattOffset(entry);
            ushort watMin2M = CalculateWatMin2M(entry);
            ushort watDif2M = CalculateWatDif2M(entry.HoistType);
            ushort driveACC = CalculateDriveAcc(DestinationAddress.Master_MS1, entry);
            ushort noChargeYellowTime = CalculateNoChargeYellowTime(GetHandcontrolType(entry.HoistType, entry.Features.ChargingHandControl));
            ushort driveDeaccPwm = CalculateDriveDeaccPwm(DestinationAddress.Master_MS1, entry);
            ushort noChargeBeepTime = CalculateNoChargeBeepTime(GetHandcontrolType(entry.HoistType, entry.Features.ChargingHandControl));
            ushort driveMaxPwm = CalculateDriveMaxPwm(DestinationAddress.Master_MS1, entry);
            ushort numberOfBeeps = CalculateNumberOfBeeps(GetHandcontrolType(entry.HoistType, entry.Features.ChargingHandControl));
            ushort hoistType = (ushort)entry.HoistType;
            ushort maxLoad = (ushort)entry.MaxLoad;
            // Lifttype3 is the decimal concatenation of straps, motors and drive-motor value, cast
            // to the enum. The same derivation sits behind IsGH1, IsGH1F and IsGH1Q.
            LiftType3 liftType3 = CalculateLifttype3(entry.Straps, entry.Motors, (int)entry.DriveMotors);
            ushort liftType4 = CalculateLifttype4(entry.Features);
            ushort installationPWMhold = CalculateInstallationPWMhold(DestinationAddress.Master_MS1, entry);
            ushort swToOc = CalculateSwToOc(entry);
            ushort safetySwDeactivated = CalculateSafetySwDeactivated(entry);
            ushort looseWattLimit = CalculateLooseWattLimit(entry);
            // The overcurrent limit for the main board is built from the watt offset computed
            // above, so wattOffset must be calculated before this line.
            ushort overcurrentLimitMD = CalculateOvercurrentLimit(DestinationAddress.Master_MS1, entry, wattOffset);
            ushort liftType5 = CalculateLifttype5(entry.Features);
            ushort overcurrentLimitAUX = CalculateOvercurrentLimit(DestinationAddress.Master_AUX, entry, wattOffset);
            ushort driveAccAUX = CalculateDriveAcc(DestinationAddress.Master_AUX, entry);
            ushort driveMaxPwmAUX = CalculateDriveMaxPwm(DestinationAddress.Master_AUX, entry);
            ushort driveDeaccPwmAUX = CalculateDriveDeaccPwm(DestinationAddress.Master_AUX, entry);
            ushort installationPWMholdAUX = CalculateInstallationPWMhold(DestinationAddress.Master_AUX, entry);
            ushort currentAvgFilterAUX = CalculateCurrentAvgFilterAUX(DestinationAddress.Master_AUX, entry);



            // The collection initializer calls Add for each pair, so listing the same
            // MotorsafetyParameter key twice would throw ArgumentException at run time.
            Dictionary<MotorsafetyParameter, ParameterEntry> motorsafetyParameters = new Dictionary<MotorsafetyParameter, ParameterEntry>
            {
                { MotorsafetyParameter.OvercurrentLimit, new ParameterEntry((ushort)MotorsafetyParameter.OvercurrentLimit, overcurrentLimitMD, overcurrentLimitAUX) },
                { MotorsafetyParameter.VoltageX4, new ParameterEntry((ushort)MotorsafetyParameter.VoltageX4 , voltage , 2200) },
                { MotorsafetyParameter.TimeZ1, new ParameterEntry((ushort)MotorsafetyParameter.TimeZ1, time, 1200) },
                { MotorsafetyParameter.WattStartTurbo, new ParameterEntry((ushort)MotorsafetyParameter.WattStartTurbo, wattStartTurbo, wattStartTurbo) },
                { MotorsafetyParameter.WattEndTurbo, new ParameterEntry((ushort)MotorsafetyParameter.WattEndTurbo, wattEndTurbo, wattEndTurbo) },
                { MotorsafetyParameter.AccRampUpTime, new ParameterEntry((ushort)MotorsafetyParameter.AccRampUpTime, accRampUpTime, accRampUpTime) },
                { MotorsafetyParameter.DeaccRampUpTime, new ParameterEntry((ushort)MotorsafetyParameter.DeaccRampUpTime, deaccRampUpTime, deaccRampUpTime) },
                { MotorsafetyParameter.DeaccRampDownTime, new ParameterEntry((ushort)MotorsafetyParameter.DeaccRampDownTime, deaccRampDownTime, deaccRampDownTime) },
                { MotorsafetyParameter.TurboBoost, new ParameterEntry((ushort)MotorsafetyParameter.TurboBoost, turboBoost, 150) },
                { MotorsafetyParameter.DriveAcc, new ParameterEntry((ushort)MotorsafetyParameter.DriveAcc , driveACC, driveAccAUX) },
                { MotorsafetyParameter.DriveMaxPwm, new ParameterEntry((ushort)MotorsafetyParameter.DriveMaxPwm, driveMaxPwm, driveMaxPwmAUX) },
                { MotorsafetyParameter.NoChargeYellowTime, new ParameterEntry((ushort)MotorsafetyParameter.NoChargeYellowTime, noChargeYellowTime, 15) },
                { MotorsafetyParameter.DriveDeacc, new ParameterEntry((ushort)MotorsafetyParameter.DriveDeacc, driveDeaccPwm, driveDeaccPwmAUX) },
                { MotorsafetyParameter.NoChargeBeepTime, new ParameterEntry((ushort)MotorsafetyParameter.NoChargeBeepTime, noChargeBeepTime, 3) },
                { MotorsafetyParameter.NoOfNoChargeBeeps, new ParameterEntry((ushort)MotorsafetyParameter.NoOfNoChargeBeeps, numberOfBeeps, 3) },
                { MotorsafetyParameter.LogMinWeight, new ParameterEntry((ushort)MotorsafetyParameter.LogMinWeight, logMinWeight, 30) },
                { MotorsafetyParameter.SpeedActive, new ParameterEntry((ushort)MotorsafetyParameter.SpeedActive, speedActive, 2) },
                { MotorsafetyParameter.WattOffset, new ParameterEntry((ushort)MotorsafetyParameter.WattOffset, wattOffset, 500) },
                { MotorsafetyParameter.Lifttype1, new ParameterEntry((ushort)MotorsafetyParameter.Lifttype1, hoistType,0) },
                { MotorsafetyParameter.Lifttype2, new ParameterEntry((ushort)MotorsafetyParameter.Lifttype2, maxLoad, 0) },
                { MotorsafetyParameter.Lifttype3, new ParameterEntry((ushort)MotorsafetyParameter.Lifttype3, (ushort)liftType3, 0) },
                { MotorsafetyParameter.Lifttype4, new ParameterEntry((ushort)MotorsafetyParameter.Lifttype4, liftType4, 0) },
                { MotorsafetyParameter.WattMin2m , new ParameterEntry((ushort)MotorsafetyParameter.WattMin2m, watMin2M, watMin2M) },
                { MotorsafetyParameter.WattDiff2m , new ParameterEntry((ushort)MotorsafetyParameter.WattDiff2m, watDif2M, 33) },
                { MotorsafetyParameter.Battri , new ParameterEntry((ushort)MotorsafetyParameter.Battri, battri, 120) },
                { MotorsafetyParameter.InstPwmHold, new ParameterEntry((ushort)MotorsafetyParameter.InstPwmHold, installationPWMhold, installationPWMholdAUX) },
                { MotorsafetyParameter.SwToOc, new ParameterEntry((ushort)MotorsafetyParameter.SwToOc, swToOc, 1000) },
                { MotorsafetyParameter.SafetySwDeactivated, new ParameterEntry((ushort)MotorsafetyParameter.SafetySwDeactivated, safetySwDeactivated, 5000) },
                { MotorsafetyParameter.LooseWattLimit, new ParameterEntry((ushort)MotorsafetyParameter.LooseWattLimit, looseWattLimit, 10) },
                { MotorsafetyParameter.BuzzerFrequncy, new ParameterEntry((ushort)MotorsafetyParameter.BuzzerFrequncy, 2200, currentAvgFilterAUX) },
                { MotorsafetyParameter.Lifttype5, new ParameterEntry((ushort)MotorsafetyParameter.Lifttype5, liftType5, 32700) },
                
            };

            // Copies the dictionary values into the result list. The keys only guard against
            // duplicates and are not returned.
            foreach (var motorsafetyParameter in motorsafetyParameters)
            {
                productParameters.Entries.Add(motorsafetyParameter.Value);
            }

            return productParameters.Entries;
        }

        /// <summary>
        /// Returns 1 only on the AUX board for a GH1F layout with a Top installation motor, and 0
        /// in every other case. CalculateParameters stores this value in the AUX slot of the
        /// BuzzerFrequncy entry.
        /// </summary>
        private UInt16 CalculateCurrentAvgFilterAUX(DestinationAddress board, ProductEntry entry)
        {
            ushort currentAvgFilterAUX = 0;
            if (board == DestinationAddress.Master_AUX)
            {
                if (IsGH1F(entry))
                {
                    switch (entry.InstallationMotor)
                    {
                        case InstallationMotor.Top:
                            currentAvgFilterAUX = 1;
                            break;
                        case InstallationMotor.Side:
                        case InstallationMotor.Gable:
                            currentAvgFilterAUX = 0;
                            break;
                        case InstallationMotor.None:
                            // A GH1F entry with no installation motor cannot be given a value, so
                            // the call fails instead of returning a default.
                            throw new Exception("Installation motor not specified");
                    }
                }
            }

            return currentAvgFilterAUX;
        }

        /// <summary>
        /// Starts at 100, which is what any board other than Master_AUX receives. On AUX, a GH1F
        /// with a Top motor gets 0, and everything else gets 80.
        /// </summary>
        private UInt16 CalculateInstallationPWMhold(DestinationAddress board, ProductEntry entry)
        {
            ushort installationPWMhold = 100;
            if (board == DestinationAddress.Master_AUX)
            {
                if (IsGH1F(entry))
                {
                    switch (entry.InstallationMotor)
                    {
                        case InstallationMotor.Top:
                            installationPWMhold = 0;
                            break;
                        case InstallationMotor.Side:
                        case InstallationMotor.Gable:
                            installationPWMhold = 80;
                            break;
                        case InstallationMotor.None:
                            throw new Exception("Installation motor not specified");
                    }
                }
                else
                {
                    installationPWMhold = 80;
                }
            }

            return installationPWMhold;
        }

        /// <summary>
        /// The main board always gets 15. On AUX the checks run in order: any GH1 variant gives 18,
        /// a GL5 or GLS5 drive motor 100, an actuator 15, and one or two drive motors 18. Anything
        /// else, including other boards, falls through to 0.
        /// </summary>
        private ushort CalculateDriveDeaccPwm(DestinationAddress board, ProductEntry entry)
        {
            if (board == DestinationAddress.Master_MS1)
            {
                return 15;
            }

            if (board == DestinationAddress.Master_AUX)
            {
                if (IsGH1F(entry) || IsGH1Q(entry) || IsGH1(entry))
                {
                    return 18;
                }

                if (entry.DriveMotors == DriveMotorType.GL5DriveMotor || entry.DriveMotors == DriveMotorType.GLS5DriveMotore)
                {
                    return 100;
                }

                if (entry.DriveMotors == DriveMotorType.ActuatorMotor)
                {
                    return 15;
                }

                if (entry.DriveMotors == DriveMotorType.OneDriveMotor ||
                    entry.DriveMotors == DriveMotorType.TwoDriveMotors)
                {
                    return 18;
                }
            }

            return 0;
        }

        /// <summary>
        /// The main board gets a fixed 200. On AUX, GH1F gets 1000, GH1Q and plain GH1 get 800,
        /// GL5/GLS5 drive motors 700, and actuators and one or two drive motors 800. Unmatched
        /// cases return 0.
        /// </summary>
        private ushort CalculateDriveMaxPwm(DestinationAddress board, ProductEntry entry)
        {
            if (board == DestinationAddress.Master_MS1)
            {
                return 200;
            }

            if (board == DestinationAddress.Master_AUX)
            {
                if (IsGH1F(entry))
                {
                    return 1000;
                }

                if (IsGH1Q(entry))
                {
                    return 800;
                }

                if (IsGH1(entry))
                {
                    return 800;
                }

                if (entry.DriveMotors == DriveMotorType.GL5DriveMotor || entry.DriveMotors == DriveMotorType.GLS5DriveMotore)
                {
                    return 700;
                }

                if (entry.DriveMotors == DriveMotorType.ActuatorMotor)
                {
                    return 800;
                }

                if (entry.DriveMotors == DriveMotorType.OneDriveMotor ||
                    entry.DriveMotors == DriveMotorType.TwoDriveMotors)
                {
                    return 800;
                }
            }

            return 0;
        }

        /// <summary>
        /// On AUX the drive-motor count is tested before the GH1F installation switch, so an entry
        /// with one or two drive motors gets 23 whatever its installation motor. The last test
        /// looks at HoistType GL5/GLS5 rather than the drive-motor type, unlike the sibling
        /// methods.
        /// </summary>
        private ushort CalculateDriveAcc(DestinationAddress board, ProductEntry entry)
        {
            if (board == DestinationAddress.Master_MS1)
            {
                return 15;
            }

            if (board == DestinationAddress.Master_AUX)
            {
                if (entry.DriveMotors == DriveMotorType.OneDriveMotor ||
                    entry.DriveMotors == DriveMotorType.TwoDriveMotors)
                {
                    return 23;
                }

                if (IsGH1F(entry))
                {
                    // An InstallationMotor value outside the four cases leaves the switch without
                    // returning and continues to the actuator and GL5 checks.
                    switch (entry.InstallationMotor)
                    {
                        case InstallationMotor.Top:
                            return 25;
                        case InstallationMotor.Side:
                        case InstallationMotor.Gable:
                            return 50;
                        case InstallationMotor.None:
                            throw new Exception("Installation motor not specified");
                    }
                }

                if (entry.DriveMotors == DriveMotorType.ActuatorMotor)
                {
                    return 15;
                }
                if (entry.HoistType == LiftType1.GL5 || entry.HoistType == LiftType1.GLS5)
                {
                    return 70;
                }                

            }
                return 0;
        }

        /// <summary>
        /// Main-board example: MaxLoad 200, one strap and a wattOffset of 110 give 1200*200/1000/1
        /// = 240, plus 110/10 = 11, for 251. Then 251*1.2*1.1 = 331.32, which rounds to 331. The
        /// division before the double cast is integer division, so fractions are dropped before
        /// scaling, and zero straps throws.
        /// </summary>
        private ushort CalculateOvercurrentLimit(DestinationAddress board, ProductEntry entry, int wattOffset)
        {
            if (board == DestinationAddress.Master_MS1)
            {
                return (ushort)Math.Round((double)(1200 * entry.MaxLoad / 1000 / entry.Straps + (wattOffset / 10)) * 1.2 * 1.1);
            }

            if (board == DestinationAddress.Master_AUX)

            {
                // The AUX limit is a fixed value chosen by layout. GH1F depends on the
                // installation motor (Top 100, Side or Gable 60), GH1Q, GH1 and one or two drive
                // motors give 500, GL5/GLS5 drive motors 71, and actuators 70.
                if (IsGH1F(entry))
                {
                    switch (entry.InstallationMotor)
                    {
                        case InstallationMotor.Top:
                            return 100;
                        case InstallationMotor.Side:
                        case InstallationMotor.Gable:
                            return 60;
                        case InstallationMotor.None:
                            throw new Exception("Installation motor not specified");
                    }
                }

                if (IsGH1Q(entry))
                {
                    return 500;
                }

                if (IsGH1(entry))
                {
                    return 500;
                }

                if (entry.DriveMotors == DriveMotorType.GL5DriveMotor || entry.DriveMotors == DriveMotorType.GLS5DriveMotore)
                {
                    return 71;
                }

                if (entry.DriveMotors == DriveMotorType.ActuatorMotor)
                {
                    return 70;
                }

                if (entry.DriveMotors == DriveMotorType.OneDriveMotor ||
                    entry.DriveMotors == DriveMotorType.TwoDriveMotors)
                {
                    return 500;
                }
            }

            return 0;
        }

        /// <summary>
        /// Only GH1F varies: Top gives 65, Side or Gable give 15. Every other layout gets 12.
        /// </summary>
        private ushort CalculateLooseWattLimit(ProductEntry entry)
        {
            if (IsGH1F(entry))
            {
                switch (entry.InstallationMotor)
                {
                    case InstallationMotor.Top:
                        return 65;
                    case InstallationMotor.Side:
                    case InstallationMotor.Gable:
                        return 15;
                    case InstallationMotor.None:
                        throw new Exception("Installation motor not specified");
                }
            }

            return 12;
        }

        /// <summary>
        /// GH1F gets 2000 and every other layout 5000. The same 5000 is used as the fixed second
        /// value in CalculateParameters.
        /// </summary>
        private ushort CalculateSafetySwDeactivated(ProductEntry entry)
        {
            if (IsGH1F(entry))
            {
                return 2000;
            }

            return 5000;
        }

        /// <summary>
        /// GH1F gets 1500 and every other layout 1000, which matches the fixed second value in
        /// CalculateParameters.
        /// </summary>
        private ushort CalculateSwToOc(ProductEntry entry)
        {
            if (IsGH1F(entry))
            {
                return 1500;
            }

            return 1000;
        }

        /// <summary>
        /// The hoist check comes first, so a GL5 or GLS5 gets 300 even when its handcontrol charges
        /// through the liner. Other hoists get 0 with liner charging and 330 otherwise.
        /// </summary>
        private ushort CalculateBattri(LiftType1 hoistType, HandcontrolType handcontrolType)
        {
            if (hoistType == LiftType1.GL5 || hoistType == LiftType1.GLS5)
            {
                return 300;
            }

            if (handcontrolType == HandcontrolType.ChargingThroughLiner)
            {
                return 0;
            }

            return 330;
        }

        /// <summary>
        /// Floor lifters (GL5, GLS5) get 0, and all other hoist types get 100.
        /// </summary>
        private ushort CalculateWatDif2M(LiftType1 hoistType)
        {
            if (hoistType == LiftType1.GL5 || hoistType == LiftType1.GLS5)
            {
                return 0;
            }

            return 100;
        }
        /// <summary>
        /// Turns the Trainer flag into 1 or 0. GenerateSettingsFile also casts this value to
        /// LiftType5 for the system id.
        /// </summary>
        private ushort CalculateLifttype5(ProductFeatures features)
        {

            if (features.Trainer == true)
            {
                return 1;
            }
            return 0;

        }

        /// <summary>
        /// GL5 and GLS5 are tested before GH1F, so they always get 120. GH1F gets 80 and every
        /// other layout 250.
        /// </summary>
        private ushort CalculateWatMin2M(ProductEntry entry)
        {
            if (entry.HoistType == LiftType1.GL5 || entry.HoistType == LiftType1.GLS5)
            {
                return 120;
            }

            if (IsGH1F(entry))
            {
                return 80;
            }

            return 250;
        }

        /// <summary>
        /// Builds a decimal number from feature digits in this order: WiFi, scale type (0, 1 or 2),
        /// CLM, Service, Infrared. For example, no WiFi, a normal scale, CLM, no Service and
        /// Infrared give the text "01101", which parses to 1101, so a leading WiFi zero disappears.
        /// The largest possible result is 12111, which fits in a ushort.
        /// </summary>
        public ushort CalculateLifttype4(ProductFeatures features)
        {
            ushort x = 0;
            ushort.TryParse(
            $"{""}{((features.WiFi) ? 1 : 0)}{GetScaleType(features.Scale, features.ScaleClass3)}{((features.CLM) ? 1 : 0)}{((features.Service) ? 1 : 0)}{((features.Infrared) ? 1 : 0)}",
            out x);

            return x;
        }

        /// <summary>
        /// True only for hoist type GH1 whose straps/motors/drive-motor concatenation maps to
        /// LiftType3.GH1F. It recomputes Lifttype3 on every call.
        /// </summary>
        private bool IsGH1F(ProductEntry entry)
        {
            var result = false;
            if (entry.HoistType == LiftType1.GH1 && CalculateLifttype3(entry.Straps, entry.Motors, (int)entry.DriveMotors
                ) == LiftType3.GH1F)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Same test as IsGH1F, but it matches LiftType3.GHQ.
        /// </summary>
        private bool IsGH1Q(ProductEntry entry)
        {
            var result = false;
            if (entry.HoistType == LiftType1.GH1 && CalculateLifttype3(entry.Straps, entry.Motors, (int)entry.DriveMotors
                ) == LiftType3.GHQ)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Same test as IsGH1F, but it matches the plain LiftType3.GH1 layout. The three GH1 checks
        /// are mutually exclusive because each compares against a different enum value.
        /// </summary>
        private bool IsGH1(ProductEntry entry)
        {
            var result = false;
            if (entry.HoistType == LiftType1.GH1 && CalculateLifttype3(entry.Straps, entry.Motors, (int)entry.DriveMotors
                ) == LiftType3.GH1)
            {
                result = true;
            }

            return result;
        }

        public int GetOvercurrent(LiftType1 hoistType)
        {
            return 200;
        }

        public int GetValid()
        {
            return 1;
        }
        /// <summary>
        /// The scale flag wins over the class III flag: both set gives 1, only class III gives 2,
        /// and neither gives 0.
        /// </summary>
        public int GetScaleType(bool scale, bool scaleClassIII)
        {
            if (scale)
                return 1;

            else if (scaleClassIII)
            {
                return 2;
            }

            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Example: 2 straps, 2 motors and drive-motor value 1 give "221", which is parsed and cast
        /// to LiftType3 value 221. A drive-motor value of 10 is replaced by 4 first so that it adds
        /// a single digit. If the concatenation goes past 65535 or contains a minus sign,
        /// ushort.Parse throws.
        /// </summary>
        private LiftType3 CalculateLifttype3(int straps, int motors, int driveMotors)
        {
            int actualDriveMotors = driveMotors == 10 ? 4 : driveMotors;
            return (LiftType3)(ushort.Parse($"{straps}{motors}{actualDriveMotors}"));
        }

        /// <summary>
        /// The per-strap motor count uses integer division, so 3 motors on 2 straps counts as 1.
        /// Example: GH3Plus with 2 motors per strap gives 42, which is stored as 420.
        /// </summary>
        private ushort CalculateWattOffset(ProductEntry entry)
        {
            var motorsPerStrap = entry.Motors / entry.Straps;

            ushort wattOffset;
            switch (entry.HoistType)
            {
                case LiftType1.GH1:
                case LiftType1.GH3:
                    wattOffset = (motorsPerStrap == 1) ? (ushort)11 : (ushort)22;
                    break;
                case LiftType1.GH3Plus:
                    wattOffset = (motorsPerStrap == 1) ? (ushort)20 : (ushort)42;
                    break;
                case LiftType1.GHZ:
                    wattOffset = 12;
                    break;

                case LiftType1.GL5:
                case LiftType1.GLS5:
                    wattOffset = 50;
                    break;

                default:
                    // Hoist types without a rule stop the whole parameter calculation, because
                    // CalculateParameters and GetAllParameters both call this method.
                    throw new ArgumentException("Not supported entry. HoistType: " + entry.HoistType);
            }

            return (ushort)(wattOffset * 10); //10mA units
        }

        /// <summary>
        /// Only GH3Plus gets 2. Every other hoist type gets 1.
        /// </summary>
        private ushort CalculateSpeedActive(LiftType1 hoistType)
        {
            if (hoistType == LiftType1.GH3Plus)
            {
                return 2;
            }

            return 1;
        }

        /// <summary>
        /// Floor lifters (GL5, GLS5) get 30, and every other hoist type gets 15.
        /// </summary>
        private ushort CalculateLogMinWeight(LiftType1 hoistType)
        {
            if (hoistType == LiftType1.GL5 || hoistType == LiftType1.GLS5)
            {
                return 30;
            }

            return 15;
        }

        /// <summary>
        /// Liner-charged and floor-lifter handcontrols get 60. Handcontrol charging, and any other
        /// value, get 0.
        /// </summary>
        private ushort CalculateNoChargeBeepTime(HandcontrolType handcontrolType)
        {
            if (handcontrolType == HandcontrolType.ChargingThroughHandcontrol)
            {
                return 0;
            }

            if (handcontrolType == HandcontrolType.ChargingThroughLiner)
            {
                return 60;
            }

            if (handcontrolType == HandcontrolType.FloorLifterHandcontrol)
            {
                return 60;
            }

            return 0;
        }

        /// <summary>
        /// Handcontrol charging gives 100 beeps and liner charging 3. Floor-lifter handcontrols
        /// fall through to 0.
        /// </summary>
        private ushort CalculateNumberOfBeeps(HandcontrolType handcontrolType)
        {
            if (handcontrolType == HandcontrolType.ChargingThroughHandcontrol)
            {
                return 100;
            }

            if (handcontrolType == HandcontrolType.ChargingThroughLiner)
            {
                return 3;
            }

            return 0;
        }

        private ushort CalculateNoChargeYellowTime(HandcontrolType handcontrolType)
        {
            if (handcontrolType == HandcontrolType.ChargingThroughHandcontrol)
            {
                return 0; //no activity on yellow led
            }

            if (handcontrolType == HandcontrolType.ChargingThroughLiner)
            {
                return 15; //15*50ms=750ms
            }

            return 0; //no activity on yellow led
        }

        /// <summary>
        /// ExclTurbo is tested first and overrides every hoist-specific value. A GH1 entry that
        /// matches none of the three GH1 layouts is not caught by the later hoist checks and ends
        /// at the final 100. GenerateSettingsFile also folds this value into the system id.
        /// </summary>
        private ushort CalculateTurboBoost(ProductEntry entry)
        {
            if (entry.Features.ExclTurbo)
            {
                return 100; //100*50ms=5s
            }

            if (IsGH1(entry))
            {
                return 200; //200*50ms=10s
            }

            if (IsGH1F(entry))
            {
                return 200; //200*50ms=10s
            }

            if (IsGH1Q(entry))
            {
                return 200; //200*50ms=10s
            }

            if (entry.HoistType == LiftType1.GH3)
            {
                return 250; //250*50ms=12.5s
            }

            if (entry.HoistType == LiftType1.GH3Plus)
            {
                return 166; //166*50ms=8.3s
            }

            if (entry.HoistType == LiftType1.GHZ ||
                entry.HoistType == LiftType1.GL5 || entry.HoistType == LiftType1.GLS5)
            {

                return 100; //100*50ms=5s
            }

            return 100; //100*50ms=5s
        }

        /// <summary>
        /// Floor lifters (GL5, GLS5) get 500, and all other hoist types 1000.
        /// </summary>
        private ushort CalculateDeaccRampDownTime(LiftType1 hoistType)
        {
            if (hoistType == LiftType1.GL5 || hoistType == LiftType1.GLS5)
            {
                return 500;
            }

            return 1000;
        }

        /// <summary>
        /// Same split as the ramp-down time: 500 for GL5 or GLS5 and 1000 otherwise.
        /// </summary>
        private ushort CalculateDeaccRampUpTime(LiftType1 hoistType)
        {
            if (hoistType == LiftType1.GL5 || hoistType == LiftType1.GLS5)
            {
                return 500;
            }

            return 1000;
        }


        /// <summary>
        /// GH1 and GH3 get 1000. Every other hoist type, including GH3Plus and the floor lifters,
        /// gets 2000.
        /// </summary>
        private ushort CalculateAccRampUpTime(LiftType1 hoistType)
        {
            if (hoistType == LiftType1.GH1)
            {
                return 1000;
            }

            if (hoistType == LiftType1.GH3)
            {
                return 1000;
            }

            return 2000;
        }

        /// <summary>
        /// Floor lifters (GL5, GLS5) get 1, and all other hoist types 10.
        /// </summary>
        private ushort CalculateTime(LiftType1 hoistType)
        {
            if (hoistType == LiftType1.GL5 || hoistType == LiftType1.GLS5)
            {
                return 1;
            }

            return 10;
        }

        /// <summary>
        /// Liner charging gets 2200 and any other handcontrol type 2500, so a charging dock, which
        /// forces handcontrol charging, always ends up with 2500.
        /// </summary>
        private ushort CalculateVoltage(ProductEntry entry)
        {
            if (GetHandcontrolType(entry.HoistType, entry.Features.ChargingHandControl) == HandcontrolType.ChargingThroughLiner)
            {
                return 2200;
            }

            return 2500;
        }

        /// <summary>
        /// GH1 ignores the start value and gets 120. Otherwise the end is the start plus 5 for a
        /// single motor, or plus 10 for more motors. For example, a GH3 with 2 motors on 1 strap
        /// starts at 120 and ends at 130.
        /// </summary>
        private ushort CalculateWattEndTurbo(ProductEntry entry, int wattStartTurbo)
        {
            if (entry.HoistType == LiftType1.GH1)
            {
                return 120;
            }

            if (entry.Motors == 1)
            {
                return (ushort)(wattStartTurbo + 5); //watt
            }

            return (ushort)(wattStartTurbo + 10); //watt
        }

        /// <summary>
        /// The default is liner charging. GH1 switches it to handcontrol charging, and GL5/GLS5 to
        /// the floor-lifter handcontrol. A set chargingDock flag then overrides any of these with
        /// handcontrol charging.
        /// </summary>
        public HandcontrolType GetHandcontrolType(LiftType1 hoistType, bool chargingDock)
        {
            HandcontrolType result = HandcontrolType.ChargingThroughLiner;

            if (hoistType == LiftType1.GH1)
            {
                result = HandcontrolType.ChargingThroughHandcontrol;
            }
            else if (hoistType == LiftType1.GL5 || hoistType == LiftType1.GLS5)
            {
                result = HandcontrolType.FloorLifterHandcontrol;
            }

            if (chargingDock)
            {
                result = HandcontrolType.ChargingThroughHandcontrol;
            }

            return result;
        }

        /// <summary>
        /// Floor lifters get 80 before the motors-per-strap test. With one motor per strap, GH1
        /// gets 80 and the others 90. With more, GH3 gets 120 and the rest 130. For example, 2
        /// motors on 2 straps count as one per strap.
        /// </summary>
        private ushort CalculateWattStartTurbo(ProductEntry entry)
        {
            var liftType = entry.HoistType;
            // Integer division, so zero straps throws DivideByZeroException and a remainder is
            // dropped.
            var motorsPerStrap = entry.Motors / entry.Straps;

            if (liftType == LiftType1.GL5 || liftType == LiftType1.GLS5)
            {
                return 80; //watt
            }

            if (motorsPerStrap == 1)
            {
                if (liftType == LiftType1.GH1)
                {
                    return 80; //watt
                }

                return 90; //watt
            }

            if (liftType == LiftType1.GH3)
            {
                return 120;//watt
            }

            return 130; //watt
        }

        /// <summary>
        /// Decides which parameter indices also get an AUX line in GenerateSettingsFile. Indices 0
        /// and 1 count as AUX in addition to the six listed parameters, and all other indices
        /// return false.
        /// </summary>
        private bool IsAuxParameter(int index)
        {
            if (index == 0)
            {
                return true;
            }

            if (index == 1)
            {
                return true;
            }

            if (index == (int)MotorsafetyParameter.OvercurrentLimit)
            {
                return true;
            }

            if (index == (int)MotorsafetyParameter.DriveAcc)
            {
                return true;
            }

            if (index == (int)MotorsafetyParameter.DriveMaxPwm)
            {
                return true;
            }

            if (index == (int)MotorsafetyParameter.DriveDeacc)
            {
                return true;
            }

            if (index == (int)MotorsafetyParameter.InstPwmHold)
            {
                return true;
            }

            if (index == (int)MotorsafetyParameter.BuzzerFrequncy)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Uses product.Entries exactly as given and does not recalculate them, so the caller must
        /// fill them first, for example from CalculateParameters. Each entry always gets a
        /// Master_MS1 line. A comm-module line is added when any aux feature is set, and AUX lines
        /// follow for AUX indices when the product has drive motors.
        /// </summary>
        public SettingsFileModel GenerateSettingsFile(ProductParameters product)
        {
            // identification
            string productLabel = $"{product.Product.ProductNumber}";
            // Apart from the product label and the system id, the identification fields are fixed
            // literals, so every generated file carries the same serial number, revision, expiry
            // date and line count.
            string serialNumber = $"0000";
            int revision = 0;
            string expiryDate = "20990101";
            string password = "Valtabex";
            string numberOfLines = "99";
            // The array holds hoist type, maximum load, Lifttype3 and Lifttype4 in that order. The
            // casts below rely on this order to map the positions to LiftType1 through LiftType4.
            int[] liftTypeParameters = GetLiftTypeParameters(product.Product);

            var systemId = SystemIdExtensions.GetSystemId((LiftType1)liftTypeParameters[0], (LiftType2)liftTypeParameters[1], (LiftType3)liftTypeParameters[2], (LiftType4)liftTypeParameters[3], (LiftType5)CalculateLifttype5(product.Product.Features), CalculateTurboBoost(product.Product));
            // Formats the system id as eight uppercase hex digits, padded with zeros. For example,
            // 255 becomes "000000FF".
            string systemIdHexString = ((int)systemId).ToString("X8");
            string upgradedSerialNumber = "0000";

            // Settings
            var settingsList = new List<Tuple<DestinationAddress, int, int>>();
            // Nothing is added to this list in this method, so generated files carry an empty
            // upgrade list.
            var upgradeList = new List<Tuple<DestinationAddress, int, int>>();
            var constraintsList = new List<Tuple<DestinationAddress, int, int>>(); //any pending constraints        

            foreach (var param in product.Entries)
            {
                settingsList.Add(new Tuple<DestinationAddress, int, int>(DestinationAddress.Master_MS1, param.ParameterIndex, param.ParameterValue));
            }

            // Bit mask of aux features: CLM adds 1, Service adds 2, and either scale flag adds 4.
            // For example, CLM plus a scale gives 5. At 0 no comm-module line is written.
            var auxFunction = ((product.Product.Features.CLM) ? 1 : 0) + (product.Product.Features.Service ? 2 : 0) + ((product.Product.Features.Scale || product.Product.Features.ScaleClass3) ? 4 : 0);
            if (auxFunction > 0)
            {
                // The comm-module line always uses parameter index 0 and carries the mask as its
                // value.
                settingsList.Add(new Tuple<DestinationAddress, int, int>(DestinationAddress.Master_Comm_Module, 0, auxFunction));
            }

            foreach (var param in product.Entries)
            {
                // The AUX lines come after all main-board lines and the comm-module line, so the
                // list is grouped by board. A product without drive motors gets no AUX lines at
                // all.
                if (IsAuxParameter(param.ParameterIndex) && (product.Product.DriveMotors != DriveMotorType.NoDriveMotor))
                {
                    settingsList.Add(new Tuple<DestinationAddress, int, int>(DestinationAddress.Master_AUX, param.ParameterIndex, param.ParameterAuxValue));
                }
            }


            // Constraints
            foreach (var constraint in product.ConstraintEntries)
            {
                // Each constraint is copied as a board, a constraint type and a firmware version.
                // Unlike the settings lines, these come from the product's ConstraintEntries.
                constraintsList.Add(new Tuple<DestinationAddress, int, int>(constraint.DestinationAddress, constraint.ConstrainType, constraint.FirmwareVersion));
            }

            return new SettingsFileModel(productLabel, serialNumber, revision, expiryDate, password, numberOfLines, systemIdHexString, upgradedSerialNumber, settingsList, upgradeList, constraintsList, SettingsFileType.Default);
        }

        /// <summary>
        /// Returns null when the path does not exist, so callers must check for it. Otherwise the
        /// file is decrypted and deserialized, and the object's own properties are passed back into
        /// LoadEncryptedFile before it is returned.
        /// </summary>
        public SettingsFileModel ReadSettingsFile(string filePath)
        {
            if (File.Exists(filePath))
            {

                var encryptionManager = new EncryptionManager.EncryptionManager();
                var settingsFile = encryptionManager.ReadFromEncryptedBinaryFile<SettingsFileModel>(filePath);
                settingsFile.LoadEncryptedFile(settingsFile.ProductLabel, settingsFile.SerialNumber, settingsFile.Revision, settingsFile.ExpiryDate, settingsFile.Password, settingsFile.NumberOfLines, settingsFile.SystemId, settingsFile.UpgradedSerialNumber, settingsFile.SettingsList, settingsFile.CounterList, settingsFile.ConstraintsList);
                return settingsFile;
            }

            return null;
        }

        /// <summary>
        /// Gives both GenerateSettingsFile and GetProductLabel the same four values in a fixed
        /// order. Lifttype4 is widened from ushort to int.
        /// </summary>
        private int[] GetLiftTypeParameters(ProductEntry entry)
        {
            int hoistType = (int)entry.HoistType;
            int maxLoad = entry.MaxLoad;
            LiftType3 liftType3 = CalculateLifttype3(entry.Straps, entry.Motors, (int)entry.DriveMotors);
            var liftType4 = CalculateLifttype4(entry.Features);

            return new int[] { hoistType, maxLoad, (int)liftType3, liftType4 };
        }

        /// <summary>
        /// Joins the four lift-type values with single spaces. For example, the values 2, 200, 221
        /// and 1101 give "2 200 221 1101". Trim removes the space left after the last value.
        /// </summary>
        private string GetProductLabel(ProductEntry entry)
        {
            string productLabel = string.Empty;
            foreach (var item in GetLiftTypeParameters(entry))
            {
                productLabel += (item.ToString() + ' ');
            }

            return productLabel.Trim();
        }

        /// <summary>
        /// Starts from the defaults for the product type that ThirdGenLiftTypeParser finds for the
        /// hoist type and Lifttype3. It then overwrites the value and AUX value of each default
        /// whose index was calculated. Defaults with no calculated match keep their values.
        /// </summary>
        public List<ParameterEntry> GetAllParameters(ProductEntry entry)
        {
            LiftType3 liftType3 = CalculateLifttype3(entry.Straps, entry.Motors, (int)entry.DriveMotors);
            ProductType productType = ThirdGenLiftTypeParser.GetProductType(entry.HoistType, liftType3);

            var defaultParameters = new ProductParameters();
            var parameters = defaultParameters.GetDefaults(productType);

            foreach (var calculatedParameter in CalculateParameters(entry))
            {
                // First throws InvalidOperationException if a calculated index has no default
                // entry, so the default set for every product type must cover all calculated
                // indices.
                var param = parameters.First(x => x.ParameterIndex == calculatedParameter.ParameterIndex);
                param.ParameterValue = calculatedParameter.ParameterValue;
                param.ParameterAuxValue = calculatedParameter.ParameterAuxValue;
            }

            return parameters;
        }
    }
}

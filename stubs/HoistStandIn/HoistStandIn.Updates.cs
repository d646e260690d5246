// Stand-in for the hoist (a device that cannot be had here): the answers to the hoist updates / configure tab
// and the scale calibration: the MPC settings a configuration writes and reads (MpcSettingHandler: each Set* is kept and
// read back by the Get* of the same name; the WiFi ones are in HoistStandIn.WiFi.cs), the bootloader's program writes
// (the board's firmware version is the one the written program holds after "VALTABEXSOFTWAREVERSION:"), and the scale's
// legal-metrology sequence (unlock with the PIN, zero, gain, gravity, capacity, position, ID, lock, legal data).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.SharedThirdGenMpc;
using Valtabex.Message.Hoist.SharedThirdGenMpcSc;
using Mpc = Valtabex.Message.Hoist.Mpc;
using ThirdGen = Valtabex.Message.Hoist.ThirdGen;

namespace Stubs
{
    public sealed partial class HoistStandIn
    {
        private const string VersionMarker = "VALTABEXSOFTWAREVERSION:";

        // The MPC settings that MpcSettingHandler writes and reads and no other answer keeps.
        private static readonly string[] MpcSettingNames =
        {
            "BatterySettings", "LiftSettings", "HoistId", "NotificationSettings", "MotorCalibration", "ChargerSettings",
        };

        private static Message AnswerUpdates(HoistStandIn standIn, Message request, SourceAddress from, HoistModule module)
        {
            var s = standIn.State;
            switch (request)
            {
                // Bootloader: program data for the board (ThirdGen, MPC and SC upload handlers)
                case WriteProgramMessage m:
                    if (!s.Programs.TryGetValue(m.DestinationAddress, out var program))
                    {
                        s.Programs[m.DestinationAddress] = program = new SortedDictionary<int, byte>();
                    }

                    for (var i = 0; i < m.ProgramData.Count; i++)
                    {
                        program[m.AddressInBytes + i] = m.ProgramData[i];
                    }

                    var image = Encoding.ASCII.GetString(program.Values.ToArray());
                    var at = image.IndexOf(VersionMarker, StringComparison.Ordinal);
                    if (at >= 0 && at + VersionMarker.Length + 4 <= image.Length && ushort.TryParse(image.Substring(at + VersionMarker.Length, 4), out var version))
                    {
                        module.FirmwareVersion = version;
                    }

                    return new WriteProgramResponse(Pc, from, WriteProgramResult.WriteProgramResultSuccess);

                // Scale
                case UnlockScaleMessage m:
                    if (m.UnlockPin != s.ScalePin)
                    {
                        return new UnlockScaleResponse(Pc, from, m.UnlockPin, UnlockScaleResult.UnlockScaleResultBadPin);
                    }

                    if (s.ScaleChangeCounter == byte.MaxValue)
                    {
                        return new UnlockScaleResponse(Pc, from, m.UnlockPin, UnlockScaleResult.UnlockScaleChangeCounterExceeded);
                    }

                    s.ScaleLocked = false;
                    s.ScaleChangeCounter++;
                    return new UnlockScaleResponse(Pc, from, m.UnlockPin, UnlockScaleResult.UnlockScaleSuccess);
                case LockScaleMessage _:
                    s.ScaleLocked = true;
                    return new LockScaleResponse(Pc, from);
                case CalibrateScaleZeroMessage m:
                    if (s.ScaleLocked)
                    {
                        return new CalibrateScaleZeroResponse(Pc, from, m.LoadG, CalibrateZeroResult.CalibrateZeroResultLocked);
                    }

                    s.ScaleZeroLoadG = m.LoadG;
                    return new CalibrateScaleZeroResponse(Pc, from, m.LoadG, CalibrateZeroResult.CalibrateZeroResultSuccess);
                case CalibrateScaleGainMessage m:
                    var gainResult = s.ScaleLocked ? CalibrateGainResult.CalibrateGainResultLocked
                        : s.ScaleZeroLoadG == null ? CalibrateGainResult.CalibrateGainResultNoZero
                        : m.LoadG <= s.ScaleZeroLoadG ? CalibrateGainResult.CalibrateGainResultBadParameter
                        : CalibrateGainResult.CalibrateGainResultSuccess;
                    if (gainResult == CalibrateGainResult.CalibrateGainResultSuccess)
                    {
                        s.ScaleGainLoadG = m.LoadG;
                    }

                    var emptyHookCount = s.RawAdc.TryGetValue(m.DestinationAddress, out var adc) ? adc.Adc1 + adc.Adc2 : 0;
                    return new CalibrateScaleGainResponse(Pc, from, m.LoadG, gainResult, s.ScaleGramsPerCount, -(int)Math.Round(s.ScaleGramsPerCount * emptyHookCount));
                case SetScaleCalibrationGravityMessage m:
                    if (!s.ScaleLocked) s.ScaleCalibrationGravity = m.Gravity;
                    return new SetScaleCalibrationGravityResponse(Pc, from, m.Gravity, ScaleChange(s));
                case SetScaleLocalGravityMessage m:
                    if (!s.ScaleLocked) s.ScaleLocalGravity = m.Gravity;
                    return new SetScaleLocalGravityResponse(Pc, from, m.Gravity, ScaleChange(s));
                case SetScaleCapacityMessage m:
                    if (!s.ScaleLocked) s.ScaleCapacityKg = m.CapacityKg;
                    return new SetScaleCapacityResponse(Pc, from, m.CapacityKg, ScaleChange(s));
                case SetScalePositionMessage m:
                    if (!s.ScaleLocked) s.ScalePosition = m.Position;
                    return new SetScalePositionResponse(Pc, from, m.Position, ScaleChange(s));
                case SetScaleIdMessage m:
                    if (!s.ScaleLocked) s.ScaleId = m.Id;
                    return new SetScaleIdResponse(Pc, from, m.Id, ScaleChange(s));
                case GetScaleLegalDataMessage _:
                    return new GetScaleLegalDataResponse(Pc, from, 1, s.ScaleId, s.ScaleChangeCounter, s.ScaleLocalGravity);
                case GetScaleMeasurementMessage _:
                    return new GetScaleMeasurementResponse(Pc, from, s.ScaleWeightG, WeightMeasurementType.WeightMeasurementTypeStable, default, default, default, default, default);

                // MPC: the product number and serial number a configuration writes (read back from HoistState)
                case Mpc.SetHoistProductInfoMessage m:
                    (s.SerialNumber, s.ProductNumber) = (m.SerialNumber, m.ProductNumber);
                    return new Mpc.SetHoistProductInfoResponse(Pc, from, s.SerialNumber, s.ProductNumber);
            }

            return null;
        }

        // MPC settings and counters: the last resort, where no other answer does.
        private static Message AnswerMpcSettings(HoistStandIn standIn, Message request, SourceAddress from, HoistModule module)
        {
            var s = standIn.State;
            if (s.Generation != HoistGeneration.Mpc || request.GetType().Namespace != typeof(Mpc.RebootMessage).Namespace)
            {
                return null;
            }

            return AnswerMpcSetting(s, request, from);
        }

        private static ScaleChangeResult ScaleChange(HoistState s)
        {
            return s.ScaleLocked ? ScaleChangeResult.ScaleChangeResultLocked : ScaleChangeResult.ScaleChangeResultSuccess;
        }

        private static Message AnswerMpcSetting(HoistState s, Message request, SourceAddress from)
        {
            var name = request.GetType().Name;
            if (!name.EndsWith("Message", StringComparison.Ordinal) || name.Length < 11)
            {
                return null;
            }

            var verb = name.Substring(0, 3);
            var setting = name.Substring(3, name.Length - 3 - "Message".Length);
            var responseType = (Type)request.GetType().GetProperty("DefaultResponse", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(request);
            if (responseType == null)
            {
                return null;
            }

            var known = MpcSettingNames.Contains(setting) || setting.StartsWith("Stored", StringComparison.Ordinal);
            if (verb == "Set" && known)
            {
                s.MpcSettings[setting] = request;
                return Build(responseType, from, Values(request));
            }

            if (verb == "Get" && known)
            {
                return Build(responseType, from, s.MpcSettings.TryGetValue(setting, out var stored) ? Values(stored) : new Dictionary<string, object>());
            }

            return null;
        }

        private static Dictionary<string, object> Values(Message message)
        {
            return message.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)
                .ToDictionary(p => p.Name, p => p.GetValue(message), StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>A response of the given type built with its values constructor from the values by parameter name (defaults where none).</summary>
        private static Message Build(Type responseType, SourceAddress from, Dictionary<string, object> values)
        {
            values = new Dictionary<string, object>(values, StringComparer.OrdinalIgnoreCase);
            var constructor = responseType.GetConstructors()
                .Where(c => c.GetParameters().Length >= 2 && c.GetParameters()[1].ParameterType == typeof(SourceAddress)
                    && !c.GetParameters().Any(p => p.ParameterType == typeof(IEnumerable<byte>)))
                .OrderByDescending(c => c.GetParameters().Length)
                .First();
            var arguments = constructor.GetParameters().Skip(2)
                .Select(p => values.TryGetValue(p.Name, out var v) && v != null && p.ParameterType.IsInstanceOfType(v) ? v : DefaultOf(p.ParameterType, responseType.GetProperty(p.Name)))
                .ToList();
            return (Message)constructor.Invoke(new object[] { Pc, from }.Concat(arguments).ToArray());
        }

        private static object DefaultOf(Type type, PropertyInfo property)
        {
            if (type == typeof(string))
            {
                return "";
            }

            if (type.IsArray)
            {
                // The fixed length stands in the property's attribute (as MpcSettingHandler reads it), else an address of 4 bytes.
                var size = property?.CustomAttributes.FirstOrDefault()?.ConstructorArguments.FirstOrDefault().Value;
                return Array.CreateInstance(type.GetElementType(), size is int length ? length : size is string text && int.TryParse(text, out var parsed) ? parsed : 4);
            }

            if (type.IsValueType)
            {
                return Activator.CreateInstance(type);
            }

            var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            return constructor.Invoke(constructor.GetParameters().Select(p => DefaultOf(p.ParameterType, null)).ToArray());
        }
    }
}

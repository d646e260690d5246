/*
 * Drives a scale and hoist over one serial port by turning string arguments into typed request
 * messages and returning each response as text. Every command method follows the same path: parse
 * its inputs, resolve the destination name through ParseDestinationAddress, build a message whose
 * source is always Service_PC, and pass it to SendMessage, which blocks in
 * CommunicationWrapper.SendAndWait until the expected response type arrives. Bad numeric or enum
 * input returns a fixed error string without sending anything, while an unknown destination
 * throws. Conn must be set, by the port constructor or by assignment, before any command is
 * called.
 */
namespace Valtabex.Message.CommunicationWrapper
{
    using Valtabex.Message.Enums;
    using Valtabex.Message.Exceptions;
    using Valtabex.Message.Hoist;
    using Valtabex.Message.Hoist.SharedThirdGenMpc;
    using System;
    using System.Globalization;
    using Valtabex.Communication.SerialPort;
    using Valtabex.Message.HoistParser;

    public class ScaleController
    {
        /// <summary>
        /// Set only by the port constructor; CloseConnection checks it for null, so an instance
        /// built without a port can still be closed.
        /// </summary>
        private SerialPortHandler serialPort;
        private MessageObserver connectionHandler;

        /// <summary>
        /// Internal and settable so a wrapper can be assigned after the parameterless constructor;
        /// SendMessage throws while it is null.
        /// </summary>
        internal CommunicationWrapper Conn { get; set; }

        /// <summary>
        /// Leaves the port, observer and Conn null, so commands throw HoistConnectionException
        /// until Conn is assigned.
        /// </summary>
        public ScaleController()
        {
            
        }

        public ScaleController(string portName)
        {
            try
            {
                // Opens the port at 115200 baud.
                this.serialPort = new SerialPortHandler(portName, null, 115200);
                this.connectionHandler = new MessageObserver(this.serialPort);

                // The wrapper builds its own MessageObserver over the same port, and
                // autoDisconnect is false.
                this.Conn = new CommunicationWrapper(this.serialPort, false);

                // Subscribes Conn to this second observer as well, so it is registered with two
                // observers of the same port.
                this.connectionHandler.Subscribe(this.Conn);
            }
            catch (HoistConnectionException e)
            {
                Console.Error.WriteLine("{0} in Program.cs: {1}; \nInner exception: {2}\n",
                    e.GetType(), e.Message, e.InnerException?.Message);
            }
        }

        public void CloseConnection()
        {
            // Closing errors of any type are written to standard error and not rethrown, so
            // callers cannot tell whether the port closed.
            try
            {
                if (this.serialPort != null && !this.serialPort.IsClosed)
                {
                    this.serialPort.Close();
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("{0} in Program.cs: {1}; \nInner exception: {2}\n",
                    e.GetType(), e.Message, e.InnerException?.Message);
            }
        }

        public string GetSerialNumberFromHoist()
        {
            // Unlike most commands, the destination here is fixed to Master_MS1 and cannot be
            // chosen by the caller.
            GetHoistSerialMessage msg = new GetHoistSerialMessage(DestinationAddress.Master_MS1, SourceAddress.Service_PC);

            return this.SendMessage(msg, typeof(GetHoistSerialResponse)).ToString();
        }

        public string SetKeepHoistAlive()
        {
            // The last argument is the keep-alive flag: 1 here enables it, and
            // DisableKeepHoistAlive sends 0 in the same message type.
            KeepAliveMessage msg = new KeepAliveMessage(DestinationAddress.Master_MS1,
                SourceAddress.Service_PC,
                1);

            return this.SendMessage(msg, typeof(KeepAliveResponse)).ToString();
        }

        public string DisableKeepHoistAlive()
        {
            KeepAliveMessage msg = new KeepAliveMessage(DestinationAddress.Master_MS1,
                SourceAddress.Service_PC, 0);

            return this.SendMessage(msg, typeof(KeepAliveResponse)).ToString();
        }

        public string UnlockScale(string pin, string destinationAddress = "Master_Comm_Module")
        {
            uint uintPin;
            // TryParse uses the current culture and integer style, so "-5", "1.5" or a value above
            // uint.MaxValue returns the error string below without sending.
            var success = uint.TryParse(pin, out uintPin);

            if (!success)
            {
                return "02:EE:03, Error: Invalid pin";
            }

            // The pin is validated before the destination, so a bad pin wins over a bad
            // destination name: the error string is returned and no exception is thrown.
            var msg = new UnlockScaleMessage(this.ParseDestinationAddress(destinationAddress),
                SourceAddress.Service_PC,
                uintPin);

            return this.SendMessage(msg, 
                typeof(UnlockScaleResponse)).ToString();
        }

        public string LockScale(string destinationAddress = "Master_Comm_Module")
        {
            var msg = new LockScaleMessage(this.ParseDestinationAddress(destinationAddress),
                SourceAddress.Service_PC);

            return this.SendMessage(msg, 
                typeof(LockScaleResponse)).ToString();
        }

        public string ClearScaleConfiguration(string unlockPin, string destinationAddress = "Master_Comm_Module")
        {
            uint pin;
            var success = uint.TryParse(unlockPin, out pin);

            if (!success)
            {
                return "02:EE:03, Error: Invalid pin";
            }

            var msg = new ClearScaleConfigurationMessage(this.ParseDestinationAddress(destinationAddress),
                SourceAddress.Service_PC,
                pin);

            return this.SendMessage(msg,
                typeof(ClearScaleConfigurationResponse)).ToString();
        }

        public string SetScaleId(string scaleId, string destinationAddress = "Master_Comm_Module")
        {
            ushort id;
            // A ushort accepts 0 to 65535, so "70000" gives the invalid scale id string.
            var success = ushort.TryParse(scaleId, out id);

            if (!success)
            {
                return "02:EE:03, Error: Invalid scale id";
            }

            var msg = new SetScaleIdMessage(this.ParseDestinationAddress(destinationAddress),
                SourceAddress.Service_PC,
                id);

            return this.SendMessage(msg,
                typeof(SetScaleIdResponse)).ToString();
        }

        public string SetScalePosition(string pos, string destinationAddress = "Master_Comm_Module")
        {
            ScalePosition position;
            // Enum.TryParse also accepts numeric strings, and is case-sensitive for names, so a
            // number outside the defined positions still parses and is sent.
            var success = Enum.TryParse(pos, out position);

            if (!success)
            {
                return "02:EE:03, Error: Unknown position";
            }

            var msg = new SetScalePositionMessage(this.ParseDestinationAddress(destinationAddress),
                SourceAddress.Service_PC,
                position);

            return this.SendMessage(msg,
                typeof(SetScalePositionResponse)).ToString();
        }

        public string SetScaleLocalGravity(string localGravity = "9.81584f", string destinationAddress = "Master_Comm_Module")
        {
            float gravity;

            // TrimEnd removes a C-style float suffix, so the default "9.81584f" becomes "9.81584".
            // InvariantCulture makes '.' the decimal separator on any locale, so "9,81" fails. A
            // null argument yields null, which TryParse rejects, so the error string is returned.
            var success = float.TryParse(localGravity?.TrimEnd('f', 'F'), NumberStyles.Float, CultureInfo.InvariantCulture, out gravity);

            if (!success)
            {
                return "02:EE:03, Error: Invalid gravity zone supplied";
            }

            var msg = new SetScaleLocalGravityMessage(this.ParseDestinationAddress(destinationAddress),
                SourceAddress.Service_PC,
                gravity);

            return this.SendMessage(msg, 
                typeof(SetScaleLocalGravityResponse)).ToString();
        }

        public string SetScaleCalibrationGravity(string calibGravity = "9.81584f", string destinationAddress = "Master_Comm_Module")
        {
            float gravity;

            // Parsed exactly like the local gravity: the suffix is trimmed and the invariant
            // culture is used.
            var success = float.TryParse(calibGravity?.TrimEnd('f', 'F'), NumberStyles.Float, CultureInfo.InvariantCulture, out gravity);

            if (!success)
            {
                return "02:EE:03, Error: Invalid gravity zone supplied";
            }

            var msg = new SetScaleCalibrationGravityMessage(this.ParseDestinationAddress(destinationAddress),
                SourceAddress.Service_PC,
                gravity);

            return this.SendMessage(msg, 
                typeof(SetScaleCalibrationGravityResponse)).ToString();
        }

        public string SetScaleCapacity(string maxcap, string destinationAddress = "Master_Comm_Module")
        {
            ushort cap;
            // A capacity outside 0 to 65535 fails here and nothing is sent.
            var success = ushort.TryParse(maxcap, out cap);

            if (!success)
            {
                return "02:EE:03, Error: Invalid capacity supplied";
            }

            var msg = new SetScaleCapacityMessage(this.ParseDestinationAddress(destinationAddress),
                SourceAddress.Service_PC, 
                cap);

            return this.SendMessage(msg, 
                typeof(SetScaleCapacityResponse)).ToString();
        }

        public string CalibrateScaleZero(string grams, string destinationAddress = "Master_Comm_Module")
        {
            uint load;
            // The load is whole grams as an unsigned integer, so a fractional or negative value
            // returns the error string.
            var success = uint.TryParse(grams, out load);

            if (!success)
            {
                return "02:EE:03, Error: Invalid load supplied";
            }

            var msg = new CalibrateScaleZeroMessage(this.ParseDestinationAddress(destinationAddress),
                SourceAddress.Service_PC,
                load);

            return this.SendMessage(msg,
                typeof(CalibrateScaleZeroResponse)).ToString();
        }

        public string CalibrateGain(string grams, string destinationAddress = "Master_Comm_Module")
        {
            uint load;
            var success = uint.TryParse(grams, out load);

            if (!success)
            {
                return "02:EE:03, Error: Invalid load supplied";
            }

            var msg = new CalibrateScaleGainMessage(this.ParseDestinationAddress(destinationAddress),
                SourceAddress.Service_PC,
                load);

            return this.SendMessage(msg,
                typeof(CalibrateScaleGainResponse)).ToString();
        }

        public string RestartScale(string destinationAddress = "Master_Comm_Module")
        {
            var msg = new RestartScaleMessage(this.ParseDestinationAddress(destinationAddress),
                SourceAddress.Service_PC);

            return this.SendMessage(msg, 
                typeof(RestartScaleResponse)).ToString();
        }

        public string GetScaleMeasurement(string destinationAddress = "Master_Comm_Module")
        {
            var msg = new GetScaleMeasurementMessage(this.ParseDestinationAddress(destinationAddress),
                SourceAddress.Service_PC);

            return this.SendMessage(msg,
                typeof(GetScaleMeasurementResponse)).ToString();
        }

        public string GetDebugMeasurementMessage(string destinationAddress = "Master_Comm_Module")
        {
            var msg = new GetScaleDebugMeasurementMessage(this.ParseDestinationAddress(destinationAddress),
                SourceAddress.Service_PC);

            return this.SendMessage(msg,
                typeof(GetScaleDebugMeasurementResponse)).ToString();
        }

        public string SetTare(string destinationAddress = "Master_Comm_Module")
        {
            var msg = new TareScaleMessage(this.ParseDestinationAddress(destinationAddress),
                SourceAddress.Service_PC);

            return this.SendMessage(msg,
                typeof(TareScaleResponse)).ToString();
        }

        private DestinationAddress ParseDestinationAddress(string destinationAddress)
        {
            DestinationAddress dest;
            // Names are matched case-sensitively, and numeric strings are also accepted: "81"
            // parses to 0x51, Master_Comm_Module. A number with no named member, such as "7",
            // still parses and is used as the address.
            if (!Enum.TryParse(destinationAddress, out dest))
            {
                // Unlike input errors, which come back as strings, an unknown address throws to
                // the caller.
                throw new ArgumentException("Unknown destination address: " + destinationAddress, nameof(destinationAddress));
            }

            return dest;
        }

        private Message SendMessage(Message msg, Type expectedMsgType)
        {
            if (this.Conn != null)
            {
                // SendAndWait uses its defaults of 3000 ms and 3 attempts. It throws
                // HoistConnectionException when no matching response arrives, and that exception
                // reaches the public command methods uncaught.
                return this.Conn.SendAndWait(msg, expectedMsgType);
            }
            else
            {
                // Reached when construction failed to open the port or the parameterless
                // constructor was used and Conn was never assigned.
                throw new HoistConnectionException("Connection was interrupted.");
            }
        }
    }
}

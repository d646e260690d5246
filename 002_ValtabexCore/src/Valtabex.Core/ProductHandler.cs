/*
 * Keeps one shared, static serial connection to a hoist product and sends requests over it.
 * Connect opens a serial byte handler at a fixed baud rate, wraps it in a MessageParser and a
 * Link, and sets Connected. DisConnect disposes the handler and clears both. Identify and Send
 * need that Link: without it they return an UnexpectedError result or null. GetSystemId and
 * GetHwSystemId combine the system-id flags of a product's third-generation modules.
 */
using System;
using Valtabex.Communication.ByteHandler;
using Valtabex.Communication.ByteHandler.SerialPortByteHandler;
using Valtabex.Communication.SerialPort;
using Valtabex.Core.Enums;
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Identification;
using Valtabex.Core.Identification.States;
using Valtabex.Core.Model;
using Valtabex.Core.Modules.ThirdGen;
using Valtabex.Message.Exceptions;
using Valtabex.Message.Hoist;
using Valtabex.Message.MessageParser;
using Valtabex.Message.Link;

namespace Valtabex.Core
{
    public class ProductHandler
    {
        const int HoistComPortBaudRate = 115200;
        /// <summary>
        /// Shared by every caller. Link is null until Connect reaches the OK case, and is null
        /// again after DisConnect.
        /// </summary>
        private static IByteHandler byteHandler;
        public static Link Link;

        public static bool Connected { get; private set; }

        public enum ConnectResult { Connected, AlreadyOpen, NotFound, Error }
        
        /// <summary>
        /// A null or empty port name throws. Connect returns AlreadyOpen at once while Connected is
        /// true, without creating a new byte handler. Only an OK open builds a Link and sets
        /// Connected, so NotFound and Error leave Identify and Send returning their fallback
        /// results.
        /// </summary>
        public static ConnectResult Connect(string comPort)
        {
            if (string.IsNullOrEmpty(comPort))
                throw new ArgumentOutOfRangeException(nameof(comPort));

            if (Connected)
                return ConnectResult.AlreadyOpen;  // No-op if already connected

            byteHandler = new SerialPortByteHandler(comPort, HoistComPortBaudRate);
            switch (byteHandler.Open())
            {
                case SerialPortHandler.OpenPortResult.NotFound:
                    return ConnectResult.NotFound;
                case SerialPortHandler.OpenPortResult.Error:
                    return ConnectResult.Error;
                case SerialPortHandler.OpenPortResult.AlreadyOpen:
                    return ConnectResult.AlreadyOpen;
                case SerialPortHandler.OpenPortResult.OK:
                    Link = new Link(new MessageParser(byteHandler));
                    Connected = true;
                    return ConnectResult.Connected;
            }

            // Reached only if Open returns a value none of the cases above match.
            return ConnectResult.Error;
        }

        /// <summary>
        /// Does nothing when not connected. Otherwise it disposes the handler, clears Link and
        /// Connected, and then blocks the calling thread for 200 ms before returning.
        /// </summary>
        public static void DisConnect()
        {
            if (!Connected)
                return;

            byteHandler.Dispose();
            Link = null;
            Connected = false;
            System.Threading.Thread.Sleep(200);
        }

        /// <summary>
        /// ORs together the SystemIdMask of every ThirdGenModule. For example, modules with masks A
        /// and B give A | B. A product with no such modules gives SystemId.None.
        /// </summary>
        public static SystemId GetSystemId(Product product)
        {
            var systemId = SystemId.None;
            foreach (var module in product.GetAllModules<ThirdGenModule>())
                systemId |= module.SystemIdMask;
            return systemId;
        }

        /// <summary>
        /// Like GetSystemId, but leaves out modules that carry a ModuleMissingError or a
        /// ThirdGenBootloaderError.
        /// </summary>
        public static SystemId GetHwSystemId(Product product)
        {
            var systemId = SystemId.None;
            foreach (var module in product.GetAllModules<ThirdGenModule>())
                if (!(module.HasError<ModuleErrors.ModuleMissingError>() ||
                      module.HasError<ModuleErrors.ThirdGen.ThirdGenBootloaderError>()))
                    systemId |= module.SystemIdMask;
            return systemId;
        }
        
        /// <summary>
        /// Runs the identification state machine, starting from StartGenerationIdentification. The
        /// progress callback is attached only for this run and is removed once RunIdentification
        /// returns.
        /// </summary>
        public static IdentificationResult Identify(IdentificationType identificationType,
            ProductIdentificationEventHandler progressCallback = null)
        {
            if (Link == null)
                return
                    new IdentificationResult(null, IdentificationOutcome.UnexpectedError, false, false);
            
            IdentificationContext identificationTask;
            identificationTask = new IdentificationContext(Link, new StartGenerationIdentification(), identificationType);

            if (progressCallback != null)
                identificationTask.ProductIdentificationHandler += progressCallback;

            var result = identificationTask.RunIdentification();
            if (progressCallback != null)
                identificationTask.ProductIdentificationHandler -= progressCallback;
            return result;
        }

        /// <summary>
        /// Returns null when there is no Link, or when the Link throws NoResponseException. In that
        /// second case, OnProductHandlerNoResponse is raised with the exception first. Any other
        /// exception reaches the caller.
        /// </summary>
        public static Message.Hoist.Message Send(RequestMessage request)
        {
            if (Link == null)
                return null;
            try
            {
                return Link.Send(request);
            }
            catch (NoResponseException e)
            {
                OnProductHandlerNoResponse?.Invoke(e);
            }
            return null;
        }

        public static event ProductHandlerNoResponseEventHandler OnProductHandlerNoResponse;
    }
}

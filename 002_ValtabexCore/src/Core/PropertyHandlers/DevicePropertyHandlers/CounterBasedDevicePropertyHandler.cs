/*
 * Maps one numbered counter on a firmware module to a counter-based property, scaling by a factor
 * in both directions. After the base class has set up communication to Module, each Update does at
 * most one transfer. A pending write goes first, and only a later call reads the counter back.
 * When both are done the call returns early without raising the event.
 */
using System;
using Valtabex.Core.CountersHandler;
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Model.Properties;
using Valtabex.Core.ProductCommunicationHandlers;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers
{
    public class CounterBasedDevicePropertyHandler<T> : DevicePropertyHandler<T> where T : CounterBasedProperty
    {
        private const int OneStep = 1;

        private readonly IModuleCounterHandler counterHandler;

        private readonly int counterIndex;

        private readonly double counterFactor;

        public CounterBasedDevicePropertyHandler(int counterIndex, Enums.ModuleType module, IModuleCounterHandler counterHandler, double counterFactor = 1.0) : base(module)
        {
            this.counterHandler = counterHandler;
            this.counterIndex = counterIndex;
            this.counterFactor = counterFactor;
        }

        public override event PropertyUpdateEventHandler PropertyUpdateEventHandler;

        protected override void PerformPropertyUpdate(IProductCommunicationHandler communicationHandler, T property)
        {
            if (!property.IsWritten)
            {
                WriteProperty(communicationHandler, property);
            }
            else if (!property.IsRead)
            {
                ReadProperty(communicationHandler, property);
            }
            else
            {
                return;
            }

            PropertyUpdateEventHandler?.Invoke(this, new PropertyUpdateEventArgs(OneStep, OneStep));
        }

        private void ReadProperty(IProductCommunicationHandler communicationHandler, T property)
        {
            // The raw counter is multiplied by counterFactor and rounded, ties away from zero;
            // with factor 0.001 a raw 2345 becomes 2.345 and is stored as 2.
            var count = (int)Math.Round(counterHandler.Read(communicationHandler, counterIndex, Module) * counterFactor, MidpointRounding.AwayFromZero);
            property.Read(count);
        }

        private void WriteProperty(IProductCommunicationHandler communicationHandler, T property)
        {
            // This reverses the read scaling: with factor 0.001 a Count of 12 divides to about
            // 12000, and rounding absorbs floating-point error before the cast to int.
            var counter = (int)Math.Round(property.Count / counterFactor, MidpointRounding.AwayFromZero);
            counterHandler.Write(communicationHandler, counterIndex, counter, Module);
            property.IsWritten = true;
        }
    }
}

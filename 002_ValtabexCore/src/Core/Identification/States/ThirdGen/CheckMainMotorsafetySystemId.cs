/*
 * Reads a parameter set from the leader motorsafety 1 address and stores the entry at
 * SystemIdPositionInParameterSet as the main motorsafety's current system id. During full
 * identification with at least one hand control present, the hand control is returned to firmware
 * before link association; otherwise link association follows directly.
 */
using System;
using System.Collections.Generic;
using Valtabex.Core.Enums;
using Valtabex.Core.Modules.ThirdGen.HandControl;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.ThirdGen;

namespace Valtabex.Core.Identification.States.ThirdGen
{
    internal class CheckMainMotorsafetySystemId : IdentificationState
    {
        private const byte DummyAddress = 0;
        private const byte SystemIdParameterSet = 0;
        private const int SystemIdPositionInParameterSet = 0;

        public override IReadOnlyList<IdentificationState> PossibleNextStates => new List<IdentificationState>()
        {
            new AssociateThirdGenLink(),
            new PutHandControlIntoFirmware(),
        };

        protected override Type RunAndGetTypeOfNext()
        {
            var message = new GetParameterMessage(DestinationAddress.Master_MS1, DummyAddress, SystemIdParameterSet);
            var response = Context.Link.Send(message) as GetParameterResponse;
            var systemId = (Enums.SystemId)response.Parameters[SystemIdPositionInParameterSet];
            Context.MainMotorsafetySystemId = systemId;

            // Count is used instead of GetModule, so the absence of a hand control is tested
            // without requiring one.
            if (Context.IdentificationType == IdentificationType.Full && Context.Product.GetAllModules<HandControl>().Count > 0)
            {
                return typeof(PutHandControlIntoFirmware);
            }
            else
            {
                return typeof(AssociateThirdGenLink);
            }
        }
    }
}

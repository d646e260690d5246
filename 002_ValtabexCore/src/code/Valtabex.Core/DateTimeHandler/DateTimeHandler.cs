/*
 * Reads and sets a module's clock through the product communication handler. Read sends a
 * GetTimeMessage and rebuilds a DateTime from the packed date and time in the response. Write
 * sends a SetTimeMessage, reads the clock back, and accepts the result only within ten seconds of
 * the requested value, trying up to three times.
 */
using System;
using Valtabex.Core.Enums;
using Valtabex.Core.Exceptions;
using Valtabex.Core.Extensions;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.ThirdGen;

namespace Valtabex.Core.DateTimeHandler
{
	public class DateTimeHandler : IDateTimeHandler
	{
		private const int NumberOfAttempts = 3;
		private const int TimeThresholdS = 10;

		public DateTime Read(IProductCommunicationHandler communicationHandler,
			ModuleType moduleType)
		{
			var message = new GetTimeMessage(moduleType.GetDestination(), SourceAddress.Service_PC);
			var response =
				communicationHandler.Send(message, typeof(GetTimeResponse)) as GetTimeResponse;

			return response.Date.UnpackNumberDate().AddTimeFromNumber(response.Time);
		}

		public DateTime Write(IProductCommunicationHandler communicationHandler,
			DateTime value, ModuleType moduleType)
		{
			// Replaced by the last DateTimeWriteException; any other exception from an attempt is
			// not caught and leaves the loop at once.
			System.Exception exception = new System.Exception();
			for (int i = 0; i < NumberOfAttempts; i++)
			{
				try
				{
					return AttemptToWrite(communicationHandler, value, moduleType);
				}
				catch (DateTimeWriteException e)
				{
					exception = e;
				}
			}

			throw exception;
		}

		private DateTime AttemptToWrite(IProductCommunicationHandler communicationHandler,
			DateTime value, ModuleType moduleType)
		{
			var message = new SetTimeMessage(moduleType.GetDestination(), SourceAddress.Service_PC,
				value.PackDateToNumber(),
				value.PackTimeToNumber());
			communicationHandler.Send(message, typeof(SetTimeResponse));

			var result = Read(communicationHandler, moduleType);
			// The absolute difference treats a clock that is early and one that is late alike:
			// writing 12:00:00 and reading 12:00:08 passes, while 12:00:11 fails.
			if (Math.Abs((value - result).TotalSeconds) > TimeThresholdS)
			{
				throw new DateTimeWriteException(moduleType, value, result);
			}

			// Returns the time read back from the module, not the requested value.
			return result;
		}
	}
}

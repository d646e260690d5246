using Valtabex.Message.Enums;

namespace Valtabex.Core.Exceptions
{
	/// <summary>A request to a module got no answer, or not the expected one (older PropertyHandler design).</summary>
	public class CommunicationException : System.Exception
	{
		public CommunicationException(string message)
			: base(message)
		{
		}

		public CommunicationException(DestinationAddress destination)
			: base($"No expected response from {destination}")
		{
		}

		public CommunicationException(DestinationAddress destination, System.Exception innerException)
			: base($"No expected response from {destination}", innerException)
		{
		}
	}
}

/*
 * Describes a data write and the answer it got, keeping the request and response messages for the
 * catcher.
 */
namespace Valtabex.Core.Exceptions
{
	public class DataWriteException : System.Exception
	{
		public DataWriteException(Message.Hoist.Message request, Message.Hoist.Message response)
			: base($"Writing with {request} was answered with {response}")
		{
			Request = request;
			Response = response;
		}

		public Message.Hoist.Message Request { get; }
		public Message.Hoist.Message Response { get; }
	}
}

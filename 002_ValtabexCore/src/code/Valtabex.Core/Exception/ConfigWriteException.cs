/*
 * Describes a configuration write and the response it got. It keeps both messages so that a
 * catcher can inspect them.
 */
namespace Valtabex.Core.Exceptions.Config
{
	public class ConfigWriteException : System.Exception
	{
		public ConfigWriteException(Message.Hoist.Message request, Message.Hoist.Message response)
			: base($"Writing the configuration with {request} was answered with {response}")
		{
			Request = request;
			Response = response;
		}

		public Message.Hoist.Message Request { get; }
		public Message.Hoist.Message Response { get; }
	}
}

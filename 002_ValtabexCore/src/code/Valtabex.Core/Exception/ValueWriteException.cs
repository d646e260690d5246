/*
 * Generic failure to write a value into the product; the second overload adds the request's text
 * to the message.
 */
using Valtabex.Message.Hoist;

namespace Valtabex.Core.Exceptions.ThirdGen
{
	public class ValueWriteException : System.Exception
	{
		public ValueWriteException() :
			base("Failed to write a value into the product")
		{
		} 

		public ValueWriteException(RequestMessage request) :
			base($"Failed to write a value into the product with {request}")
		{
		}
	}
}

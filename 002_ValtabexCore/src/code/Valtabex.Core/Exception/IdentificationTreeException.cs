
/*
 * Exception for identification tree errors; it carries only a message.
 */
namespace Valtabex.Core.Exceptions.Identification
{
	public class IdentificationTreeException : System.Exception
	{
		public IdentificationTreeException(string message)
			: base(message)
		{
		}
	}
}

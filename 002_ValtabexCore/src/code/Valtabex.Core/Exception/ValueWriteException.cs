namespace Valtabex.Core.Exception
{
	public class ValueWriteException : System.Exception
	{
		public ValueWriteException() :
			base("Failed to write a value into the product")
		{
		} 
	}
}

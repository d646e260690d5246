using System;

namespace Valtabex.Core.Exception
{
	class WiFiParameterStringEmptyException : System.Exception
	{
		public WiFiParameterStringEmptyException()
		{
		}
	}
}

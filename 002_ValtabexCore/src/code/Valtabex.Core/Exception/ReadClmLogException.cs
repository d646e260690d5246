/*
 * Signals a failed read of CLM log items and names the start index in the message.
 */
using System;

namespace Valtabex.Core.Exceptions
{
	public class ReadClmLogException : System.Exception	
	{
        public ReadClmLogException(int logIndex) : 
			base($"Failure occured while reading CLM log items starting from index {logIndex}")
		{
		} 
	}
}

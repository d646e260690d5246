/*
 * A string read that was answered with another string id. Only the message type is kept; the ids
 * appear only in the text.
 */
using Valtabex.Message.Enums;

namespace Valtabex.Core.Exceptions.Mpc
{
	public class ValueReadException : System.Exception
	{
		public ValueReadException(MessageType messageType, byte requestedId, byte receivedId)
			: base($"Reading {messageType}: string {requestedId} was requested, string {receivedId} was received")
		{
			MessageType = messageType;
		}

		public MessageType MessageType { get; }
	}
}

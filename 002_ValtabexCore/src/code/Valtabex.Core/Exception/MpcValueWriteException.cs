/*
 * A failed string write for a message type. Every constructor ends in the one that takes a
 * message, so MessageType is always set. The others only build that text, either from the sent and
 * received string id and chunk, or from the expected and received chunk result.
 */
using Valtabex.Message.Enums;

namespace Valtabex.Core.Exceptions.Mpc
{
	public class ValueWriteException : System.Exception
	{
		public ValueWriteException(MessageType messageType)
			: this(messageType, $"Failed to write {messageType}")
		{
		}

		public ValueWriteException(MessageType messageType, string message)
			: base(message)
		{
			MessageType = messageType;
		}

		public ValueWriteException(MessageType messageType, byte sentId, byte receivedId, byte sentChunk, byte receivedChunk)
			: this(messageType, $"Writing {messageType}: sent string {sentId} chunk {sentChunk}, the answer was string {receivedId} chunk {receivedChunk}")
		{
		}

		public ValueWriteException(MessageType messageType, GmProtocolSetStringChunksResultType expected, GmProtocolSetStringChunksResultType received)
			: this(messageType, $"Writing {messageType} ended with {received} instead of {expected}")
		{
		}

		public MessageType MessageType { get; }
	}
}

/*
 * Carries the MPC reply that reports notification status: one buzzer notification, one
 * application-info notification and exactly five active notifications, each as a 16-bit word. The
 * first constructor encodes these in that order after the message type and frames the telegram.
 * The second decodes received bytes in the same order, so the two must stay in step.
 */
using System.Collections.Generic;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.ComponentModel;

namespace Valtabex.Message.Hoist.Mpc
{
	public class GetNotificationStatusResponse : Message
	{
		/// <summary>
		/// Fixed count of active-notification words. The encoder rejects any other length, and the
		/// decoder always reads this many.
		/// </summary>
		private const int ActiveNotificationsMaxLength = 5;

		public GetNotificationStatusResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, NotificationPublic ActiveBuzzerNotification, NotificationPublic ActiveApplicationInfo, NotificationPublic[] ActiveNotifications) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.MpcResponse;
			var dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_NOTIFICATION_STATUS, TelegramType);
			dataArrayCreator.AddWord((ushort)ActiveBuzzerNotification);
			this.ActiveBuzzerNotification = ActiveBuzzerNotification;
			dataArrayCreator.AddWord((ushort)ActiveApplicationInfo);
			this.ActiveApplicationInfo = ActiveApplicationInfo;
			   // A null array throws NullReferenceException here. An array of 4 throws
			   // ArgumentException with "ActiveNotifications has length of 4, the expected length
			   // is 5".
			   if(ActiveNotifications.Length != ActiveNotificationsMaxLength)
			   {
				   throw new System.ArgumentException("ActiveNotifications has length of " + ActiveNotifications.Length + ", the expected length is " + ActiveNotificationsMaxLength);
			   }
				foreach(NotificationPublic v in ActiveNotifications)
				{
					dataArrayCreator.AddWord((ushort)v);
				}
				this.ActiveNotifications = ActiveNotifications;
			DataBytes = dataArrayCreator.DataBytes;
			CreateMessage();
		}
		
		public GetNotificationStatusResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.MpcResponse;
			DataBytes = dataBytes as List<byte>;
			var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
			ActiveBuzzerNotification = (NotificationPublic)dataArrayConsumer.GetWord();
			ActiveApplicationInfo = (NotificationPublic)dataArrayConsumer.GetWord();
			// Reads the five words that follow the two single words, which makes them words 3 to 7
			// of the fields.
			ActiveNotifications = dataArrayConsumer.GetWordArray(ActiveNotificationsMaxLength).ToArray().Select(i => (NotificationPublic)i).ToArray();
		}

			public NotificationPublic ActiveBuzzerNotification { get; }

			public NotificationPublic ActiveApplicationInfo { get; }

		[Description("5")]
		public NotificationPublic[] ActiveNotifications { get; }


		public override string ToString()
		{
			return $"{base.ToString()}, " +
					$"ActiveBuzzerNotification: {ActiveBuzzerNotification}, " +
					$"ActiveApplicationInfo: {ActiveApplicationInfo}, " +
					$"ActiveNotifications: {string.Join(", ", ActiveNotifications)}";
		}
	}
}

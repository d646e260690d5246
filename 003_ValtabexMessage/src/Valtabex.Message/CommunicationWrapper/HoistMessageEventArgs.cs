namespace Valtabex.Message.CommunicationWrapper
{
    using Valtabex.Message.Hoist;

    public class HoistMessageEventArgs
    {
        /// <summary>
        /// Contains details about response from hoist
        /// </summary>
        private Message responseMessage;

        #region Properties

        /// <summary>
        /// The message we recieved from the hoist
        /// </summary>
        public Message ResponseMessage
        {
            get { return this.responseMessage; }
            set { this.responseMessage = value; }
        }
        #endregion
    }
}

namespace NotificationCenter
{
    /// <summary>
    /// Notification class to store object information sent and to be received and any message associated with it.
    /// </summary>
    public class Notification
    {
        #region Variables
        private readonly object m_sender;   // Sender, who send the notification
        private readonly object m_message;  // Message - you can send any type of message with the notification - could be int, string, vector etc
        private readonly string m_msgString;    // notification string id
        #endregion

        #region Constructor
        public Notification(object p_sender, object p_message, string p_msgString)
        {
            m_sender = p_sender;
            m_message = p_message;
            m_msgString = p_msgString;
        }
        #endregion
        #region Properties
        public object Sender
        {
            get { return m_sender; }
        }

        public object Message
        {
            get { return m_message; }
        }
        #endregion 

        public override string ToString()
        {
            return m_msgString;
        }

        /// <summary>
        /// Returns a new instance on every access, so it cannot be compared by reference.
        /// </summary>
        public static Notification Empty
        {
            get
            {
                return new Notification(null,null,null);
            }
        }
    }
}

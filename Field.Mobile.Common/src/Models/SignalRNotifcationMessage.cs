namespace Field.Mobile.Common.Models
{
    /// <summary>
    /// A notification from the real-time hub; JsonMessage is left for each handler to parse.
    /// </summary>
    public class SignalRNotifcationMessage
    {
        public string MessageType { get; set; }
        public string Level { get; set; }
        public string JsonMessage { get; set; }
        public string MessageId { get; set; }
    }
}

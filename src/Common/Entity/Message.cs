/*
 * A message text keyed by its message id, its message type and its language code.
 */
namespace CashStar.Entity
{
    public class Message
    {
        public int MessageId { get; set; }

        public int MessageTypeId { get; set; }

        public string LanguageCode { get; set; }

        public string MessageText { get; set; }

    }
}

namespace Dorsaren.Model.Tagger
{
    /// <summary>
    /// Where a group message lives on the server: the group's address and the message's id there.
    /// </summary>
    public class GroupMessageInfo
    {
        public string groupEmail;
        public string groupMessageId;
    }
}

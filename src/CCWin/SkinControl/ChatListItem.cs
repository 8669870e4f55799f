namespace CCWin.SkinControl
{
    /// <summary>
    /// ChatListBox 的一项；改文字时所在的列表框重画
    /// </summary>
    public class ChatListItem
    {
        public ChatListItem(string text)
        {
            this.text = text;
        }

        private string text = string.Empty;
        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                if (OwnerChatListBox != null) OwnerChatListBox.Invalidate();
            }
        }

        /// <summary>
        /// 所在的列表框，由 ChatListItemCollection 在加入时设置
        /// </summary>
        public ChatListBox OwnerChatListBox { get; internal set; }
    }
}

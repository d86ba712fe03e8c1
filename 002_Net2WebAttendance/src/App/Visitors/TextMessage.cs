/*
 * Wraps a changeable text string and reports the login type code 1006 rather than a code of its
 * own. Its description is a fixed string-table entry that ignores the text.
 */
namespace App.Visitors
{
    using App.Resources;

    public class TextMessage
    : MessageBase
    {
        private string m_text;

        [global::System.Runtime.CompilerServices.SpecialName]
        public string Text()
        {
            return this.m_text;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetText(string news)
        {
            this.m_text = news;
        }

        public TextMessage(string initData)
        {
            this.SetText(initData);
        }

        public override int MessageType()
        {
            return MessageBase.LoginType;
        }

        public override string Describe()
        {
            return StringTable.Resource592();
        }
    }
}

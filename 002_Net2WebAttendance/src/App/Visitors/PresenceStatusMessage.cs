/*
 * Reports whether a person is present and in which area, under type code 1002.
 */
using App.Resources;


namespace App.Visitors
{
    public class PresenceStatusMessage
    : MessageBase

    {
        /// <summary>
        /// State of this person
        /// </summary>
        private readonly bool m_isPresent;
        private readonly string m_area;


        public bool IsPresent()
        {
            return this.m_isPresent;
        }

        public string Area()
        {
            return this.m_area;
        }

        public PresenceStatusMessage(bool present, string area)
        {
            m_isPresent = present;
            m_area = area;
        }

        public override int MessageType()
        {
            return MessageBase.PresenceType;
        }

        public override string Describe()
        {
            // IsPresent picks one of two string-table texts for argument 0, and the area string is
            // passed unchanged, null included, as argument 1.
            return string.Format(StringTable.Resource589(), this.IsPresent() ? StringTable.Resource114() : StringTable.Resource113(), this.Area());
        }
    }
}

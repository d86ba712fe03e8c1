/*
 * Carries one clock event as a set of fixed values, except the sub-address, which SetSubAddress
 * can still change after construction. It reports the clock-event type code 1004 through
 * MessageType and builds its text by formatting all six values into a string-table template.
 */
using System;
using App.Resources;


namespace App.Visitors
{
    public class ClockEventMessage
    : MessageBase
    {
        private readonly global::System.DateTime m_eventTime;
        private readonly int m_serial;
        private global::System.Int16 m_subAddress;
        private readonly int m_mode;
        private readonly int m_flags;
        private readonly string m_name;

        public System.DateTime EventTime()
        {
            return this.m_eventTime;
        }


        public int Serial()
        {
            return this.m_serial;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public global::System.Int16 SubAddress()
        {
            return this.m_subAddress;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetSubAddress(global::System.Int16 news)
        {
            this.m_subAddress = news;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public int Mode()
        {
            return this.m_mode;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public global::System.Int32 Flags()
        {
            return this.m_flags;
        }

        public string Name()
        {
            return this.m_name;
        }


        /// <summary>
        /// The sub-address goes through SetSubAddress rather than a direct field write, while the
        /// other five values land in readonly fields and stay fixed from here on.
        /// </summary>
        public ClockEventMessage(System.DateTime eventTime, int serial, Int16 subAddress, int mode, int flags, string name)
        {
            m_eventTime = eventTime;
            m_serial = serial;
            this.SetSubAddress(subAddress);
            m_mode = mode;
            m_flags = flags;
            m_name = name;
        }

        public override int MessageType()
        {
            return MessageBase.ClockEventType;
        }

        public override string Describe()
        {
            // Arguments are passed in the order event time, serial, sub-address, mode, flags,
            // name, so the template's placeholders 0 to 5 must follow that order.
            return string.Format(StringTable.Resource591(), this.EventTime(), this.Serial(), this.SubAddress(), this.Mode(), this.Flags(), this.Name());
        }
    }
}

/*
 * Holds the alarm settings of one building's controller, including its toggle output and its set
 * of slave controllers.
 */
namespace Net2WebAttendance.DAOs
{
    using System.Collections.Generic;

    public class AlarmACU
    {
        //
        // Properties
        //

        public string BuildingName { get; private set; }

        public int ACUSerial { get; set; }

        public string ToggleIOMACAddress { get; set; }

        public int ToggleIONumber { get; set; }

        public List<int> AllSlaveACUs { get; private set; }

        public int AlarmOnDelay { get; set; }

        public int AlarmTimeOut { get; set; }

        /// <summary>
        /// Whether the alarm arm and disarm events should be generated.
        /// </summary>
        public bool AddAlarmArmedEvent { get; set; }

        /// <summary>
        /// Whether the alarm arm and disarm events should be generated.
        /// </summary>
        public bool AddAlarmDisarmedEvent { get; set; }

        public bool ProhibitSwitchingOffTheAlarm { get; set; }

        public bool SwitchTheAlarmOffByCardOnly { get; set; }

        private bool m_useAllAcusAsSlave;
        /// <summary>
        /// Returns true only while the flag is set and the slave list is empty. Setting true clears
        /// the list, and setting false leaves it alone. For example, setting true and then adding
        /// id 3 makes the getter return false while the flag stays set; removing 3 makes it return
        /// true again.
        /// </summary>
        public bool UseAllSlaveACUs
        {
            get
            {
                return (this.AllSlaveACUs.Count == 0 && this.m_useAllAcusAsSlave);
            }

            set
            {
                this.m_useAllAcusAsSlave = value;
                if (value == true)
                {
                    this.AllSlaveACUs.Clear();
                }
            }
        }


        public AlarmACU(string buildingName)
        {
            this.BuildingName = buildingName;

            // The list is created here and its setter is private, so UseAllSlaveACUs never meets a
            // null list.
            this.AllSlaveACUs = new List<int>();
        }
    }
}

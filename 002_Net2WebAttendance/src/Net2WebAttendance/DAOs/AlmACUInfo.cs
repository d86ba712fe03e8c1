namespace Net2WebAttendance.DAOs
{
    /// <summary>
    /// Stores information used for showing the state of ACU in an alarm manager.
    /// The informations are: 
    /// - number of milliseconds the output is pulsed for, 
    /// - state of the alarm output: on/off, 
    /// - state of ACU: is online/is offline.
    /// </summary>
    public class AlmACUInfo
    {

        //
        // Properties
        //

        public int Address { get; }

        public int PulseDuration { get; set; }

        public bool IsAlarmOn { get; set; }

        public bool IsAccessible { get; set; }

        public AlmACUInfo(int address)
        {
            this.Address = address;
        }

        /// <summary>
        /// Only the address is printed, so two objects with the same address look identical in
        /// logs.
        /// </summary>
        public override string ToString()
        {
            return this.Address.ToString();
        }
    }
}

// Stand-in for the access-control server's device record (the server itself can't be had here): one door
// controller with its two readers; sub address 1 is the reader into the "To" area, any other the "From" one.
namespace Net2Base.DAO
{
    public class DeviceRecord
    {
        public enum ControllerType
        {
            None,
            Standard,
            Global,
            Lift,
            Locker,
            LockController,
            TcpipMachineController,
            SecureController,
            ReaderInControllingMode,
            AREACONTROLLERT3,
            SALTO,
            SALTOT3,
            TIMEKEEPER_WITH_PROXIMITY = LockController,
            TIMEKEEPER_WITH_PIN = TcpipMachineController
        }

        public int SerialNumber { get; set; }
        public string DoorName { get; set; }
        public int ToReaderId { get; set; }
        public int FromReaderId { get; set; }
        public string ToReaderName { get; set; }
        public string FromReaderName { get; set; }
        public int ToAreaId { get; set; }
        public int FromAreaId { get; set; }
        public string ToAreaName { get; set; }
        public string FromAreaName { get; set; }
        public ControllerType ToAreaControllerType { get; set; }
        public ControllerType FromAreaControllerType { get; set; }
        public bool ToDirectionGivesAccess { get; set; }
        public bool FromDirectionGivesAccess { get; set; }
        public bool ToOutsideWorld { get; set; }
        public bool FromOutsideWorld { get; set; }
        public bool ToDirectionIsEntrance { get; set; }
        public bool FromDirectionIsEntrance { get; set; }
        public int ToDirectionFlag { get; set; }
        public int FromDirectionFlag { get; set; }
        public bool IsNet2NanoDevice { get; set; }

        public bool HasTwoAccessReaders
        {
            get { return ToDirectionGivesAccess && FromDirectionGivesAccess; }
        }

        public bool GetAccessToOutsideWorldBasedOnSubAddress(int subAddress)
        {
            return subAddress == 1 ? ToOutsideWorld : FromOutsideWorld;
        }

        public string GetAreaNameBasedOnSubAddress(int subAddress)
        {
            return subAddress == 1 ? ToAreaName : FromAreaName;
        }

        public ControllerType GetAreaControllerTypeBasedOnSubAddress(int subAddress)
        {
            return subAddress == 1 ? ToAreaControllerType : FromAreaControllerType;
        }

        internal DeviceRecord Clone()
        {
            return (DeviceRecord)MemberwiseClone();
        }

        public override string ToString()
        {
            return DoorName;
        }
    }
}

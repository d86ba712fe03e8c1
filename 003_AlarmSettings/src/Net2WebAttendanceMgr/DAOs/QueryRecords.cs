/*
 * Plain data carriers. The Query classes are the record types given to b<T> in AlarmDataLoader,
 * and the rest hold alarm controller details alone, by building, or as serial and exit pairs.
 */
using System.Collections.Generic;
using System.Globalization;
using Net2WebAttendanceMgr.Resources;

namespace Net2WebAttendanceMgr.DAOs {
	public class AlarmACUValidationParams {
		public CultureInfo Culture { get; set; }
		public int AlarmACU { get; set; }
		public List<int> SlaveACUs { get; set; }
	}

	/// <summary>
	/// Address is fixed by the constructor, and every other value is set afterward through an
	/// initializer.
	/// </summary>
	public class AlarmACUInfo {
		public int Address { get; }
		public int PulseDuration { get; set; }
		public AlarmInputType AlarmInput { get; set; }
		public bool OpenAfter3 { get; set; }
		public string Name { get; set; }
		public bool IsMaster { get; set; }

		public AlarmACUInfo(int address) {
			Address = address;
		}

		/// <summary>
		/// Wraps the text in single quotes. For example, Name "Front" with Address 12 gives 'Front
		/// (12)'.
		/// </summary>
		public override string ToString() {
			return $"'{Name} ({Address})'";
		}
	}

	public class AlarmACUInfoPerBuilding {
		public string BuildingName { get; }
		public List<AlarmACUInfo> AllBuildingACUInfo { get; set; }
		
		public AlarmACUInfoPerBuilding(string buildingName) {
			BuildingName = buildingName;
		}
	}

	internal class ACUsPerBuilding {
		public string BuildingName { get; }
		public List<int> AllACUs { get; set; }

		public ACUsPerBuilding(string buildingName) {
			BuildingName = buildingName;
		}
	}

	public class BuildingACU {
		public int ACUSerial { get; }
		public bool IsExitACU { get; }
		
		public BuildingACU(int serial, bool isExit) {
			ACUSerial = serial;
			IsExitACU = isExit;
		}
	}

	public class QueryGetNameIdItems {
		public string ID { get; set; }
		public string Name { get; set; }
	}

	public class QueryGetAlarmUsers {
		public string FirstName { get; set; }
		public string MiddleName { get; set; }
		public string Surname { get; set; }
	}

	/// <summary>
	/// The values are nullable, so a row can carry nulls. AlarmDataLoader reads four columns by
	/// position into AlarmACUInfo.
	/// </summary>
	public class QueryGetAlarmACUProperties {
		public int? AlarmInput { get; set; }
		public int? AlarmOutput { get; set; }
		public bool? OpenAfter3 { get; set; }
		public string PeripheralName { get; set; }
	}

	/// <summary>
	/// Holds the same values as QueryGetAlarmACUProperties, with Address added in front. In the
	/// loader this shifts every other column index up by one.
	/// </summary>
	public class QueryGetSlaveAlarmACUs {
		public int? Address { get; set; }
		public int? AlarmInput { get; set; }
		public int? AlarmOutput { get; set; }
		public bool? OpenAfter3 { get; set; }
		public string PeripheralName { get; set; }
	}
}

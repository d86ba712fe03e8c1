/*
 * Loads alarm controller, alarm user, role, reader and extra-field data for the alarm settings
 * pages. The alarm query methods pass a query text from ResourceStrings and a record type from
 * QueryRecords to the inherited b<T>. They throw a DataAccessException when RowReader.A rejects
 * the result set, and otherwise map columns by position into AlarmACUInfo objects or strings.
 * Roles and readers share LoadNameIdItems, which reads without that check. The field methods
 * filter the list returned by the inherited A(false, true).
 */
using System.Collections.Generic;
using Net2WebAttendanceMgr.DAOs;
using System.Data;
using a;
using A;
using B;
using Net2Base.DAO;
using Resources;
using Net2WebAttendanceMgr.Resources;

namespace AlarmSettings {
	public class AlarmDataLoader : AccessDriver {
		public AlarmACUInfo GetAlarmAcu(int acuAddress) {
			// The address is appended to the query text as is, and it also becomes the Address of
			// the returned object.
			string query = ResourceStrings.Text357() + acuAddress;
			DataSet resultSet = b<QueryGetAlarmACUProperties>(query);
			if(!RowReader.A(resultSet, false)) {
				throw new DataAccessException(string.Format(Lang.failAlarmACU, acuAddress));
			}
			// Only the first row is read, even if the query returns more than one.
			DataRow row = resultSet.Tables[0].Rows[0];
			return new AlarmACUInfo(acuAddress) {
				AlarmInput = (AlarmInputType)RowReader.A(row, 0, 0),
				PulseDuration = RowReader.A(row, 1, 0) * 100,
				OpenAfter3 = RowReader.a(row, 2, false),
				Name = RowReader.A(row, 3, ResourceStrings.Text358())
			};
		}

		public List<string> GetAlarmUsers() {
			string query = ResourceStrings.Text359();
			DataSet resultSet = b<QueryGetAlarmUsers>(query);
			if (!RowReader.A(resultSet, true)) {
				throw new DataAccessException(Lang.failAlarmUsers);
			}
			List<string> userList = new List<string>();
			foreach(DataRow row in resultSet.Tables[0].Rows) {
				// Each user row's three columns are placed into the format text from Text360,
				// giving one string per row in result order.
				userList.Add(string.Format(ResourceStrings.Text360(), RowReader.A(row, 0, ResourceStrings.Text7()), RowReader.A(row, 1, ResourceStrings.Text7()), RowReader.A(row, 2, ResourceStrings.Text7())));
			}
			return userList;
		}

		/// <summary>
		/// Finds the first field whose A() equals Text361 when W() is true, or Text362 when it is
		/// false. Returns null when no field matches. W() is read once before the loop, so the same
		/// test holds for every field.
		/// </summary>
		public ExtraFieldOption SelectField(List<ExtraFieldOption> fields) {
			bool useRoles = W();
			foreach(ExtraFieldOption field in fields) {
				if(useRoles) {
					if(!field.A().Equals(ResourceStrings.Text361())) {
						continue;
					}
					return field;
				}
				if(field.A().Equals(ResourceStrings.Text362())) {
					return field;
				}
			}
			return null;
		}

		/// <summary>
		/// The result always starts with a "not used" entry whose key is Text7. All fields from
		/// A(false, true) follow in their original order, except those whose key equals Text363,
		/// Text364 or Text365.
		/// </summary>
		public List<ExtraFieldOption> GetSelectableFields() {
			List<ExtraFieldOption> floors = new List<ExtraFieldOption>();
			List<ExtraFieldOption> all = A(false, true);
			ExtraFieldOption notUsed = new ExtraFieldOption();
			notUsed.A(ResourceStrings.Text7());
			notUsed.a(Lang.notUsed);
			floors.Add(notUsed);
			foreach(var f in all) {
				if(ResourceStrings.Text363().Equals(f.A()) || ResourceStrings.Text364().Equals(f.A()) || ResourceStrings.Text365().Equals(f.A())) {
					continue; 
				}
				floors.Add(f);
			}
			return floors;
		}

		public List<AlarmACUInfo> GetSlaveAlarmAcus() {
			string query = ResourceStrings.Text366();
			DataSet resultSet = b<QueryGetSlaveAlarmACUs>(query);
			if(!RowReader.A(resultSet, true)) {
				throw new DataAccessException(Lang.failSlaveAlarmACUs);
			}
			List<AlarmACUInfo> alarmInfos = new List<AlarmACUInfo>();
			foreach(DataRow row in resultSet.Tables[0].Rows) {
				// The column layout is the same as in GetAlarmAcu, shifted by one because column 0
				// holds each controller's address.
				AlarmACUInfo alarmInfo = new AlarmACUInfo(RowReader.A(row, 0, 0)) {
					AlarmInput = (AlarmInputType)RowReader.A(row, 1, 0),
					PulseDuration = RowReader.A(row, 2, 0) * 100,
					OpenAfter3 = RowReader.a(row, 3, false),
					Name = RowReader.A(row, 4, ResourceStrings.Text358())
				};
				alarmInfos.Add(alarmInfo);
			}
			return alarmInfos;
		}

		public List<AccessLevelOption> GetRoles() {
			string query = ResourceStrings.Text367();
			return LoadNameIdItems(query);
		}

		internal List<OvertimeReaderOption> GetReaders() {
			string query = ResourceStrings.Text368();
			// A reader is keyed by its door's serial and sub address, as the service stores it; one on no door gets no key.
			List<DeviceRecord> devices = new List<DeviceRecord>(aJ().Values);
			return LoadNameIdItems(query).ConvertAll(item => {
				// Find returns the first door that matches, so if two doors list the same reader,
				// only the first is used. The side sets the second GridPoint value: 1 when the
				// item is the door's ToReaderId, and 2 when it is the FromReaderId.
				DeviceRecord door = devices.Find(d => d.ToReaderId == item.A() || d.FromReaderId == item.A());
				return new OvertimeReaderOption(door == null ? null : new App.Visitors.GridPoint(door.SerialNumber, door.ToReaderId == item.A() ? 1 : 2).ToString(), item.ToString());
			});
		}

		/// <summary>
		/// Column 0 is read with -1 as the fallback argument and column 1 with none. The same item
		/// type serves both roles and readers.
		/// </summary>
		private List<AccessLevelOption> LoadNameIdItems(string query) {
			DataSet resultSet = b<QueryGetNameIdItems>(query);
			List<AccessLevelOption> ams = new List<AccessLevelOption>();
			foreach(DataRow row in resultSet.Tables[0].Rows) {
				AccessLevelOption item = new AccessLevelOption();
				item.A(RowReader.A(row, 0, -1));
				item.A(RowReader.a(row, 1));
				ams.Add(item);
			}
			return ams;
		}
	}
}

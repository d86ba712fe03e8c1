// Stand-in for the driver of the access-control server and its database, which can't be had here. It keeps
// devices, users, tokens, outputs, config values and the event log in memory, shared by every driver as one
// server would be; it answers each query from its rows of the query's row type (the SQL text is hidden), and
// raises controller events when a test asks it to.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using Net2Base.DAO;
using Net2Base.Net2Proxy;
using A;

namespace B
{
    public delegate void AcuEventHandler(DateTime eventTime, int eventId, short eventType, short eventSubType, int serial, short subAddress, int userId, int flags);

    public delegate void ReaderEventHandler();

    public delegate void ReaderStatusHandler();

    public class AccessDriver
    {
        public static readonly Dictionary<int, DeviceRecord> Devices = new Dictionary<int, DeviceRecord>();
        public static readonly Dictionary<int, Net2UserInfo> Users = new Dictionary<int, Net2UserInfo>();
        public static readonly Dictionary<int, bool> Presence = new Dictionary<int, bool>();
        public static readonly Dictionary<int, Image> Images = new Dictionary<int, Image>();
        public static readonly Dictionary<string, int[]> Tokens = new Dictionary<string, int[]>();
        public static readonly Dictionary<string, bool> Outputs = new Dictionary<string, bool>();
        public static readonly Dictionary<string, string> Config = new Dictionary<string, string>();
        public static readonly Dictionary<int, string> AccessLevels = new Dictionary<int, string>();
        public static readonly Dictionary<int, string> Departments = new Dictionary<int, string>();
        public static readonly Dictionary<int, int> ReaderModes = new Dictionary<int, int>();
        public static readonly List<string> UserFields = new List<string>();
        public static readonly List<u> IoBoards = new List<u>();
        public static bool UsesRoles;
        public static readonly Dictionary<Type, List<object>> Rows = new Dictionary<Type, List<object>>();
        public static readonly List<string> EventLog = new List<string>();
        /// <summary>The access events at doors: user id, serial, sub address and time.</summary>
        public static readonly List<Tuple<int, int, int, DateTime>> Events = new List<Tuple<int, int, int, DateTime>>();
        private static readonly string[] EventColumns = { "UserID", "SerialNumber", "SubAddress", "EventTime" };
        public static bool Connected = true;
        /// <summary>While set, every query fails, as it would with a broken database.</summary>
        public static bool QueriesFail;
        /// <summary>The query of this row type fails, as one whose table is broken would.</summary>
        public static Type FailingQuery;
        public static int PinLength = 4;
        public static bool ClockModeSupported = true;

        private static event AcuEventHandler AcuEvents;
        private static event ReaderEventHandler Reconnected;
        private static event ReaderStatusHandler AcuListChanged;
        private static string lastError = string.Empty;

        static AccessDriver()
        {
            Reset();
        }

        /// <summary>Empties the server, but for the department 0 that every server has, and drops its subscribers.</summary>
        public static void Reset()
        {
            Devices.Clear(); Users.Clear(); Presence.Clear(); Images.Clear(); Tokens.Clear(); Outputs.Clear(); Config.Clear();
            AccessLevels.Clear(); Departments.Clear(); ReaderModes.Clear(); UserFields.Clear(); IoBoards.Clear(); Rows.Clear(); EventLog.Clear(); Events.Clear();
            Departments[0] = string.Empty;
            AcuEvents = null; Reconnected = null; AcuListChanged = null;
            Connected = true;
            QueriesFail = false;
            FailingQuery = null;
        }

        public static void AddRow(object row)
        {
            if (!Rows.ContainsKey(row.GetType()))
            {
                Rows[row.GetType()] = new List<object>();
            }
            Rows[row.GetType()].Add(row);
        }

        /// <summary>A controller event, as the server reports it to its subscribers.</summary>
        public static void RaiseAcuEvent(DateTime eventTime, int eventId, short eventType, short eventSubType, int serial, short subAddress, int userId, int flags)
        {
            if (userId > 0)
            {
                Events.Add(Tuple.Create(userId, serial, (int)subAddress, eventTime));
            }
            AcuEvents?.Invoke(eventTime, eventId, eventType, eventSubType, serial, subAddress, userId, flags);
        }

        public static void RaiseReconnected()
        {
            Reconnected?.Invoke();
        }

        public static void RaiseAcuListChanged()
        {
            AcuListChanged?.Invoke();
        }

        public static DateTime G()
        {
            return Net2UserInfo.NEVER_EXPIRES_DATE;
        }

        public bool F()
        {
            return Connected;
        }

        public string m()
        {
            return lastError;
        }

        public bool q(int deviceId)
        {
            return Connected && Devices.ContainsKey(deviceId);
        }

        public int ag()
        {
            return PinLength;
        }

        public bool aK()
        {
            return ClockModeSupported;
        }

        public string b()
        {
            return typeof(AccessDriver).Assembly.GetName().Version.ToString();
        }

        public string c()
        {
            return System.Globalization.CultureInfo.CurrentCulture.Name;
        }

        public void A(EventViewEnums.Net2EventTypes type, EventViewEnums.Net2EventSubTypes subType, int serial, short subAddress, string userIdText, int a1, string userName, int a2, int a3, int a4, int a5)
        {
            EventLog.Add(string.Join("|", type, subType, serial, subAddress, userIdText, userName));
            int userId;
            if (int.TryParse(userIdText, out userId) && userId > 0)
            {
                Events.Add(Tuple.Create(userId, serial, (int)subAddress, DateTime.Now));
            }
        }

        public void A(AcuEventHandler handler)
        {
            AcuEvents += handler;
        }

        public void B(ReaderEventHandler handler)
        {
            Reconnected += handler;
        }

        public void B(ReaderStatusHandler handler)
        {
            AcuListChanged += handler;
        }

        public void A(short[] eventTypes, int[] serials, int interval)
        {
            EventLog.Add("subscribe|" + string.Join(",", eventTypes) + "|" + string.Join(",", serials));
        }

        public void a(int userId)
        {
            EventLog.Add("user|" + userId);
        }

        public IUserView A(int userId, bool a1, bool a2)
        {
            Net2UserInfo user;
            return Users.TryGetValue(userId, out user) ? new UserView(user) : null;
        }

        public void A(int userId, bool present)
        {
            Presence[userId] = present;
        }

        public DataSet V(int userId)
        {
            var table = new DataTable();
            table.Columns.Add("Value", typeof(string));
            table.Columns.Add("IsLost", typeof(bool));
            table.Columns.Add("Type", typeof(int));
            foreach (var token in Tokens.Where(token => token.Value[1] == userId))
            {
                table.Rows.Add(token.Key, false, token.Value[0]);
            }
            return Wrap(table);
        }

        public int c(string name)
        {
            return IdOf(AccessLevels, name);
        }

        public int E(string name)
        {
            return IdOf(Departments, name);
        }

        public string l(int id)
        {
            string name;
            return Departments.TryGetValue(id, out name) ? name : string.Empty;
        }

        /// <summary>The user fields, each under its own name as key.</summary>
        public List<ExtraFieldOption> A(bool a1, bool a2)
        {
            return UserFields.Select(name =>
            {
                var field = new ExtraFieldOption();
                field.A(name);
                field.a(name);
                return field;
            }).ToList();
        }

        /// <summary>True when the server's users have roles.</summary>
        public bool W()
        {
            return UsesRoles;
        }

        /// <summary>The IO boards of the server.</summary>
        public List<u> GetIoBoards()
        {
            return IoBoards.ToList();
        }

        public int A(int accessLevelId, int departmentId, bool active, bool alarmUser, string firstName, string middleName, string surname, string telephone, string extension, string pin, string a1, DateTime activation, bool a2, string fax, DateTime expiry, string[] customFields, Image image, bool a3)
        {
            var user = new Net2UserInfo(Users.Count == 0 ? 1 : Users.Keys.Max() + 1);
            Fill(user, accessLevelId, departmentId, active, alarmUser, firstName, middleName, surname, telephone, extension, pin, activation, fax, expiry, customFields);
            Users[user.UserId] = user;
            Images[user.UserId] = image;
            return user.UserId;
        }

        public void a(int userId, int accessLevelId, int departmentId, bool active, bool alarmUser, string firstName, string middleName, string surname, string telephone, string extension, string pin, string a1, DateTime activation, bool a2, string fax, DateTime expiry, string[] customFields, Image image, bool updateImage, bool a3)
        {
            Net2UserInfo user;
            if (Users.TryGetValue(userId, out user))
            {
                Fill(user, accessLevelId, departmentId, active, alarmUser, firstName, middleName, surname, telephone, extension, pin, activation, fax, expiry, customFields);
                if (image != null || updateImage)
                {
                    Images[userId] = image;
                }
            }
        }

        public bool A(string tokenValue, int tokenType, int userId)
        {
            if (Tokens.ContainsKey(tokenValue) || !Users.ContainsKey(userId))
            {
                lastError = "token " + tokenValue + " not assigned";
                return false;
            }
            Tokens[tokenValue] = new[] { tokenType, userId };
            return true;
        }

        public string a(string tokenValue, int tokenType)
        {
            int[] token;
            return Tokens.TryGetValue(tokenValue, out token) && token[0] == tokenType ? token[1].ToString() : string.Empty;
        }

        public void h(string tokenValue)
        {
            Tokens.Remove(tokenValue);
        }

        public bool n(int userId)
        {
            foreach (var token in Tokens.Where(token => token.Value[1] == userId).ToList())
            {
                Tokens.Remove(token.Key);
            }
            Presence.Remove(userId);
            Images.Remove(userId);
            return Users.Remove(userId);
        }

        public DataSet b<T>(string sql)
        {
            if (QueriesFail || typeof(T) == FailingQuery)
            {
                lastError = "query failed";
                return null;
            }
            var table = new DataTable(typeof(T).Name);
            var properties = typeof(T).GetProperties();
            foreach (var property in properties)
            {
                table.Columns.Add(property.Name, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
            }
            // A query of the last event per user is answered from the events, which replace its stored rows.
            bool eventQuery = EventColumns.All(name => table.Columns.Contains(name));
            var latest = eventQuery ? Events.GroupBy(e => e.Item1).Select(g => g.Last()).ToDictionary(e => e.Item1) : new Dictionary<int, Tuple<int, int, int, DateTime>>();
            List<object> rows;
            if (Rows.TryGetValue(typeof(T), out rows))
            {
                foreach (var row in rows.Where(row => !eventQuery || !latest.ContainsKey(Convert.ToInt32(typeof(T).GetProperty("UserID").GetValue(row)))))
                {
                    table.Rows.Add(properties.Select(property => property.GetValue(row) ?? DBNull.Value).ToArray());
                }
            }
            foreach (var e in latest.Values)
            {
                DataRow row = table.NewRow();
                row["UserID"] = e.Item1;
                row["SerialNumber"] = e.Item2;
                row["SubAddress"] = e.Item3;
                row["EventTime"] = e.Item4;
                table.Rows.Add(row);
            }
            return Wrap(table);
        }

        public T B<T>(string section, string key)
        {
            string value;
            if (!Config.TryGetValue(section + "/" + key, out value))
            {
                throw new KeyNotFoundException(section + "/" + key);
            }
            return (T)Convert.ChangeType(value, typeof(T));
        }

        public bool A(string section, string key, string value)
        {
            Config[section + "/" + key] = value;
            return Connected;
        }

        public bool A(string acuMac, short outputIndex)
        {
            bool on;
            return Outputs.TryGetValue(acuMac + "/" + outputIndex, out on) && on;
        }

        public void A(string acuMac, short outputIndex, bool on, int durationMs)
        {
            // A pulse (durationMs >= 0) leaves the output where it was once it is over.
            if (durationMs < 0)
            {
                Outputs[acuMac + "/" + outputIndex] = on;
            }
            EventLog.Add("output|" + acuMac + "|" + outputIndex + "|" + on + "|" + durationMs);
        }

        public void A(int deviceSerial, int mode)
        {
            ReaderModes[deviceSerial] = mode;
        }

        public void A(int deviceSerial, int a1, bool a2)
        {
            EventLog.Add("reset|" + deviceSerial);
        }

        public Dictionary<int, DeviceRecord> aJ()
        {
            // Each fetch gives fresh records, as the server would.
            return Devices.ToDictionary(device => device.Key, device => device.Value.Clone());
        }

        private static int IdOf(Dictionary<int, string> names, string name)
        {
            foreach (var pair in names.Where(pair => pair.Value == name))
            {
                return pair.Key;
            }
            throw new a.DataAccessException(name);
        }

        private static DataSet Wrap(DataTable table)
        {
            var data = new DataSet();
            data.Tables.Add(table);
            return data;
        }

        private void Fill(Net2UserInfo user, int accessLevelId, int departmentId, bool active, bool alarmUser, string firstName, string middleName, string surname, string telephone, string extension, string pin, DateTime activation, string fax, DateTime expiry, string[] customFields)
        {
            user.AccessLevelId = accessLevelId;
            user.DepartmentId = departmentId;
            user.DepartmentName = l(departmentId);
            user.Active = active;
            user.AlarmUser = alarmUser;
            user.FirstName = firstName;
            user.MiddleName = middleName;
            user.Surname = surname;
            user.Telephone = telephone;
            user.Extension = extension;
            user.PinCode = pin;
            user.ActivationDate = activation;
            user.Fax = fax;
            user.ExpiryDate = expiry;
            // The first custom field slot is the server's own and stays empty.
            user.SetCustomFieldValues(customFields.Skip(1).ToArray());
        }

        private class UserView : IUserView
        {
            private readonly Net2UserInfo user;

            public UserView(Net2UserInfo user)
            {
                this.user = user;
            }

            public string FirstName { get { return user.FirstName; } }
            public string MiddleName { get { return user.MiddleName; } }
            public string Surname { get { return user.Surname; } }
            public string DisplayName { get { return user.GetFullName(true); } }
        }
    }
}

/*
 * Wraps a single B.AccessDriver with methods that write events, build SQL text from string-table
 * fragments, run it through the driver's generic b<T> call, and turn the returned DataSet rows
 * into DAO objects, lists and dictionaries. The constructor fixes the driver, the web settings and
 * the alternate-query flag; every later call reads these and never changes them. Query methods
 * share one pattern: build the text, run it, throw when B.RowReader.A rejects the data set, then
 * read cells by column index with a default for each cell. The visitor and marker settings drive
 * both GetUserPresence and IsUserVisitor, so the two classify visitors by the same tag rules.
 */
using System.Linq;

namespace AlarmControl
{
    public class AttendanceService2
    {
        #region Fields

        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(
                App.Resources.StringTable.Resource83());
        public static int DefaultLimit = 1000000;

        /// <summary>
        /// The driver every method calls; it is set once in the constructor and is not checked for
        /// null except in IsConnected.
        /// </summary>
        private B.AccessDriver _driver;

        /// <summary>
        /// When true, GetUserInfo and GetUserPresence swap in a different pair of string-table
        /// fragments at fixed points in their queries.
        /// </summary>
        private bool _useAlternateQueries;

        /// <summary>
        /// Supplies the licence type, marker and visitor-tag field names, the visitor tag value and
        /// the visitor keep-alive days used when building queries.
        /// </summary>
        private App.Visitors.AttendanceWebSettings _settings;

        /// <summary>
        /// Section and key shared by GetTimestamp and SetTimestamp, so a value written by one is
        /// the value the other reads back.
        /// </summary>
        private readonly string _configSection = 
            App.Resources.StringTable.Resource1();

        private readonly string _configKey = 
            App.Resources.StringTable.Resource7();
        #endregion

        #region Constructor

        /// <summary>
        /// Only stores the three arguments; no driver call is made here, so a bad driver shows up
        /// only on the first method that uses it.
        /// </summary>
        public AttendanceService2(B.AccessDriver driver, App.Visitors.AttendanceWebSettings settings, bool useAlternateQueries = false)
        {
            _driver = driver;

            _settings = settings;

            _useAlternateQueries = useAlternateQueries;
        }

        #endregion

        #region Properties

        public bool IsConnected
        {
            get
            {
                // A null driver short-circuits to false, so F() is only called on a non-null
                // driver.
                return _driver != null && _driver.F();
            }
        }

        #endregion

        #region Methods

        #region Public methods
        /// <summary>
        /// Writes one event with web-operator origin and the read-presence subtype. The user id is
        /// passed as text and the sub-address is narrowed to short. The extra call on the driver
        /// with the user id runs only when applyToUser is true and only after the event write.
        /// </summary>
        public void LogAccessEvent(int deviceSerial, int subAddress, int userId, string userName, bool applyToUser)
        {
            _driver.A(
                Net2Base.Net2Proxy.EventViewEnums.Net2EventTypes.NET2_EVENT_ORIGIN_WEB_OPERATOR,
                Net2Base.Net2Proxy.EventViewEnums.Net2EventSubTypes.NET2_EVENT_SUBTYPE_WEB_REQUEST_TO_READ_PRESENCE,
                deviceSerial, (short)subAddress, userId.ToString(), 0, userName, 0, 0, 0, 0);

            if (applyToUser)
            {
                _driver.a(userId);
            }
        }

        /// <summary>
        /// Uses the same event type and arguments as LogSessionClosed; only the subtype differs,
        /// which is what tells the two events apart.
        /// </summary>
        public void LogSessionOpened(int operatorId)
        {
            _driver.A(
                Net2Base.Net2Proxy.EventViewEnums.Net2EventTypes.NET2_EVENT_TYPE_RESTORATION,
                Net2Base.Net2Proxy.EventViewEnums.Net2EventSubTypes.NET2_EVENT_SUBTYPE_WEBSRV_CONFIG_MANUAL_TRIGGER,
                operatorId, 0, App.Resources.StringTable.Resource8(), 0, App.Resources.StringTable.Resource9(), 0, 0, 0, 0);
        }

        public void LogSessionClosed(int operatorId)
        {
            _driver.A(
                Net2Base.Net2Proxy.EventViewEnums.Net2EventTypes.NET2_EVENT_TYPE_RESTORATION,
                Net2Base.Net2Proxy.EventViewEnums.Net2EventSubTypes.NET2_EVENT_SUBTYPE_VFSRV_UPDATE_MANUAL_TRIGGER,
                operatorId, 0, App.Resources.StringTable.Resource8(), 0, App.Resources.StringTable.Resource9(), 0, 0, 0, 0);
        }

        /// <summary>
        /// The alternate flag picks HARD_APB_LO when true and HARD_APB_SO when false; all other
        /// arguments match LogAccessEvent.
        /// </summary>
        public void LogAccessDecision(int deviceSerial, int subAddress, int userId, string userName, bool alternate)
        {
            _driver.A(Net2Base.Net2Proxy.EventViewEnums.Net2EventTypes.NET2_EVENT_TYPE_ANTIPASSBACK,
                alternate ? Net2Base.Net2Proxy.EventViewEnums.Net2EventSubTypes.NET2_EVENT_SUBTYPE_HARD_APB_LO : Net2Base.Net2Proxy.EventViewEnums.Net2EventSubTypes.NET2_EVENT_SUBTYPE_HARD_APB_SO,
                deviceSerial, (short)subAddress, userId.ToString(), 0, userName, 0, 0, 0, 0);
        }

        public void LogAccessEventWithUser(int deviceSerial, int subAddress, int userId, bool applyToUser)
        {
            // The name defaults to Resource10 and is only replaced when the driver returns a user
            // view. In that case Resource11 is formatted with first, middle and surname as
            // arguments 0, 1 and 2. The result then goes through LogAccessEvent, so applyToUser
            // behaves the same here.
            Net2Base.Net2Proxy.IUserView user = _driver.A(userId, false, true);
            string userName = App.Resources.StringTable.Resource10();
            if (user != null)
            {
                userName = System.String.Format(App.Resources.StringTable.Resource11(), user.FirstName, user.MiddleName, user.Surname);
            }

            this.LogAccessEvent(deviceSerial, subAddress, userId, userName, applyToUser);
        }

        /// <summary>
        /// Returns one Token_t per row in the driver's result. Throws with the user id and the
        /// driver's last error text when the data set check fails. Missing cells fall back to
        /// Resource10 for the value, false for isLost and 0 for type.
        /// </summary>
        public System.Collections.Generic.List<Net2WebAttendance.DAOs.Token_t> GetTokens(int userId)
        {
            System.Collections.Generic.List<Net2WebAttendance.DAOs.Token_t> tokens = new System.Collections.Generic.List<Net2WebAttendance.DAOs.Token_t>();
            System.Data.DataSet data = _driver.V(userId);
            if (!B.RowReader.A(data, true))
            {
                throw new System.Exception(string.Format(App.Resources.StringTable.Resource12(), userId, _driver.m()));
            }

            foreach (System.Data.DataRow row in data.Tables[0].Rows)
            {
                Net2WebAttendance.DAOs.Token_t token = new Net2WebAttendance.DAOs.Token_t();
                // value
                token.value = B.RowReader.A(row, App.Resources.StringTable.Resource13(), App.Resources.StringTable.Resource10());

                // is lost
                token.isLost = B.RowReader.a(row, App.Resources.StringTable.Resource14(), false);

                // type
                token.type = B.RowReader.A(row, App.Resources.StringTable.Resource15(), 0);

                // finalize
                tokens.Add(token);
            }

            return tokens;
        }

        /// <summary>
        /// Builds one query whose middle pieces depend on _useAlternateQueries, and formats the
        /// user id into it as argument 0. Returns null when the result has no rows and reads only
        /// the first row otherwise. Cells are read by fixed positions 0 to 31, so the column order
        /// of the query and this mapping must change together.
        /// </summary>
        public Net2WebAttendance.DAOs.Net2UserInfoImg GetUserInfo(int userId)
        {
            string query = System.String.Format(App.Resources.StringTable.Resource16() +
                                              (_useAlternateQueries ? App.Resources.StringTable.Resource18() : App.Resources.StringTable.Resource17()) +
                                              App.Resources.StringTable.Resource19() +
                                              (_useAlternateQueries ? App.Resources.StringTable.Resource10() : App.Resources.StringTable.Resource20()) +
                                              App.Resources.StringTable.Resource21(), userId);
            System.Data.DataSet data = _driver.b<Net2WebAttendance.DAOs.QueryGetNet2UserInfo>(query);

            if (!B.RowReader.A(data, true))
            {
                throw new a.DataAccessException(App.Resources.StringTable.Resource22() + _driver.m());
            }

            // An empty but accepted result means the id matched no user, which callers see as null
            // rather than as an exception.
            if (data.Tables[0].Rows.Count == 0)
            {
                // user id not found
                return null;
            }

            System.Data.DataRow row = data.Tables[0].Rows[0];

            Net2WebAttendance.DAOs.Net2UserInfoImg info = new Net2WebAttendance.DAOs.Net2UserInfoImg(userId);

            // Overwrites the id given to the constructor with the value from column 0. A missing
            // cell there yields 0, not the requested id.
            info.UserId = B.RowReader.A(row, 0, 0);
            info.FirstName = B.RowReader.A(row, 1, App.Resources.StringTable.Resource10());
            info.MiddleName = B.RowReader.A(row, 2, App.Resources.StringTable.Resource10());
            info.Surname = B.RowReader.A(row, 3, App.Resources.StringTable.Resource10());
            // The default for a missing expiry comes from B.AccessDriver.G(); activation date has
            // no default value and is read as nullable.
            info.ExpiryDate = B.RowReader.A(row, 4, B.AccessDriver.G(), false);
            info.ActivationDate = B.RowReader.A(row, 5, false);
            info.PinCode = B.RowReader.A(row, 6, (string)null);
            info.AccessLevelName = B.RowReader.A(row, 7, App.Resources.StringTable.Resource10());
            info.DepartmentId = B.RowReader.A(row, 8, 0);
            info.DepartmentName = B.RowReader.A(row, 9, App.Resources.StringTable.Resource10());
            info.Telephone = B.RowReader.A(row, 10, App.Resources.StringTable.Resource10());
            info.Extension = B.RowReader.A(row, 11, App.Resources.StringTable.Resource10());
            info.Fax = B.RowReader.A(row, 12, App.Resources.StringTable.Resource10());
            info.Active = B.RowReader.a(row, 13, false);
            info.Field1_100 = B.RowReader.A(row, 14, App.Resources.StringTable.Resource10());
            info.Field2_100 = B.RowReader.A(row, 15, App.Resources.StringTable.Resource10());
            info.Field3_50 = B.RowReader.A(row, 16, App.Resources.StringTable.Resource10());
            info.Field4_50 = B.RowReader.A(row, 17, App.Resources.StringTable.Resource10());
            info.Field5_50 = B.RowReader.A(row, 18, App.Resources.StringTable.Resource10());
            info.Field6_50 = B.RowReader.A(row, 19, App.Resources.StringTable.Resource10());
            info.Field7_50 = B.RowReader.A(row, 20, App.Resources.StringTable.Resource10());
            info.Field8_50 = B.RowReader.A(row, 21, App.Resources.StringTable.Resource10());
            info.Field9_50 = B.RowReader.A(row, 22, App.Resources.StringTable.Resource10());
            info.Field10_50 = B.RowReader.A(row, 23, App.Resources.StringTable.Resource10());
            info.Field11_50 = B.RowReader.A(row, 24, App.Resources.StringTable.Resource10());
            info.Field12_50 = B.RowReader.A(row, 25, App.Resources.StringTable.Resource10());
            info.Field13_Memo = B.RowReader.A(row, 26, App.Resources.StringTable.Resource10());
            info.Field14_50 = B.RowReader.A(row, 27, App.Resources.StringTable.Resource10());
            info.AntiPassbackUser = B.RowReader.a(row, 28, false);
            info.AlarmUser = B.RowReader.a(row, 29, false);
            info.Image = B.RowReader.A(row, 30, (string)null);
            // A null, empty or whitespace image name is left as it is; anything else gets the
            // Resource23 prefix, the same prefix GetUserPresence uses.
            if (info.Image != null && !string.IsNullOrWhiteSpace(info.Image))
            {
                info.Image = App.Resources.StringTable.Resource23() + info.Image;
            }

            info.AccessLevelId = B.RowReader.A(row, 31, 0);

            return info;

        }

        /// <summary>
        /// Returns one UserPresenceInfo per row. Optional marker, tag and extra columns are
        /// appended to the SELECT in that order, and each is read back from column 7 onward in the
        /// same order. Marker ids come from the comma-separated marker column through markerIds.
        /// isVisitor is derived from the marker and tag values. insideOnly adds a filter fragment
        /// after the select list and a closing clause after the table part.
        /// </summary>
        public System.Collections.Generic.List<Net2WebAttendance.DAOs.UserPresenceInfo> GetUserPresence(System.Collections.Generic.Dictionary<string, int> markerIds, string extraField, bool insideOnly)
        {
            a.LicenceType licence = ((B.SettingsBase)_settings).f();

            // A marker field is used only with an ELPW or ELDUAL licence and only when markers are
            // enabled. For any other licence it is String.Empty, so no marker column is selected.
            string markerField = licence == a.LicenceType.ELPW
                     || licence == a.LicenceType.ELDUAL ? (_settings.GetEnableMarker() ? _settings.GetLogoImage() : System.String.Empty) : System.String.Empty;

            // The visitor tag field is only selected with an ELDUAL licence and client reports
            // enabled.
            string tagField = licence == a.LicenceType.ELDUAL ? (_settings.GetClientReportEnabled() ? _settings.GetVisitorTagField() : System.String.Empty) : System.String.Empty;

            string tagValue = _settings.GetVisitorTagValue();

            // When the marker and tag settings name the same field, the tag column is not selected
            // a second time. Visitor detection then relies on the marker value containing the tag
            // value.
            bool sameField = markerField?.Equals(tagField) ?? false;

            System.Collections.Generic.List<Net2WebAttendance.DAOs.UserPresenceInfo> result = new System.Collections.Generic.List<Net2WebAttendance.DAOs.UserPresenceInfo>();

            string markerSelect = App.Resources.StringTable.Resource10();

            if (!string.IsNullOrEmpty(markerField))
            {
                markerSelect = App.Resources.StringTable.Resource24() + markerField + App.Resources.StringTable.Resource25();
            }

            string tagSelect = App.Resources.StringTable.Resource10();

            if (!sameField && !string.IsNullOrEmpty(tagField))
            {
                tagSelect = App.Resources.StringTable.Resource24() + tagField + App.Resources.StringTable.Resource26();
            }

            string extraSelect = App.Resources.StringTable.Resource10();

            if (!string.IsNullOrEmpty(extraField))
            {
                extraSelect = App.Resources.StringTable.Resource24() + extraField + App.Resources.StringTable.Resource27();
            }
            // The two alternate-query fragments here and below must stay paired with those in
            // GetUserInfo, because they switch the same query shape.
            string sqlGetUserPresenceInfo = App.Resources.StringTable.Resource28() +
                                            (_useAlternateQueries ? App.Resources.StringTable.Resource30() : App.Resources.StringTable.Resource29()) + markerSelect +
                                            tagSelect + extraSelect +
                                            App.Resources.StringTable.Resource31();

            // report only the inside users if needed
            if (insideOnly)
            {
                sqlGetUserPresenceInfo += App.Resources.StringTable.Resource32();
            }

            sqlGetUserPresenceInfo += (_useAlternateQueries ?
                                     App.Resources.StringTable.Resource10() :
                                     App.Resources.StringTable.Resource20()) +
                                     App.Resources.StringTable.Resource33();
            // With insideOnly, the marker field is also used in a filter clause between Resource35
            // and Resource36, but only when a marker field exists.
            if (insideOnly)
            {
                sqlGetUserPresenceInfo += App.Resources.StringTable.Resource34();

                if (!string.IsNullOrEmpty(markerField))
                {
                    sqlGetUserPresenceInfo = sqlGetUserPresenceInfo + App.Resources.StringTable.Resource35() + markerField + App.Resources.StringTable.Resource36();
                }
                sqlGetUserPresenceInfo += App.Resources.StringTable.Resource37();
            }
            System.Data.DataSet data = _driver.b<Net2WebAttendance.DAOs.QueryGetUserInfo>(sqlGetUserPresenceInfo);
            if (!B.RowReader.A(data, true))
            {
                throw new a.DataAccessException(App.Resources.StringTable.Resource38() + _driver.m());
            }

            if (data.Tables[0].Rows.Count > 0)
            {
                foreach (System.Data.DataRow row in data.Tables[0].Rows)
                {
                    // Column 5 decides the department: exactly 0 gives null, and any other value,
                    // including a missing cell (default -1), uses the text from column 4.
                    string department = B.RowReader.A(row, 5, -1) == 0 ? null : B.RowReader.a(row, 4);
                    System.Collections.Generic.List<int> markers = null;
                    // markers stays null, not empty, when no marker field is configured. Callers
                    // can tell "markers not available" apart from "user has no markers".
                    if (!string.IsNullOrEmpty(markerField))
                    {
                        // marker is available
                        markers = new System.Collections.Generic.List<int>();
                        this.AddMarkers(markers, row, markerIds);
                    }

                    string image = B.RowReader.A(row, 6, App.Resources.StringTable.Resource10());
                    if (!string.IsNullOrWhiteSpace(image))
                    {
                        image = App.Resources.StringTable.Resource23() + image;
                    }

                    Net2WebAttendance.DAOs.UserPresenceInfo info = new Net2WebAttendance.DAOs.UserPresenceInfo
                    {
                        id = B.RowReader.A(row, 0, -1),
                        firstName = B.RowReader.a(row, 1),
                        middleName = B.RowReader.a(row, 2),
                        surName = B.RowReader.a(row, 3),
                        department = department,
                        image = image,
                        markers = markers
                    };

                    // Optional columns begin at index 7. Each present select takes the next index,
                    // so with marker and extra but no tag the extra value comes from column 8.
                    int column = 7;
                    System.String markerValue = System.String.Empty;
                    System.String tagFieldValue = System.String.Empty;

                    if (!string.IsNullOrEmpty(markerSelect))
                    {
                        markerValue = B.RowReader.A(row, column++, System.String.Empty);
                    }

                    if (!string.IsNullOrEmpty(tagSelect))
                    {
                        tagFieldValue = B.RowReader.A(row, column++, System.String.Empty);
                    }
                    // A user counts as a visitor when the marker text contains the tag value
                    // anywhere, or when the separate tag column equals it exactly. Example: marker
                    // "Staff,Visitor" with tag value "Visitor" gives true.
                    info.isVisitor = (markerValue.Contains(tagValue) || tagFieldValue.Equals(tagValue));

                    // set extra field
                    if (!string.IsNullOrEmpty(extraSelect))
                    {
                        System.String extraValue = B.RowReader.A(row, column++, System.String.Empty).Trim();
                        // For extra fields starting with Resource39, only the first piece after
                        // splitting on Resource40 and Resource41 is kept. If splitting leaves no
                        // pieces, Resource10 is used instead.
                        if (extraField.StartsWith(App.Resources.StringTable.Resource39()) && !string.IsNullOrEmpty(extraValue))
                        {
                            string[] strArray = extraValue.Split(new string[] { App.Resources.StringTable.Resource40(), App.Resources.StringTable.Resource41() }, System.StringSplitOptions.RemoveEmptyEntries);
                            extraValue = strArray.Length != 0 ? strArray[0] : App.Resources.StringTable.Resource10();
                        }

                        info.extraField = extraValue;
                    }

                    // finalize
                    result.Add(info);
                }
            }

            return result;
        }

        internal int LookupIdByName(string name)
        {
            return _driver.c(name);
        }

        /// <summary>
        /// Returns the driver's last reader per user since "days" days before the current local
        /// time, formatted with Resource42. The reader list narrows the query through
        /// BuildSubAddressFilter. Results are keyed by user id, so two rows for the same user make
        /// Dictionary.Add throw ArgumentException.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, Net2WebAttendance.DAOs.ReaderInfo> GetLastReaderInfo(System.Collections.Generic.List<Net2WebAttendance.DAOs.AcuSubAddress> readers, int days)
        {
            System.DateTime since = System.DateTime.Now;
            since = since.AddDays(-days);
            string sinceText = since.ToString(App.Resources.StringTable.Resource42());
            string query = App.Resources.StringTable.Resource43() +
                       sinceText +
                       App.Resources.StringTable.Resource44() +
                       BuildSubAddressFilter(App.Resources.StringTable.Resource84(), sinceText, App.Resources.StringTable.Resource91(), readers) +
                       App.Resources.StringTable.Resource45();
            // get rows
            System.Data.DataSet data = _driver.b<Net2WebAttendance.DAOs.QueryGetLastReaderInfo>(query);
            if (!B.RowReader.A(data, true))
            {
                throw new a.DataAccessException(System.String.Format(App.Resources.StringTable.Resource46()));
            }

            // parse
            System.Collections.Generic.Dictionary<int, Net2WebAttendance.DAOs.ReaderInfo> result = new System.Collections.Generic.Dictionary<int, Net2WebAttendance.DAOs.ReaderInfo>();
            // Missing cells become -1 for ids, serial and sub-address, and null for the time. A
            // row with no user id is therefore stored under key -1.
            foreach (System.Data.DataRow row in data.Tables[0].Rows)
            {
                int userId = B.RowReader.A(row, 0, -1);
                int deviceSerial = B.RowReader.A(row, 1, -1);
                int subAddress = B.RowReader.A(row, 2, -1);
                System.Nullable<System.DateTime> eventTime = B.RowReader.A(row, 3, false);

                result.Add(userId, new Net2WebAttendance.DAOs.ReaderInfo(deviceSerial, subAddress, eventTime));
            }

            return result;
        }

        /// <summary>
        /// Builds the same kind of query as GetLastReaderInfo with different fragments. Rows whose
        /// serial in column 1 is 0, negative or missing (default -1) are skipped. Duplicate user
        /// ids still throw on Add.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, Net2WebAttendance.DAOs.ReaderInfo> GetActiveReaderInfo(System.Collections.Generic.List<Net2WebAttendance.DAOs.AcuSubAddress> readers, int days)
        {
            System.Collections.Generic.Dictionary<int, Net2WebAttendance.DAOs.ReaderInfo> result = new System.Collections.Generic.Dictionary<int, Net2WebAttendance.DAOs.ReaderInfo>();
            // get date
            System.DateTime since = System.DateTime.Now;
            since = since.AddDays(-days);
            string sinceText = since.ToString(App.Resources.StringTable.Resource42());
            string sqlGetLastReaderInfo = App.Resources.StringTable.Resource47() +
                                          sinceText +
                                          App.Resources.StringTable.Resource48() +
                                          BuildSubAddressFilter(App.Resources.StringTable.Resource92(), sinceText, App.Resources.StringTable.Resource93(), readers) +
                                          App.Resources.StringTable.Resource49();

            // get rows
            System.Data.DataSet data = _driver.b<Net2WebAttendance.DAOs.QueryGetLastReaderInfo>(sqlGetLastReaderInfo);
            if (!B.RowReader.A(data, true))
            {
                throw new a.DataAccessException(System.String.Format(App.Resources.StringTable.Resource50()));
            }

            // parse
            foreach (System.Data.DataRow row in data.Tables[0].Rows)
            {
                // The serial is tested with default -1 but stored with default 0; only rows that
                // pass the test reach the store, so the stored default is never taken here.
                if (B.RowReader.A(row, 1, -1) > 0)
                {
                    // prefill
                    result.Add(B.RowReader.A(row, 0, -1), new Net2WebAttendance.DAOs.ReaderInfo(B.RowReader.A(row, 1, 0), B.RowReader.A(row, 2, 0), B.RowReader.A(row, 3, false)));
                }
            }

            return result;
        }

        /// <summary>
        /// Keeps one clock record per user from rows since "days" days ago. Event codes 30 and 33
        /// become clocked in, and 31 and 34 become clocked out. Any other code is skipped. A second
        /// qualifying row for the same user throws ArgumentException from Dictionary.Add.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, Net2WebAttendance.DAOs.ClockInfo> GetClockRecords(int days)
        {
            // get date
            System.DateTime since = System.DateTime.Now;
            since = since.AddDays(-days);
            string sinceText = since.ToString(App.Resources.StringTable.Resource42());
            System.Collections.Generic.Dictionary<int, Net2WebAttendance.DAOs.ClockInfo> records = new System.Collections.Generic.Dictionary<int, Net2WebAttendance.DAOs.ClockInfo>();
            string query = App.Resources.StringTable.Resource51() +
                       sinceText +
                       App.Resources.StringTable.Resource52();
            // get rows
            System.Data.DataSet data = _driver.b<Net2WebAttendance.DAOs.QueryGetUserClockRecords>(query);
            if (!B.RowReader.A(data, true))
            {
                throw new a.DataAccessException(System.String.Format(App.Resources.StringTable.Resource53()));
            }

            // parse
            foreach (System.Data.DataRow row in data.Tables[0].Rows)
            {
                int userId = B.RowReader.A(row, 0, -1);
                int eventType = B.RowReader.A(row, 1, 0);
                System.Nullable<System.DateTime> eventTime = B.RowReader.A(row, 2, false);
                int deviceId = B.RowReader.A(row, 3, 0);
                if (eventType == 30 ||
                    eventType == 31 ||
                    eventType == 33 ||
                    eventType == 34)
                {
                    bool clockedIn = (eventType == 30 || eventType == 33);
                    records.Add(userId, new Net2WebAttendance.DAOs.ClockInfo(clockedIn, eventTime, deviceId));
                }
            }

            return records;
        }

        /// <summary>
        /// Key 0 is pre-filled with a null name before any rows are added. A row whose id is 0 or
        /// missing (default 0) collides with it and makes Add throw. Names missing from a row
        /// default to Resource56.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, string> GetDepartments()
        {
            System.Collections.Generic.Dictionary<int, string> departments = new System.Collections.Generic.Dictionary<int, string>();
            string query = App.Resources.StringTable.Resource54();

            System.Data.DataSet data = _driver.b<Net2WebAttendance.DAOs.QueryGetDepartments>(query);
            if (!B.RowReader.A(data, true))
            {
                throw new a.DataAccessException(System.String.Format(App.Resources.StringTable.Resource55()));
            }
            departments.Add(0, null);
            foreach (System.Data.DataRow row in data.Tables[0].Rows)
            {
                departments.Add(B.RowReader.A(row, 0, 0), B.RowReader.A(row, 1, App.Resources.StringTable.Resource56()));
            }

            return departments;
        }

        /// <summary>
        /// Checks devices in list order and gives each up to 10 attempts. It sleeps 2 seconds after
        /// every failed attempt, including the last, so one unready device costs about 20 seconds.
        /// The first device that stays unready throws, and devices after it are not checked. An
        /// empty list returns at once.
        /// </summary>
        public void WaitForDevicesReady(System.Collections.Generic.List<int> deviceIds)
        {
            foreach (int deviceId in deviceIds)
            {
                Log.DebugFormat(App.Resources.StringTable.Resource57(), deviceId);
                bool ready = false;
                for (int attempt = 0; attempt < 10; ++attempt)
                {
                    if (_driver.q(deviceId))
                    {
                        ready = true;
                        break;
                    }
                    else
                    {
                        Log.DebugFormat(App.Resources.StringTable.Resource58(), attempt + 1);
                        System.Threading.Thread.Sleep(2000);
                    }
                }
                if (!ready)
                {
                    throw new System.Exception(System.String.Format(App.Resources.StringTable.Resource59(), deviceId, _driver.m()));
                }
            }
        }

        /// <summary>
        /// Reads only the first row of the result. The pulse duration is the stored value times
        /// 100, so a missing cell (default 10) gives 1000. IsAlarmOn tests only bit 0 of column 1:
        /// 3 gives true, 2 gives false. IsAccessible defaults to true when missing.
        /// </summary>
        public Net2WebAttendance.DAOs.AlmACUInfo GetAlarmAcuInfo(int acuId)
        {
            string query = App.Resources.StringTable.Resource60() +
                       acuId.ToString();
            System.Data.DataSet data = _driver.b<Net2WebAttendance.DAOs.QueryGetAlarmACUInfo>(query);
            if (!B.RowReader.A(data, false))
            {
                throw new System.Exception(System.String.Format(App.Resources.StringTable.Resource61(), acuId, _driver.m()));
            }
            System.Data.DataRow row = data.Tables[0].Rows[0];
            // parse
            return new Net2WebAttendance.DAOs.AlmACUInfo(acuId)
            {
                PulseDuration = B.RowReader.A(row, 0, 10) * 100,
                IsAlarmOn = (B.RowReader.A(row, 1, 0) & 1) == 1,
                IsAccessible = B.RowReader.a(row, 2, true)
            };
        }

        /// <summary>
        /// Output numbers are one-based here and passed zero-based, so output 1 becomes 0. The
        /// pulse is sent as on together with the given duration.
        /// </summary>
        public void PulseOutput(string acu, int output, int duration)
        {
            _driver.A(acu, (short)(output - 1), true, duration);
        }

        /// <summary>
        /// Uses the same driver call as PulseOutput but passes duration -1 together with the
        /// requested on or off state.
        /// </summary>
        public void SetOutput(string acu, int output, bool on)
        {
            _driver.A(acu, (short)(output - 1), on, -1);
        }

        public void SetReaderMode(int reader, int mode)
        {
            _driver.A(reader, mode);
        }

        /// <summary>
        /// Only the reader id is passed on, with the fixed values 1 and false. subAddress, mode and
        /// duration do not reach the driver.
        /// </summary>
        public void ResetReader(int reader, short subAddress, int mode, int duration)
        {
            _driver.A(reader, 1, false);
        }

        /// <summary>
        /// Any failure, whether in reading the setting or in parsing it, is caught and turned into
        /// null. A missing or malformed value therefore reads as "no timestamp" instead of
        /// throwing. RoundtripKind keeps the Kind encoded in the stored text.
        /// </summary>
        public System.Nullable<System.DateTime> GetTimestamp()
        {
            try
            {
                return System.DateTime.Parse(_driver.B<string>(_configSection, _configKey), null, System.Globalization.DateTimeStyles.RoundtripKind);
            }
            catch (System.Exception)
            {
                // couldn't convert for some reason just reset it to null
                return null;
            }
        }

        /// <summary>
        /// A null timestamp stores Resource10. Otherwise the value is formatted with Resource62
        /// under the invariant culture, so the stored text does not depend on the machine locale. A
        /// false result from the driver throws with its last error text.
        /// </summary>
        public void SetTimestamp(System.Nullable<System.DateTime> timestamp)
        {
            System.String value = App.Resources.StringTable.Resource10();
            if (timestamp != null)
            {
                value = timestamp.Value.ToString(App.Resources.StringTable.Resource62(), System.Globalization.CultureInfo.InvariantCulture);
            }
            if (!_driver.A(_configSection, _configKey, value))
            {
                throw new System.Exception(System.String.Format(App.Resources.StringTable.Resource63(), _driver.m()));
            }
        }
        #endregion Public methods

        #region Private methods
        /// <summary>
        /// Returns without doing anything if any argument is null. Otherwise it splits column 7 on
        /// commas, trims each entry and adds the id of every entry found in markerIds, in the order
        /// of the entries. Unknown names are skipped, and a repeated name adds its id again.
        /// Example: "A, B, A" with {A:1} gives [1, 1].
        /// </summary>
        private void AddMarkers(System.Collections.Generic.List<int> markers, System.Data.DataRow row, System.Collections.Generic.Dictionary<string, int> markerIds)
        {
            if (markers == null || markerIds == null || row == null)
            {
                return;
            }

            foreach (string entry in B.RowReader.A(row, 7, App.Resources.StringTable.Resource10()).Split(','))
            {
                string key = entry.Trim();
                if (markerIds.ContainsKey(key))
                {
                    markers.Add(markerIds[key]);
                }
            }
        }

        /// <summary>
        /// An empty reader list returns Resource10, so the caller's query gets no reader clause.
        /// Otherwise it writes prefix, date and Resource85, then the sub-address 1 serials closed
        /// by Resource88 (plus Resource89 if sub-address 2 readers also exist), then the
        /// sub-address 2 serials closed by Resource90, then the suffix.
        /// </summary>
        private static string BuildSubAddressFilter(string prefix, string date, string suffix, System.Collections.Generic.List<Net2WebAttendance.DAOs.AcuSubAddress> readers)
        {
            if (readers.Count == 0)
            {
                return App.Resources.StringTable.Resource10();
            }

            System.Text.StringBuilder filter = new System.Text.StringBuilder();
            filter.Append(prefix + date + App.Resources.StringTable.Resource85());
            // Readers with a sub-address other than 1 or 2 add nothing. A list holding only such
            // readers still produces prefix, date, Resource85 and suffix with nothing between
            // them.
            bool hasSecondSubAddress = readers.Any(reader => reader.SubAddress == 2);
            if (readers.Any(reader => reader.SubAddress == 1))
            {
                AppendSerials(filter, readers, 1);
                filter.Append(App.Resources.StringTable.Resource88());
                if (hasSecondSubAddress)
                {
                    filter.Append(App.Resources.StringTable.Resource89());
                }
            }

            if (hasSecondSubAddress)
            {
                AppendSerials(filter, readers, 2);
                filter.Append(App.Resources.StringTable.Resource90());
            }

            filter.Append(suffix);
            return filter.ToString();
        }

        /// <summary>
        /// Writes the serials of readers with the given sub-address in list order, with Resource87
        /// before the first and Resource86 before each later one. Example: serials 100 and 200 give
        /// Resource87, 100, Resource86, 200.
        /// </summary>
        private static void AppendSerials(System.Text.StringBuilder filter, System.Collections.Generic.List<Net2WebAttendance.DAOs.AcuSubAddress> readers, int subAddress)
        {
            bool first = true;
            foreach (Net2WebAttendance.DAOs.AcuSubAddress reader in readers)
            {
                if (reader.SubAddress != subAddress)
                {
                    continue;
                }

                filter.Append(first ? App.Resources.StringTable.Resource87() : App.Resources.StringTable.Resource86());
                first = false;
                filter.Append(reader.Serial);
            }
        }

        /// <summary>
        /// The custom-field array starts with one null, so each value from GetCustomFieldValues
        /// moves up one index. A null activation date becomes SMALLEST_START_DATE and a null expiry
        /// becomes NEVER_EXPIRES_DATE. Returns whatever int the driver returns.
        /// </summary>
        internal int AddUser(Net2Base.DAO.Net2UserInfo user, System.Drawing.Image image)
        {
            System.Collections.Generic.List<string> customFields = new System.Collections.Generic.List<string> { null };
            customFields.AddRange(user.GetCustomFieldValues());

            return _driver.A(
                user.AccessLevelId,
                user.DepartmentId,
                user.Active,
                user.AlarmUser,
                user.FirstName,
                user.MiddleName,
                user.Surname,
                user.Telephone,
                user.Extension,
                user.PinCode,

                string.Empty,

                user.ActivationDate ?? Net2Base.DAO.Net2UserInfo.SMALLEST_START_DATE,
                true,
                user.Fax,
                user.ExpiryDate ?? Net2Base.DAO.Net2UserInfo.NEVER_EXPIRES_DATE,
                customFields.ToArray(),
                image,
                false);
        }

        /// <summary>
        /// Follows the same argument layout and null-date defaults as AddUser, adds the user id
        /// first, and passes updateImage through to the driver.
        /// </summary>
        internal void UpdateUser(Net2Base.DAO.Net2UserInfo user, System.Drawing.Image image, bool updateImage)
        {
            System.Collections.Generic.List<string> customFields = new System.Collections.Generic.List<string> { null };
            customFields.AddRange(user.GetCustomFieldValues());

            _driver.a(user.UserId,
                 user.AccessLevelId,
                 user.DepartmentId,
                 user.Active,
                 user.AlarmUser,
                 user.FirstName,
                 user.MiddleName,
                 user.Surname,
                 user.Telephone,
                 user.Extension,
                 user.PinCode,
                 System.String.Empty,
                 user.ActivationDate ?? Net2Base.DAO.Net2UserInfo.SMALLEST_START_DATE,
                 true,
                 user.Fax,
                 user.ExpiryDate ?? Net2Base.DAO.Net2UserInfo.NEVER_EXPIRES_DATE,
                 customFields.ToArray(),
                 image,
                 updateImage,
                 false);
        }

        internal bool AssignCredential(int userId, string value, int type)
        {
            return _driver.A(value, type, userId);
        }

        /// <summary>
        /// Formats the id into Resource79 and returns true only when the first cell of the first
        /// row is 0. A missing cell also defaults to 0 and so reads as true.
        /// </summary>
        internal bool HasNoRecords(int id)
        {
            string query = System.String.Format(App.Resources.StringTable.Resource79(), id);
            System.Data.DataSet data = _driver.b<Net2WebAttendance.DAOs.QueryGetCount>(query);
            if (!B.RowReader.A(data, false))
            {
                throw new a.DataAccessException(System.String.Format(App.Resources.StringTable.Resource80()));
            }

            return B.RowReader.A(data.Tables[0].Rows[0], 0, 0) == 0;
        }

        internal bool HasValueFor(string key, int id)
        {
            // Equals is called on Resource10, so a null from the driver does not throw and counts
            // as having a value (true).
            return !App.Resources.StringTable.Resource10().Equals(_driver.a(key, id));
        }

        internal void DeleteByKey(string key)
        {
            _driver.h(key);
        }

        internal bool RemoveUser(int id)
        {
            return _driver.n(id);
        }

        internal string GetLastError()
        {
            return _driver.m();
        }

        /// <summary>
        /// Returns false unless the query yields exactly one row. When the visitor tag field is the
        /// same as the marker field from GetLogoImage, a substring match is used, as in
        /// GetUserPresence. Otherwise the stored value must equal the tag value exactly.
        /// </summary>
        internal bool IsUserVisitor(int userId)
        {
            string query = System.String.Format(App.Resources.StringTable.Resource81(),
                                              _settings.GetVisitorTagField(), userId);
            System.Data.DataSet data = _driver.b<Net2WebAttendance.DAOs.QueryIsUserVisitor>(query);
            if (!B.RowReader.A(data, true))
            {
                throw new System.Exception(App.Resources.StringTable.Resource82());
            }

            if (data.Tables[0].Rows.Count == 1)
            {
                System.String value = B.RowReader.A(data.Tables[0].Rows[0], 0, System.String.Empty);
                if (_settings.GetVisitorTagField().Equals(_settings.GetLogoImage()))
                {
                    return value.Contains(_settings.GetVisitorTagValue());
                }
                return value.Equals(_settings.GetVisitorTagValue());
            }
            return false;
        }
        #endregion Private methods

        /// <summary>
        /// Combines the input label with Resource67 formatted with Count minus one, so a Count of 3
        /// formats 2. Returns the first cell of the first row as a bool, and false when it is
        /// missing.
        /// </summary>
        internal bool GetInputStatus(App.Visitors.ScoreEntry input)
        {
            string query = App.Resources.StringTable.Resource66() +
                      input.Label +
                      App.Resources.StringTable.Resource48() +
                      System.String.Format(App.Resources.StringTable.Resource67(), input.Count - 1);
            System.Data.DataSet data = _driver.b<Net2WebAttendance.DAOs.QueryGetInputStatus>(query);
            if (!B.RowReader.A(data, false))
            {
                throw new a.DataAccessException(System.String.Format(App.Resources.StringTable.Resource68()));
            }

            return B.RowReader.a(data.Tables[0].Rows[0], 0, false);
        }

        /// <summary>
        /// A missing id cell is added as -1 instead of being skipped, so the list has one entry per
        /// returned row.
        /// </summary>
        internal System.Collections.Generic.List<int> GetOperatorIds()
        {
            string query = App.Resources.StringTable.Resource69();
            System.Data.DataSet data = _driver.b<Net2WebAttendance.DAOs.QueryGetAllOperatorIds>(query);
            if (!B.RowReader.A(data, true))
            {
                throw new a.DataAccessException(App.Resources.StringTable.Resource70());
            }

            System.Collections.Generic.List<int> operatorIds = new System.Collections.Generic.List<int>();
            foreach (System.Data.DataRow row in data.Tables[0].Rows)
            {
                operatorIds.Add(B.RowReader.A(row, 0, -1));
            }

            return operatorIds;
        }

        /// <summary>
        /// Selects users whose tag field matches the visitor tag value, with a date of today's
        /// midnight minus the keep-alive days formatted into Resource74. With 30 days that is
        /// midnight 30 days ago. Rows whose id in column 0 is negative or missing are logged and
        /// left out. A blank name is replaced with Resource77.
        /// </summary>
        internal System.Collections.Generic.List<
            // visitor data
            A.VisitorEntry
        > GetInvalidVisitors()
        {
            string query = App.Resources.StringTable.Resource71() +
                       _settings.GetVisitorTagField() +
                       App.Resources.StringTable.Resource72() +
                       _settings.GetVisitorTagValue() +
                       App.Resources.StringTable.Resource73() +
                       System.String.Format(App.Resources.StringTable.Resource74(), System.DateTime.Today.AddDays(-_settings.GetVisitorKeepAliveDays()));
            System.Data.DataSet data = _driver.b<Net2WebAttendance.DAOs.QueryGetInvalidVisitors>(query);
            if (!B.RowReader.A(data, true))
            {
                throw new a.DataAccessException(System.String.Format(App.Resources.StringTable.Resource75()));
            }

            System.Collections.Generic.List<
                // visitor data
                A.VisitorEntry
            > visitors = new System.Collections.Generic.List<
                // visitor data
                A.VisitorEntry
            >();
            foreach (System.Data.DataRow row in data.Tables[0].Rows)
            {
                A.VisitorEntry visitor = new A.VisitorEntry();
                // prefill
                visitor.A(B.RowReader.A(row, 0, -1)); // id
                if (visitor.A() < 0)
                {
                    Log.Warn(System.String.Format(App.Resources.StringTable.Resource76(), visitor.A()));
                    continue;
                }

                visitor.A(B.RowReader.A(row, 1, System.String.Empty).Trim());
                if (System.String.IsNullOrWhiteSpace(visitor.a()))
                {
                    visitor.A(App.Resources.StringTable.Resource77());
                }
                visitors.Add(visitor);
            }
            return visitors;
        }

        internal System.Collections.Generic.List<
            // access levels
            System.String
        > GetLookupNames()
        {
            // Asks the driver with both flags false, drops the first five entries and returns
            // item.a() of each remaining entry, in order.
            return _driver.A(false, false).Skip(5).Select(item => item.a()).ToList();
        }
        #endregion

        internal int FindCodeByName(System.String name)
        {
            return _driver.E(name);
        }

        internal System.String GetNameById(int id)
        {
            return _driver.l(id);
        }

        /// <summary>
        /// Always returns a 14-slot array. Field number n from column 0 fills slot n minus one, so
        /// field 14 goes to slot 13. Numbers outside 1 to 14 are ignored, and slots with no row
        /// stay null. When the data set check fails, every slot is null and nothing is thrown.
        /// </summary>
        internal System.String[] GetCustomFieldNames()
        {
            string query = App.Resources.StringTable.Resource78();

            System.Data.DataSet data = _driver.b<Net2WebAttendance.DAOs.QueryGetCustomizedUserFieldNamesOrNulls>(query);
            System.String[] names = new System.String[14];

            if (B.RowReader.A(data, true))
            {
                foreach (System.Data.DataRow row in data.Tables[0].Rows)
                {
                    int fieldNumber = B.RowReader.A(row, 0, -1);
                    if (fieldNumber > 0 && fieldNumber < 15)
                    {
                        names[fieldNumber - 1] = B.RowReader.A(row, 1, (string)null);
                    }
                }
            }
            return names;
        }
    }
}

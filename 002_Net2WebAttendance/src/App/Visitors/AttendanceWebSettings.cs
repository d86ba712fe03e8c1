/*
 * Maps the server's typed settings to and from string values, naming each value by a StringTable
 * resource key. The key is handed to the base member j when a value is read and to A when one is
 * written. Scalar getters parse what j returns inside try/catch and fall back to a fixed default
 * whenever either step throws, while setters mostly convert the value with ToString first. Lists
 * are stored as numbered keys, made by formatting a pattern with index 0, 1, 2 and so on, and
 * closed by a Resource10 entry that the read loops stop at. Per-building and per-reader entries
 * append the name, with spaces turned into '#', to a prefix, and the Clear methods remove
 * everything under a prefix through RemoveByPrefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Net2WebAttendance.DAOs;
using B;
using AlarmControl;
using App.Resources;

namespace App.Visitors
{
    /// <summary>
    /// Setting that contain all settings used in server applications and some used in web applications.
    /// </summary>
	public class AttendanceWebSettings : SettingsBase, ISettingsProvider
	{

        #region Installation settings

        /// <summary>
        /// The prefix for the settings of the ZenriNia applicaiton.
        /// </summary>
        public const string ApplicationName = "ZenriNia";

        /// <summary>
        /// The prefix for the settings of the ZenriNia applicaiton.
        /// </summary>
        public const string ApplicationTitle = "ZenriNia";

        /// <summary>
        /// The prefix for the settings of the web server applicaiton.
        /// </summary>
        public const string ServerApplicationName = "IntoAccessWebServer";

        public const string WildcardToken = "$wildcard";

        public const int DefaultReaderIndex = 0;
        public const int DefaultAcuIndex = 0;

        /// <summary>
        /// The default building name to set in the setting file.
        /// </summary>
        public const string GenericBuildingName = "Generic building";

        #endregion 

        #region fields

        /// <summary>
        /// Returns true whenever GetVisitorKeepAliveDays yields zero or more. That includes its
        /// fallback of 0 when the key is missing or not numeric, so only a stored negative number
        /// makes this false.
        /// </summary>
        internal bool HasAcuIndex()
        {
            return GetVisitorKeepAliveDays() >= 0;
        }

        #endregion

        #region overridden abstract functions

        /// <summary>
        /// Supplies the base class with a one-element array of default root paths, built from a
        /// single resource string.
        /// </summary>
        protected override string[] GetDefaultRootPaths()
        {
            return new string[] { StringTable.Resource491() };
        }

        #endregion

        #region properties

        /// <summary>
        /// GetServerName and GetDisplayName return the same Resource1 value, so both names resolve
        /// to one string.
        /// </summary>
        public override string GetServerName()
        {
            return StringTable.Resource1();
        }

        public override string GetDisplayName()
        {
            return StringTable.Resource1();
        }

        /// <summary>
        /// Any exception yields 0, whether it comes from j or from int.Parse on an empty,
        /// non-numeric or out-of-range value.
        /// </summary>
        public int GetConfiguredCount()
        {
            try
            {
                return int.Parse(j(StringTable.Resource492()));
            }
            catch
            {
                return 0;
            }
        }

        public void SetConfiguredCount(int k)
        {
            // The count is written as its decimal text, which is the form int.Parse in
            // GetConfiguredCount reads back.
            A(StringTable.Resource492(), k.ToString());
        }

        /// <summary>
        /// Operator name and clocked-in label come straight from resources and have no stored key,
        /// so no setter can change them.
        /// </summary>
        public string GetOperatorName()
        {
            return StringTable.Resource504();
        }

        public string GetClockedInLabel()
        {
            return StringTable.Resource505();
        }

        /// <summary>
        /// Fixed at false, with no stored value behind it.
        /// </summary>
        public bool AllowsCardReaderOverride()
        {
            return false;
        }

        public bool GetUseSsl()
        {
            try
            {
                // bool.Parse accepts "True" or "False" in any letter case, which matches what
                // bool.ToString writes in SetUseSsl. Any other text, or a failing j, gives false.
                return bool.Parse(j(StringTable.Resource493()));
            }
            catch
            {
                return false;
            }
        }

        public void SetUseSsl(bool k)
        {
            A(StringTable.Resource493(), k.ToString());
        }

        public bool GetEnableAutoClear()
        {
            try
            {
                return bool.Parse(j(StringTable.Resource494()));
            }
            catch
            {
                return false;
            }
        }

        public void SetEnableAutoClear(bool k)
        {
            A(StringTable.Resource494(), k.ToString());
        }

        /// <summary>
        /// This flag and its setter are the inverse view of the single enable-auto-clear value; no
        /// second key exists. For example, SetAutoClearDisabled(true) stores false under
        /// Resource494.
        /// </summary>
        public bool IsAutoClearDisabled()
        {
            return !GetEnableAutoClear();
        }
        public void SetAutoClearDisabled(bool k)
        {
            SetEnableAutoClear(!k);
        }

        /// <summary>
        /// Path to the folder which contains the web files: login.html, index.html, woff, jquery and such.
        /// </summary>
        public string GetDocumentRoot()
        {
            try
            {
                // No parsing takes place, so whatever j returns is used as-is; the Resource496
                // fallback applies only when j throws.
                return j(StringTable.Resource495());
            }
            catch
            {
                return StringTable.Resource496();
            }
        }

        /// <summary>
        /// Path to the folder which contains the web files: login.html, index.html, woff, jquery and such.
        /// </summary>
        public void SetDocumentRoot(string k)
        {
            A(StringTable.Resource495(), k);
        }

        public string GetCompanyName()
        {
            try
            {
                // The company name and logo image both fall back to Resource10 when j throws.
                return j(StringTable.Resource497());
            }
            catch
            {
                return StringTable.Resource10();
            }
        }

        public void SetCompanyName(string k)
        {
            A(StringTable.Resource497(), k);
        }

        public string GetLogoImage()
        {
            try
            {
                return j(StringTable.Resource498());
            }
            catch
            {
                return StringTable.Resource10();
            }
        }

        public void SetLogoImage(string k)
        {
            A(StringTable.Resource498(), k);
        }

        public bool GetEnableMarker()
        {
            try
            {
                // The marker feature defaults to off when the value is missing or is not a
                // boolean.
                return bool.Parse(j(StringTable.Resource499()));
            }
            catch
            {
                return false;
            }
        }

        public void SetEnableMarker(bool k)
        {
            A(StringTable.Resource499(), k.ToString());
        }

        public List<string> GetMarkerImages()
        {
            try
            {
                // Returns an empty list when the first indexed key has no value. The one-element
                // fallback below is used only if ReadStringList itself throws, because failures
                // from j are already turned into null by TryRead.
                return ReadStringList(StringTable.Resource500());
            }
            catch
            {
                return new List<string> { StringTable.Resource265() };
            }
        }
        /// <summary>
        /// Writes under the same Resource500 pattern that GetMarkerImages reads, so this overload
        /// is the writer paired with that getter.
        /// </summary>
        public void SetExitReaders(List<string> k)
        {
            WriteStringList(StringTable.Resource500(), k);
        }

        /// <summary>
        /// Retrieves the list of ACU's of the given building.
        /// </summary>
        public List<int> ReadBuildingAcus(string k)
        {
            List<int> l = new List<int>();
            int n = 0;
            // Spaces become '#' before the key is built, as in WriteBuildingAcus, so both methods
            // produce the same key. For example, "North Wing" becomes "North#Wing".
            k = k.Replace(' ', '#');
            while (true)
            {
                // The pattern is formatted with the adjusted building name and an index that
                // starts at 0 and rises by one each pass.
                string o = string.Format(StringTable.Resource501(), k, n++);
                string av = TryRead(o);
                // Stops at the first index whose read throws (TryRead gives null) or whose value
                // is empty or whitespace.
                if (string.IsNullOrWhiteSpace(av))
                {
                    break;
                }
                // int.Parse is not guarded, so a non-numeric stored value throws FormatException
                // out of this method rather than ending the list.
                l.Add(int.Parse(av));
            }
            return l;
        }

        /// <summary>
        /// Removes the building names for which access is granted.
        /// </summary>
        public void ClearBuildingNames()
        {
            // Drops every key that starts with the Resource502 prefix, across all indexes at once.
            RemoveByPrefix(StringTable.Resource502());
        }
        /// <summary>
        /// Sets the list of ACU's of the given building.
        /// </summary>
        public void WriteBuildingAcus(string k, List<int> l)
        {
            k = k.Replace(' ', '#');
            // Writes one key per ACU, by position. For example, [4, 9] stores 4 at index 0 and 9
            // at index 1.
            for (int o = 0; o < l.Count; o++)
            {
                string n = string.Format(StringTable.Resource501(), k, o);
                A(n, l[o]);
            }
            // After the last entry, index l.Count gets Resource10. For [4, 9] that is index 2, so
            // an entry at a higher index left from a longer earlier list sits after this marker.
            string n2 = string.Format(StringTable.Resource501(), k, l.Count);
            A(n2, StringTable.Resource10());
        }

        public List<Thumbnail> GetExitReaders()
        {
            // Each stored value becomes a Thumbnail through its string constructor; see
            // ReadThumbnailList for how the loop ends.
            return ReadThumbnailList(StringTable.Resource503());
        }
        public void SetExitReaders(List<Thumbnail> k)
        {
            WriteThumbnailList(StringTable.Resource503(), k);
        }

        public string GetServerAddress()
        {
            try
            {
                return j(StringTable.Resource506());
            }
            catch
            {
                // Falls back to Resource507 only when j throws; the stored text is not validated.
                return StringTable.Resource507();
            }
        }
        public void SetServerAddress(string k)
        {
            A(StringTable.Resource506(), k);
        }

        public string GetAppName()
        {
            try
            {
                return j(StringTable.Resource508());
            }
            catch
            {
                // The app name falls back to Resource509 when j throws.
                return StringTable.Resource509();
            }
        }
        public void SetAppName(string k)
        {
            A(StringTable.Resource508(), k);
        }

        public bool GetShowClockedIn()
        {
            try
            {
                return bool.Parse(j(StringTable.Resource510()));
            }
            catch
            {
                // The clocked-in view is shown by default: a missing or unparsable value gives
                // true here, unlike most flags in this class, which default to false.
                return true;
            }
        }

        public void SetShowClockedIn(bool k)
        {
            A(StringTable.Resource510(), k.ToString());
        }

        public int GetServerPort()
        {
            try
            {
                return int.Parse(j(StringTable.Resource511()));
            }
            catch
            {
                // A missing or non-numeric port gives DefaultServerPort (55580).
                return DefaultServerPort;
            }
        }

        public void SetServerPort(int k)
        {
            A(StringTable.Resource511(), k.ToString());
        }
        
        public string GetMarkerField()
        {
            try
            {
                // The marker field falls back to Resource513 when j throws.
                return j(StringTable.Resource512());
            }
            catch
            {
                return StringTable.Resource513();
            }
        }
        public void SetMarkerField(string k)
        {
            A(StringTable.Resource512(), k);
        }

        public List<int> GetIgnoredReaders()
        {
            // Numbers come from ReadIntList, so a stored non-numeric entry makes this throw
            // instead of returning a partial list.
            return ReadIntList(StringTable.Resource514());
        }
        /// <summary>
        /// Writes under the Resource514 pattern, which is the one GetIgnoredReaders reads, so this
        /// overload is the writer for the ignored-reader list.
        /// </summary>
        public void SetExitReaders(List<int> k)
        {
            WriteIntList(StringTable.Resource514(), k);
        }

        public List<int> GetOvertimeReaders()
        {
            return ReadIntList(StringTable.Resource515());
        }
        public void SetOvertimeReaders(List<int> k)
        {
            // Removes every key under the Resource516 prefix before the new list is written under
            // the Resource515 pattern.
            RemoveByPrefix(StringTable.Resource516());
            WriteIntList(StringTable.Resource515(), k);
        }

        public List<int> GetEntranceReaders()
        {
            // Entrance readers use their own Resource517 pattern, read and written with the same
            // integer-list helpers.
            return ReadIntList(StringTable.Resource517());
        }
        public void SetEntranceReaders(List<int> k)
        {
            WriteIntList(StringTable.Resource517(), k);
        }

        #endregion

        #region help functions

        /// <summary>
        /// Reads indexed string values from the pattern k. It starts at index 0 and stops at the
        /// first index where TryRead gives null or the value equals Resource10.
        /// </summary>
        private List<string> ReadStringList(string k)
        {
            List<string> l = new List<string>();
            int n = 0;
            string o;
            string av;
            while (true)
            {
                o = string.Format(k, n++);
                av = TryRead(o);
                if (av == null || StringTable.Resource10().Equals(av))
                {
                    break;
                }
                // Resource518 is the stored form that WriteStringList gives null or empty
                // elements; it is turned back into Resource10 here, so such an element comes back
                // as Resource10.
                if (StringTable.Resource518().Equals(av))
                {
                    av = StringTable.Resource10();
                }
                l.Add(av);
            }
            return l;
        }
        /// <summary>
        /// Writes each element at its index and then Resource10 at index l.Count. For example,
        /// ["a", "", "c"] stores "a", Resource518 and "c" at 0 to 2, and Resource10 at 3.
        /// </summary>
        private void WriteStringList(string k, List<string> l)
        {
            string n;
            for (int o = 0; o < l.Count; o++)
            {
                string av = string.Format(k, o);
                string aw = l[o];
                // Null or empty elements are stored as Resource518 rather than as themselves, so
                // ReadStringList sees that value at this index and maps it to Resource10 instead.
                if (string.IsNullOrEmpty(aw))
                {
                    aw = StringTable.Resource518();
                }
                A(av, aw);
            }
            n = string.Format(k, l.Count);
            A(n, StringTable.Resource10());
        }
        /// <summary>
        /// Mirrors ReadStringList for integers, with no placeholder mapping. Reads stop at a failed
        /// read or a Resource10 value.
        /// </summary>
        private List<int> ReadIntList(string k)
        {
            List<int> l = new List<int>();
            int n = 0;
            string o;
            string av;
            while (true)
            {
                o = string.Format(k, n++);
                av = TryRead(o);
                if (av == null || StringTable.Resource10().Equals(av))
                {
                    break;
                }
                // Not guarded: a non-numeric value throws FormatException, and a value outside the
                // int range throws OverflowException, to the caller.
                int aw = int.Parse(av);
                l.Add(aw);
            }
            return l;
        }

        /// <summary>
        /// Same loop as the other list readers. The index is increased only after a value is added,
        /// which gives the same sequence 0, 1, 2 as the post-increment form used elsewhere.
        /// </summary>
        private List<Thumbnail> ReadThumbnailList(string k)
        {
            List<Thumbnail> l = new List<Thumbnail>();
            int n = 0;
            while (true)
            {
                string o = string.Format(k, n);
                string av = TryRead(o);
                if (av == null || StringTable.Resource10().Equals(av))
                {
                    break;
                }
                // Any exception from the Thumbnail constructor is not caught here and reaches the
                // caller.
                l.Add(new Thumbnail(av));
                n++;
            }
            return l;
        }

        /// <summary>
        /// Turns any exception from j into null. The list readers rely on this null as one of their
        /// end-of-list signals.
        /// </summary>
        private string TryRead(string k)
        {
            try
            {
                return j(k);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Stores each thumbnail's Serialized text at its index, then Resource10 at index l.Count,
        /// in the same way as WriteIntList and WriteStringList.
        /// </summary>
        private void WriteThumbnailList(string k, List<Thumbnail> l)
        {
            string n;
            for (int o = 0; o < l.Count; o++)
            {
                string av = string.Format(k, o);
                A(av, l[o].Serialized);
            }
            n = string.Format(k, l.Count);
            A(n, StringTable.Resource10());
        }
        /// <summary>
        /// Passes each int to A without converting it first, then marks index l.Count with
        /// Resource10. For example, [2, 5] fills indexes 0 and 1 and writes Resource10 at index 2.
        /// </summary>
        private void WriteIntList(string k, List<int> l)
        {
            string n;
            for (int o = 0; o < l.Count; o++)
            {
                string av = string.Format(k, o);
                A(av, l[o]);
            }
            n = string.Format(k, l.Count);
            A(n, StringTable.Resource10());
        }

        #endregion

        #region start end settings

        public bool GetEnableVisitor()
        {
            try
            {
                // Visitor functionality is off unless a parsable true is stored.
                return bool.Parse(j(StringTable.Resource519()));
            }
            catch
            {
                return false;
            }
        }
        public void SetEnableVisitor(bool k)
        {
            A(StringTable.Resource519(), k.ToString());
        }

        public DateTime GetAutoClearTime()
        {
            try
            {
                // The stored text goes through Bp.C. If j or that call throws, Resource521 goes
                // through Bp.C instead. That fallback call sits outside the try, so an exception
                // from it propagates to the caller.
                return Bp.C(j(StringTable.Resource520()));
            }
            catch
            {
                return Bp.C(StringTable.Resource521());
            }
        }
        public void SetAutoClearTime(DateTime k)
        {
            // The time is turned into text with the Resource522 format string before it is handed
            // to A.
            A(StringTable.Resource520(), string.Format(StringTable.Resource522(), k));
        }

        public GridPoint GetDefaultCard()
        {
            try
            {
                // Builds a GridPoint from the stored text; null comes back when j or the GridPoint
                // constructor throws.
                return new GridPoint(j(StringTable.Resource523()));
            }
            catch
            {
                return null;
            }
        }
        public void SetDefaultCard(GridPoint k)
        {
            // A null card is stored as Resource10 instead of calling ToString on null, which would
            // throw NullReferenceException.
            if (k == null)
            {
                A(StringTable.Resource523(), StringTable.Resource10());
                return;
            }
            A(StringTable.Resource523(), k.ToString());
        }

        public int GetPollInterval()
        {
            try
            {
                return int.Parse(j(StringTable.Resource524()));
            }
            catch
            {
                // A missing or non-numeric poll interval gives 2.
                return 2;
            }
        }
        public void SetPollInterval(int k)
        {
            A(StringTable.Resource524(), k.ToString());
        }

        public int GetRetryCount()
        {
            try
            {
                return int.Parse(j(StringTable.Resource525()));
            }
            catch
            {
                // A missing or non-numeric retry count gives 4.
                return 4;
            }
        }
        public void SetRetryCount(int k)
        {
            A(StringTable.Resource525(), k.ToString());
        }

        #endregion

        #region alarm acus

        public ScoreEntry ReadReaderConfig(string k)
        {
            try
            {
                // The key uses the '#'-for-space name, while the ScoreEntry is built with the
                // original name k. For example, reader "Door 1" is stored under Resource526 +
                // "Door#1" but reported as "Door 1".
                string l = k.Replace(' ', '#');
                string n = StringTable.Resource526() + l;
                ScoreEntry av = new ScoreEntry(k, j(n));
                // The visibility flag is kept under a separate Resource527 key and read with its
                // own fallback of false.
                av.IsVisible = ReadReaderFlag(l);
                return av;
            }
            catch
            {
                // If j or the ScoreEntry constructor throws, an entry with Resource10 as its value
                // is returned instead of null, so callers always get an object back.
                return new ScoreEntry(k, StringTable.Resource10());
            }
        }

        public void WriteReaderConfig(string k, ScoreEntry l)
        {
            k = k.Replace(' ', '#');
            string n = StringTable.Resource526() + k;
            // Writes two keys per reader: the serialized entry and the visibility flag.
            // ReadReaderConfig reads both back.
            A(n, l.Serialized);
            WriteReaderFlag(k, l.IsVisible);
        }

        public void ClearReaderConfigs()
        {
            // Removes both prefixes that WriteReaderConfig writes, so no orphaned visibility flags
            // remain.
            RemoveByPrefix(StringTable.Resource526());
            RemoveByPrefix(StringTable.Resource527());
        }

        public ScoreEntry ReadEntranceConfig(string k)
        {
            try
            {
                // Same scheme as ReadReaderConfig, but with the Resource528 prefix for the entry
                // and the lock flag under Resource529.
                string l = k.Replace(' ', '#');
                string n = StringTable.Resource528() + l;
                ScoreEntry av = new ScoreEntry(k, j(n));
                av.IsLocked = ReadEntranceFlag(l);
                return av;
            }
            catch
            {
                return new ScoreEntry(k, StringTable.Resource10());
            }
        }

        public void WriteEntranceConfig(string k, ScoreEntry l)
        {
            k = k.Replace(' ', '#');
            string n = StringTable.Resource528() + k;
            // Stores the entry's Serialized text and then its IsLocked flag, which
            // ReadEntranceConfig reads back into IsLocked.
            A(n, l.Serialized);
            WriteEntranceFlag(k, l.IsLocked);
        }

        public void ClearEntranceConfigs()
        {
            // Removes both entrance prefixes written by WriteEntranceConfig.
            RemoveByPrefix(StringTable.Resource528());
            RemoveByPrefix(StringTable.Resource529());
        }

        private bool ReadReaderFlag(string k)
        {
            try
            {
                string l = StringTable.Resource527() + k;
                return bool.Parse(j(l));
            }
            catch
            {
                // Any failure reading or parsing the flag counts as false.
                return false;
            }
        }
        private void WriteReaderFlag(string k, bool l)
        {
            string n = StringTable.Resource527() + k;
            A(n, l.ToString());
        }
        private void WriteEntranceFlag(string k, bool l)
        {
            string n = StringTable.Resource529() + k;
            A(n, l.ToString());
        }

        private bool ReadEntranceFlag(string k)
        {
            try
            {
                string l = StringTable.Resource529() + k;
                return bool.Parse(j(l));
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Parses the stored slave list by splitting on ';' and keeping only the parts int.TryParse
        /// accepts. For example, "3;x;5" adds 3 and 5 and skips "x". Parsed values are appended to
        /// whatever AllSlaveACUs already holds.
        /// </summary>
        private void ReadSlaveAcus(AlarmACU k, string l)
        {
            try
            {
                string n = StringTable.Resource530() + l;
                string[] o = j(n).Split(';');
                if (o.Length != 0)
                {
                    for (int av = 0; av < o.Length; av++)
                    {
                        int aw;
                        if (int.TryParse(o[av], out aw))
                        {
                            k.AllSlaveACUs.Add(aw);
                        }
                    }
                }
            }
            catch
            {
                // When j throws, no list is stored, and the ACU is marked to use all slave ACUs
                // rather than an empty list.
                k.UseAllSlaveACUs = true;
            }
        }

        /// <summary>
        /// Retrieves the alarm acu settings inside the given building.
        /// </summary>
        public AlarmACU ReadAlarmAcu(string k)
        {
            // The AlarmACU keeps the original building name, while every key below uses the
            // '#'-for-space form. Each field falls back on its own: serial -1, MAC Resource10, IO
            // number 0, timeout 60, on-delay 30, flags false, and slaves "all" when j throws.
            AlarmACU l = new AlarmACU(k);
            k = k.Replace(' ', '#');
            l.ACUSerial = ReadAcuSerial(k);
            l.ToggleIOMACAddress = ReadToggleIoMac(k);
            l.ToggleIONumber = ReadToggleIoNumber(k);
            l.AlarmTimeOut = ReadAlarmTimeout(k);
            l.AlarmOnDelay = ReadAlarmOnDelay(k);
            l.AddAlarmArmedEvent = ReadAddArmedEvent(k);
            l.AddAlarmDisarmedEvent = ReadAddDisarmedEvent(k);
            l.ProhibitSwitchingOffTheAlarm = ReadProhibitSwitchOff(k);
            l.SwitchTheAlarmOffByCardOnly = ReadCardOnlySwitchOff(k);
            ReadSlaveAcus(l, k);
            return l;
        }

        /// <summary>
        /// Saves the alarm acu settings inside the given building.
        /// </summary>
        public void WriteAlarmAcu(string k, AlarmACU l)
        {
            k = k.Replace(' ', '#');
            string n = StringTable.Resource531() + k;
            // The serial goes under the Resource531 prefix, which is the key ReadAcuSerial reads
            // back.
            A(n, l.ACUSerial.ToString());
            WriteToggleIoMac(k, l.ToggleIOMACAddress);
            WriteToggleIoNumber(k, l.ToggleIONumber);
            WriteAlarmTimeout(k, l.AlarmTimeOut);
            WriteAlarmOnDelay(k, l.AlarmOnDelay);
            WriteSlaveAcus(k, l);
            WriteAddArmedEvent(k, l.AddAlarmArmedEvent);
            WriteAddDisarmedEvent(k, l.AddAlarmDisarmedEvent);
            WriteProhibitSwitchOff(k, l.ProhibitSwitchingOffTheAlarm);
            WriteCardOnlySwitchOff(k, l.SwitchTheAlarmOffByCardOnly);
        }

        private void WriteSlaveAcus(string k, AlarmACU l)
        {
            string n = StringTable.Resource530() + k;
            // The slave ACU numbers are joined with the Resource532 separator; ReadSlaveAcus
            // splits the stored text on ';'.
            string o = string.Join(StringTable.Resource532(), l.AllSlaveACUs);
            A(n, o);
        }

        private int ReadAcuSerial(string k)
        {
            try
            {
                string l = StringTable.Resource531() + k;
                return int.Parse(j(l));
            }
            catch
            {
                // -1 marks an ACU serial that is missing or not numeric.
                return -1;
            }
        }
        private string ReadToggleIoMac(string k)
        {
            try
            {
                string l = StringTable.Resource533() + k;
                return j(l);
            }
            catch
            {
                // The toggle IO MAC address is returned as stored, with Resource10 used only when
                // j throws.
                return StringTable.Resource10();
            }
        }
        private int ReadToggleIoNumber(string k)
        {
            try
            {
                string l = StringTable.Resource534() + k;
                return int.Parse(j(l));
            }
            catch
            {
                // A missing or non-numeric toggle IO number gives 0.
                return 0;
            }
        }
        /// <summary>
        /// Removes the alarm acu settings of all buildings.
        /// </summary>
        public void ClearAlarmSettings()
        {
            // Removes the keys under the six prefixes for serial, toggle MAC, toggle number,
            // on-delay, timeout and slave list, for every building at once.
            RemoveByPrefix(StringTable.Resource531());
            RemoveByPrefix(StringTable.Resource533());
            RemoveByPrefix(StringTable.Resource534());
            RemoveByPrefix(StringTable.Resource535());
            RemoveByPrefix(StringTable.Resource536());
            RemoveByPrefix(StringTable.Resource530());
        }
        private int ReadAlarmOnDelay(string k)
        {
            try
            {
                string l = StringTable.Resource535() + k;
                return int.Parse(j(l));
            }
            catch
            {
                // A missing or non-numeric on-delay gives DefaultAlarmOnDelay (30).
                return DefaultAlarmOnDelay;
            }
        }
        private void WriteAlarmOnDelay(string k, int l)
        {
            string n = StringTable.Resource535() + k;
            A(n, l.ToString());
        }
        private int ReadAlarmTimeout(string k)
        {
            try
            {
                string l = StringTable.Resource536() + k;
                return int.Parse(j(l));
            }
            catch
            {
                // A missing or non-numeric timeout gives DefaultAlarmTimeout (60).
                return DefaultAlarmTimeout;
            }
        }
        private void WriteToggleIoMac(string k, string l)
        {
            string n = StringTable.Resource533() + k;
            A(n, l);
        }
        private void WriteToggleIoNumber(string k, int l)
        {
            string n = StringTable.Resource534() + k;
            A(n, l.ToString());
        }
        private void WriteAlarmTimeout(string k, int l)
        {
            string n = StringTable.Resource536() + k;
            A(n, l.ToString());
        }
        private void WriteAddArmedEvent(string k, bool l)
        {
            string n = StringTable.Resource537() + k;
            // The bool is passed to A unconverted, while ReadAddArmedEvent reads it back through
            // bool.Parse.
            A(n, l);
        }
        private bool ReadAddArmedEvent(string k)
        {
            string l = StringTable.Resource537() + k;
            try
            {
                return bool.Parse(j(l));
            }
            catch
            {
                return false;
            }
        }
        private void WriteProhibitSwitchOff(string k, bool l)
        {
            string n = StringTable.Resource538() + k;
            // Uses the Resource538 prefix, which ReadProhibitSwitchOff reads back with a fallback
            // of false.
            A(n, l);
        }
        private bool ReadProhibitSwitchOff(string k)
        {
            string l = StringTable.Resource538() + k;
            try
            {
                return bool.Parse(j(l));
            }
            catch
            {
                return false;
            }
        }
        private void WriteCardOnlySwitchOff(string k, bool l)
        {
            string n = StringTable.Resource539() + k;
            // Uses the Resource539 prefix, which ReadCardOnlySwitchOff reads back with a fallback
            // of false.
            A(n, l);
        }
        private bool ReadCardOnlySwitchOff(string k)
        {
            string l = StringTable.Resource539() + k;
            try
            {
                return bool.Parse(j(l));
            }
            catch
            {
                return false;
            }
        }
        private void WriteAddDisarmedEvent(string k, bool l)
        {
            string n = StringTable.Resource540() + k;
            // Uses the Resource540 prefix, which ReadAddDisarmedEvent reads back with a fallback
            // of false.
            A(n, l);
        }
        private bool ReadAddDisarmedEvent(string k)
        {
            string l = StringTable.Resource540() + k;
            try
            {
                return bool.Parse(j(l));
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Passes the key of every pair that L yields for prefix k to m. All the Clear methods go
        /// through this helper.
        /// </summary>
        private void RemoveByPrefix(string k)
        {
            foreach (KeyValuePair<string, string> n in L(k))
            {
                m(n.Key);
            }
        }

        #endregion

        #region Visitor settings
        
        public bool GetClientReportEnabled()
        {
            try
            {
                // Client reports are off unless a parsable true is stored.
                return bool.Parse(j(StringTable.Resource541()));
            }
            catch
            {
                return false;
            }
        }
        public void SetClientReportEnabled(bool k)
        {
            A(StringTable.Resource541(), k.ToString());
        }

        public bool GetSingleClickEnabled()
        {
            try
            {
                return bool.Parse(j(StringTable.Resource542()));
            }
            catch
            {
                // Single-click defaults to true when the value is missing or unparsable.
                return true;
            }
        }
        public void SetSingleClickEnabled(bool k)
        {
            A(StringTable.Resource542(), k.ToString());
        }

        public bool GetVisitorDiyMode()
        {
            try
            {
                return bool.Parse(j(StringTable.Resource543()));
            }
            catch
            {
                return false;
            }
        }

        public void SetVisitorDiyMode(bool k)
        {
            A(StringTable.Resource543(), k.ToString());
        }

        public bool GetSearchMandatoryVisitors()
        {
            try
            {
                return bool.Parse(j(StringTable.Resource544()));
            }
            catch
            {
                return false;
            }
        }
        public void SetSearchMandatoryVisitors(bool k)
        {
            A(StringTable.Resource544(), k.ToString());
        }

        public int GetMaxDaysAheadVisitor()
        {
            try
            {
                return int.Parse(j(StringTable.Resource545()));
            }
            catch
            {
                // A missing or non-numeric value gives 0 days ahead.
                return 0;
            }
        }
        public void SetMaxDaysAheadVisitor(int k)
        {
            A(StringTable.Resource545(), k.ToString());
        }

        /// <summary>
        /// Builds a snapshot from the current stored values, calling each getter once, so later
        /// changes to the settings do not affect the returned object.
        /// </summary>
        public VisitorSettings BuildVisitorSettings()
        {
            return new VisitorSettings()
            {
                isRcpt = GetSingleClickEnabled(),
                isDiy = GetVisitorDiyMode(),
                searchMandatory = GetSearchMandatoryVisitors(),
                maxDaysAhead = GetMaxDaysAheadVisitor(),
                department = GetHasDepartmentName() ? StringTable.Resource546() : GetVisitorDepartmentName(),
                disabledFields = GetDisabledVisitorFields()
            };
        }
        public string GetVisitorTagField()
        {
            try
            {
                return j(StringTable.Resource547());
            }
            catch
            {
                return StringTable.Resource10();
            }
        }
        public void SetVisitorTagField(string k)
        {
            A(StringTable.Resource547(), k);
        }

        public string GetVisitorTagValue()
        {
            try
            {
                return j(StringTable.Resource548());
            }
            catch
            {
                // The visitor tag value falls back to Resource549, while the tag field itself
                // falls back to Resource10.
                return StringTable.Resource549();
            }
        }
        public void SetVisitorTagValue(string k)
        {
            A(StringTable.Resource548(), k);
        }

        public string GetVisitorAccessLevelName()
        {
            try
            {
                return j(StringTable.Resource550());
            }
            catch
            {
                return StringTable.Resource10();
            }
        }
        public void SetVisitorAccessLevelName(string k)
        {
            A(StringTable.Resource550(), k);
        }

        public bool GetCanSelectDepartment()
        {
            try
            {
                return bool.Parse(j(StringTable.Resource551()));
            }
            catch
            {
                return false;
            }
        }
        public void SetCanSelectDepartment(bool k)
        {
            A(StringTable.Resource551(), k.ToString());
        }

        public bool GetSuppressUserImages()
        {
            try
            {
                // Unlike the other settings, this key comes from a private constant rather than a
                // StringTable resource.
                return bool.Parse(j(SuppressUserImagesKey));
            }
            catch
            {
                return DefaultSuppressUserImages;
            }
        }
        public void SetSuppressUserImages(bool k)
        {
            A(SuppressUserImagesKey, k.ToString());
        }

        public bool GetHasDepartmentName()
        {
            try
            {
                return bool.Parse(j(StringTable.Resource552()));
            }
            catch
            {
                return false;
            }
        }
        public void SetHasDepartmentName(bool k)
        {
            A(StringTable.Resource552(), k.ToString());
        }

        public string GetVisitorDepartmentName()
        {
            try
            {
                return j(StringTable.Resource553());
            }
            catch
            {
                return StringTable.Resource10();
            }
        }
        public void SetVisitorDepartmentName(string k)
        {
            A(StringTable.Resource553(), k);
        }

        public int GetVisitorKeepAliveDays()
        {
            try
            {
                return int.Parse(j(StringTable.Resource554()));
            }
            catch
            {
                // A missing or non-numeric value gives 0, which HasAcuIndex treats as true.
                return 0;
            }
        }
        public void SetVisitorKeepAliveDays(int k)
        {
            A(StringTable.Resource554(), k.ToString());
        }

        public string[] GetDisabledVisitorFields()
        {
            try
            {
                // Splits the stored text on ',' and sorts the parts with the default string
                // comparer. For example, "phone,email" becomes ["email", "phone"]. Empty parts
                // from doubled commas are kept.
                List<string> ar = new List<string>(j(StringTable.Resource555()).Split(','));
                ar.Sort();
                return ar.ToArray();
            }
            catch
            {
                // An empty array, not null, comes back when j throws, so callers can enumerate the
                // result without a null check.
                return new string[0];
            }
        }

        public void SetDisabledVisitorFields(string[] k)
        {
            // Joins the array with the Resource86 separator; the getter splits the stored text on
            // ','.
            A(StringTable.Resource555(), string.Join(StringTable.Resource86(), k));
        }
        public int GetFieldDisplayCount()
        {
            try
            {
                return int.Parse(j(StringTable.Resource556()));
            }
            catch
            {
                // A missing or non-numeric value gives 3 fields.
                return 3;
            }
        }
        public void SetFieldDisplayCount(int k)
        {
            A(StringTable.Resource556(), k.ToString());
        }
        public int GetPresenceTimeLimit()
        {
            try
            {
                return int.Parse(j(StringTable.Resource557()));
            }
            catch
            {
                // A missing or non-numeric value gives DefaultPresenceTimeLimit (45).
                return DefaultPresenceTimeLimit;
            }
        }
        public void SetPresenceTimeLimit(int k)
        {
            A(StringTable.Resource557(), k.ToString());
        }

        public string GetExtraFieldName()
        {
            try
            {
                return j(StringTable.Resource558());
            }
            catch
            {
                // The extra field name falls back to Resource10 when j throws, as does the
                // overtime reader name below.
                return StringTable.Resource10();
            }
        }

        public void SetExtraFieldName(string k)
        {
            A(StringTable.Resource558(), k);
        }

        public string GetOvertimeReaderName()
        {
            try
            {
                return j(StringTable.Resource559());
            }
            catch
            {
                return StringTable.Resource10();
            }
        }

        public void SetOvertimeReaderName(string k)
        {
            A(StringTable.Resource559(), k);
        }

        public List<int> GetAutoClearReaders()
        {
            // Uses the same integer-list helpers as the reader lists above, under the Resource560
            // pattern.
            return ReadIntList(StringTable.Resource560());
        }
        public void SetAutoClearReaders(List<int> k)
        {
            WriteIntList(StringTable.Resource560(), k);
        }

        public bool GetAutoClearCancel()
        {
            try
            {
                // Auto-clear cancel is off unless a parsable true is stored.
                return bool.Parse(j(StringTable.Resource561()));
            }
            catch
            {
                return false;
            }
        }

        public void SetAutoClearCancel(bool k)
        {
            A(StringTable.Resource561(), k.ToString());
        }
        #endregion

		/// <summary>
		/// All state lives in the base class; this constructor only runs the base constructor.
		/// </summary>
		public AttendanceWebSettings() : base()
		{
		}

		#region ISettingsProvider Members

		/// <summary>
		/// These are explicit interface implementations, reachable only through an
		/// ISettingsProvider reference. Each forwards its argument or result to the matching base
		/// member unchanged.
		/// </summary>
		string ISettingsProvider.A()
		{
			return base.P();
		}

		void ISettingsProvider.c(string k)
		{
			base.e(k);
		}

		int ISettingsProvider.a()
		{
			return base.C();
		}

		void ISettingsProvider.a(int k)
		{
			base.A(k);
		}

		#endregion

        #region Hard coded defaults

        private const string ServerAddressKey = "intoaccessServerAddress";
        private const string UseSslKey = "useSSL";
        private const string DocumentRootKey = "documentRoot";
        private const string OperatorNameKey = "net2OperatorName";
        private const string CompanyNameKey = "companyName";
        private const string LogoImageKey = "logoImage";
        private const string ServerPortKey = "intoAccessServerPort";
        private const string EnableMarkerKey = "enable_marker_functionality";
        private const string MarkerFieldKey = "markerField";
        private const string MarkerImageKey = "markerImage_{0}";
        private const string BuildingNameKey = "building_name_{0}";
        private const string BuildingAcusPrefix = "building_acus_";
        private const string BuildingAcusKey = "building_acus_{0}_{1}";
        private const string ExitReaderKey = "exitReader_{0}";
        private const string EntranceReaderKey = "entranceReader_{0}";
        private const string IgnoredReaderKey = "ignoredReader_{0}";
        private const string IgnoredReaderPrefix = "ignoredReader_";
        private const string ShowClockedInKey = "showClockedIn";
        private const string EnableAutoClearKey = "enable_auto_clear";
        private const string AutoClearTimeKey = "auto_clear_time";
        private const string AlarmIoPrefix = "alarm_io_";
        private const string ClearingIoPrefix = "clearing_io_";
        private const string UncheckedAlarmIoPrefix = "is_unchecked_alarm_io_";
        private const string ClearingSignalInvertedPrefix = "is_alarm_clearing_signal_inverted_";
        private const string AlarmAcuPrefix = "alarm_acu_";
        private const string AlarmSlaveAcusPrefix = "alarm_slave_acus_";
        private const string AlarmOnDelayPrefix = "alarm_on_delay_";
        private const string AlarmTimeoutPrefix = "alarm_timeout_";
        private const string AddAlarmArmedEventPrefix = "add_alarm_armed_event_";
        private const string AddAlarmDisarmedEventPrefix = "add_alarm_disarmed_event_";
        private const string ProhibitSwitchingAlarmOffPrefix = "prohibit_switching_alarm_off_";
        private const string SwitchOffAlarmByCardOnlyPrefix = "switch_off_alarm_by_card_only_";
        private const string AlarmToggleIoMacPrefix = "alarm_toggle_io_mac_";
        private const string AlarmToggleIoNumberPrefix = "alarm_toggle_io_nr_";
        private const string SingleClickKey = "web_client_uses_single_click";
        private const string DaysInPastKey = "num_days_to_look_in_the_past";
        private const string EnableVisitorKey = "enable_visitor_functionality";
        private const string VisitorReceptionModeKey = "visitor_rcpt_mode";
        private const string VisitorDiyModeKey = "visitor_diy_mode";
        private const string SearchMandatoryVisitorsKey = "is_search_mandatory_visitors";
        private const string MaxDaysAheadVisitorKey = "max_days_ahead_visitor_registration";
        private const string VisitorTagFieldKey = "visitor_tag_field";
        private const string VisitorTagKey = "visitor_tag";
        private const string VisitorAccessLevelNameKey = "visitor_access_level_name";
        private const string CanSelectDepartmentKey = "can_client_select_department";
        private const string VisitorDepartmentNameKey = "visitor_department_name";
        private const string VisitorKeepAliveDaysKey = "visitor_keep_alive_days";
        private const string VisitorDisabledFieldsKey = "visitor_disabled_fields";
        private const string AppNameKey = "app_name";
        private const string ChangeOwnStateRoleIdKey = "change_own_state_role_id";
        private const string ExtraFieldKey = "extra_field";
        private const string OvertimeReaderKey = "overtime_reader";
        private const string AutoClearDelayKey = "auto_clear_delay";
        private const string AutoClearCancelKey = "auto_clear_cancel";
        private const string MaxPresenceTimeKey = "max_presence_time_in_min";
        private const string DeployActiveUsersOnlyKey = "deploy_active_users_only";
        private const string ClientReportTypeKey = "client_report_type";
        /// <summary>
        /// The key used by GetSuppressUserImages and SetSuppressUserImages.
        /// </summary>
        private const string SuppressUserImagesKey = "suppress_user_images";
        private const string ExitControllerKey = "exitController_{0}";
        private const GridPoint DefaultGridPoint = null;
        private const string DefaultServerAddress = "localhost";
        private const string DefaultDocumentRoot = "./DocumentRoot";
        private const string DefaultOperatorName = "";
        private const string DefaultInstallerDescription = "System engineer";
        private const string DefaultCompanyName = "";
        private const string DefaultInstallerCompany = "Example Integrator Company";
        private const string DefaultAppPath = "/attendance";
        private const string DefaultWebhookPath = "/attendance-webhook";
        private const string DefaultAutoClearTime = "00:00:00";
        private const string DefaultMarkerField = "";
        private const string DefaultVisitorTagField = "";
        private const string DefaultVisitorAccessLevel = "";
        private const string DefaultVisitorTag = "VISITOR";
        private const string DefaultVisitorDepartment = "";
        private const string DefaultExtraField = "";
        private const string DefaultOvertimeReader = "";
        private const bool DefaultShowClockedIn = true;
        private const bool DefaultUseSsl = false;
        private const bool DefaultEnableAutoClear = false;
        private const bool DefaultEnableMarker = false;
        private const bool DefaultEnableVisitor = false;
        private const bool DefaultVisitorDiyMode = false;
        private const bool DefaultSearchMandatory = false;
        private const bool DefaultCanSelectDepartment = false;
        private const bool DefaultSingleClick = true;
        private const bool DefaultHasDepartmentName = false;
        private const bool DefaultAutoClearCancel = false;
        private const bool DefaultClientReport = false;
        /// <summary>
        /// The fallback returned by GetServerPort.
        /// </summary>
        private const int DefaultServerPort = 55580;
        private const int DefaultConfiguredCount = 0;
        private const int DefaultMaxDaysAhead = 0;
        private const int DefaultAcuSerial = -1;
        /// <summary>
        /// The fallback returned by ReadAlarmOnDelay.
        /// </summary>
        private const int DefaultAlarmOnDelay = 30;
        /// <summary>
        /// The fallback returned by ReadAlarmTimeout.
        /// </summary>
        private const int DefaultAlarmTimeout = 60;
        private const int DefaultFieldDisplayCount = 3;
        /// <summary>
        /// The fallback returned by GetPresenceTimeLimit.
        /// </summary>
        private const int DefaultPresenceTimeLimit = 45;
        private const int DefaultToggleIoNumber = 0;
        private const int DefaultPollInterval = 2;
        private const int DefaultRetryCount = 4;
        private const int DefaultKeepAliveDays = 0;
        /// <summary>
        /// The fallback returned by GetSuppressUserImages.
        /// </summary>
        private const bool DefaultSuppressUserImages = false;
        private const string DefaultClientReportType = "";
        private const int DefaultChangeOwnStateRoleId = 0;

        #endregion
    }
}

/*
 * Keeps a live list of which users are present, serves it to web clients over a web socket, and
 * signs people in and out by writing access events for them. CustomStart reads the licence and
 * settings, builds the building, door and reader tables from the device records, starts a worker
 * thread and hands it a first job. From then on ReceivedProcessing takes jobs from m_mainQueue one
 * at a time and dispatches them by code; hardware callbacks, timers and the web socket client,
 * which is given the same queue, mostly feed jobs in rather than acting directly. Each user view
 * update re-reads presence, derives it from reader or clock events, applies occupancy and
 * scheduled sign outs, and compares the result with the previous list. It then sends the created,
 * changed and deleted entries to all clients. CustomStop stops the worker and the pollers and
 * disposes the socket client.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Threading.Tasks;

using a;
using A;
using B;
using AlarmControl;
using App.Resources;

using IntoAccessWebSocketClientHandling.DAOs;

using Net2Base.DAO;
using Net2Base.Net2Proxy;
using Net2SrvBase;
using Net2WebAttendance.DAOs;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using log4net;

namespace App.Visitors
{
  /// <summary>
  /// The constructor stores the new object in theInstance, so GetInstance hands back whichever
  /// instance was constructed last. Most state below is written from the worker loop in
  /// ReceivedProcessing. Hardware callbacks and timer callbacks mainly pass jobs to m_mainQueue or
  /// set flags.
  /// </summary>
  internal class PresenceService : BaseLogic<AttendanceWebSettings> {
    #region Fields

    private static readonly log4net.ILog log = log4net.LogManager.GetLogger(StringTable.Resource436());

    /// <summary>
    /// placeholder id that is added to the operator id list
    /// </summary>
    internal const int NoDoorSentinel = -999;

    /// <summary>
    /// Created in StartWebSocket, which runs from InitializeServices on the worker thread, and
    /// disposed and set to null in CustomStop. SendJson sends every outgoing message through it.
    /// SendNewUpdates returns early while it is null or while its A() is false.
    /// </summary>
    private WebSocketClient<InitializationData> m_webSocketBackend;
    /// <summary>
    /// Created in StartThread before the worker thread starts. Event handlers, timer callbacks and
    /// the request handlers hand jobs to it, and ReceivedProcessing gets each job from B(). Jobs
    /// whose work touches the presence list or the alarm controllers go through it so that this
    /// work runs on the worker thread.
    /// </summary>
    private MessageQueue<IMessage> m_mainQueue;
    /// <summary>
    /// Set to true by the worker itself when its loop begins. It is cleared by the stop job, by a
    /// fourth failed update in a row, by a failed InitializeServices, and by StopServiceAndTimer.
    /// It is declared volatile so that TriggerUserViewUpdate and Reconnect, which run outside the
    /// loop, read the latest value.
    /// </summary>
    private volatile bool m_mainThreadRunning;
    /// <summary>
    /// Started in StartThread. CustomStop hands a StopMessage to m_mainQueue and joins this thread,
    /// but only while it is still alive.
    /// </summary>
    private Thread m_mainThread;

    /// <summary>
    /// Holds the timer that m_scheduler.a returns in TriggerUserViewUpdate, which is the periodic
    /// user view update. SendWebClientUpdates stops and restarts it, so an update asked for by an
    /// event pushes the next periodic one back by a full interval.
    /// </summary>
    private System.Timers.Timer m_timerForNet2RunningChecking;

    /// <summary>
    /// limit the occupation time in minutes
    /// </summary>
    private int m_logOutTimeoutGlobalAdminMinutes;

    /// <summary>
    /// failed user view updates in a row
    /// </summary>
    private int m_currentBackOfficeFailedSqlConnections;

    /// <summary>
    /// the log detail flags
    /// </summary>
    private int m_logDetails;

    /// <summary>
    /// Written by the constructor and read by GetInstance; it is null until the first construction.
    /// </summary>
    private static PresenceService theInstance;

    /// <summary>
    /// Built in CustomStart from m_net2XS, the settings and the auto clear cancel flag. Presence
    /// queries, reader and clock history, departments, access event writes and the stored postponed
    /// sign out date all go through it.
    /// </summary>
    private AttendanceService2 m_netXSXS;

    /// <summary>
    /// the current user presence infos
    /// </summary>
    private List<UserPresenceInfo> m_userPresenceInfos;

    /// <summary>
    /// the newly created entries to send to the clients
    /// </summary>
    private List<UserPresenceInfo> m_webClientUpdates;

    /// <summary>
    /// the updates to send to the clients
    /// </summary>
    private List<UserPresenceInfoJson> m_webClientUpdatesJson;

    /// <summary>
    /// the buildings
    /// </summary>
    private List<Building> m_buildings;

    /// <summary>
    /// the marker images
    /// </summary>
    private List<MarkerImageInfo> m_markersImages;

    /// <summary>
    /// the deleted ids to send to the clients
    /// </summary>
    private List<int> m_webClientDeleteIds;

    /// <summary>
    /// reader ids that lead to the outside world
    /// </summary>
    private List<int> m_readerIds;

    /// <summary>
    /// reader ids that are used as entrance
    /// </summary>
    private List<int> m_monitorControlPointIds;

    /// <summary>
    /// reader infos for entrance doors
    /// </summary>
    private List<AcuSubAddress> m_readerInfosEntranceDoors;

    /// <summary>
    /// reader infos that are excluded from the attendance
    /// </summary>
    private List<AcuSubAddress> m_readerInfosForMergedNets;

    /// <summary>
    /// the readers whose events are of interest
    /// </summary>
    private List<int> m_eventReaderIds;

    /// <summary>
    /// the operator ids
    /// </summary>
    private List<int> m_deviceIds = new List<int>();

    /// <summary>
    /// the department mapping
    /// </summary>
    private Dictionary<int, string> m_departmentMapping;

    /// <summary>
    /// mapping between Area id and display name
    /// </summary>
    private Dictionary<int, string> m_areaIdDisplayNameMapping;

    /// <summary>
    /// the device records
    /// </summary>
    private Dictionary<int, DeviceRecord> m_deviceRecords;

    /// <summary>
    /// the mapping between the marker name and the marker image index
    /// </summary>
    private Dictionary<string, int> m_buildingOrderMapping;

    /// <summary>
    /// the mapping between the building name and the output relay
    /// </summary>
    private Dictionary<string, OutputRelayController> m_toggleIoNumberMapping;

    /// <summary>
    /// the mapping between the building name and the alarm acu
    /// </summary>
    private Dictionary<string, AlarmController> m_alarmACUHandling;

    /// <summary>
    /// the mapping between the building name and the alarm poller
    /// </summary>
    private Dictionary<string, AlarmPoller> m_entranceHandling;

    /// <summary>
    /// the buildings with users in it
    /// </summary>
    private Dictionary<string, bool> m_buildingsWithPersonalAccess;

    /// <summary>
    /// the registered clients
    /// </summary>
    private Dictionary<string, WebClientUserRights> m_webClients;

    /// <summary>
    /// indicating if clock in or out mode
    /// </summary>
    private bool m_clockMode;

    /// <summary>
    /// indicating if client updates needs to be send
    /// </summary>
    private bool m_clientUpdatesNeedsToBeSent;

    /// <summary>
    /// indicating if the hardware has been changed
    /// </summary>
    private bool m_hardwareHasBeenChanged;

    /// <summary>
    /// indicating if a user view has been received
    /// </summary>
    private bool m_isUserViewReceived;

    /// <summary>
    /// indicating if it is a pro version or not
    /// </summary>
    private bool m_proVersion;

    /// <summary>
    /// indicating if it is a premium version or not
    /// </summary>
    private bool m_premiumVersion;

    /// <summary>
    /// the single click handling
    /// </summary>
    private bool m_singleClickSetting;

    /// <summary>
    /// indicating if the scheduled sign out is active
    /// </summary>
    private bool m_scheduledReportDataRequired;

    /// <summary>
    /// indicating if the visitor module is active
    /// </summary>
    private bool m_visitorSettingsVisitorModule;

    /// <summary>
    /// indicating if the department can be selected
    /// </summary>
    private bool m_canSelectDepartment;

    /// <summary>
    /// the auto clear cancel setting
    /// </summary>
    private bool m_autoClearCancel;

    /// <summary>
    /// the extra field content
    /// </summary>
    private string m_extraFieldContentMappingJsonString;

    /// <summary>
    /// the web client defaults
    /// </summary>
    private Dictionary<string, string> m_webClientDefaults;

    /// <summary>
    /// the current scheduled report date from the database
    /// </summary>
    private Nullable<DateTime> m_currentScheduledReportDate;

    /// <summary>
    /// the state of the connection retries
    /// </summary>
    private RetryState m_retryState;

    /// <summary>
    /// Created after HandleParameters because it takes m_pinLength, which HandleParameters reads.
    /// The visitor add, update, delete and detail jobs call into it.
    /// </summary>
    private VisitorService m_visitorController;

    /// <summary>
    /// Created only with a premium licence, the visitor module on and HasAcuIndex true, so it can
    /// stay null. CustomStop therefore stops it with a null-conditional call.
    /// </summary>
    private VisitorQueueWorker m_visitorQueueWorker;

    /// <summary>
    /// the extra fields
    /// </summary>
    private string m_extraFields;

    /// <summary>
    /// the reader which postpones the scheduled sign out
    /// </summary>
    private GridPoint m_scheduledReportReader;

    /// <summary>
    /// hours by which the scheduled sign out is postponed
    /// </summary>
    private int m_backOfficeMonthSetting;

    /// <summary>
    /// maximum hours the scheduled sign out may be postponed
    /// </summary>
    private int m_sqlTimeOut;

    /// <summary>
    /// the event history limit
    /// </summary>
    private int m_eventHistoryCount;

    public const int SupervisorRoleId = 8;

    public const int OperatorRoleId = 9;

    /// <summary>
    /// ClientComparison(rights, role) grants the global modify right for this role and also for
    /// role 0. Global modify implies the personal modify right, and with premium and the visitor
    /// module it also gives the visitor administer right.
    /// </summary>
    public const int GlobalModifyRoleId = 10;

    /// <summary>
    /// the name of the web client defaults json file
    /// </summary>
    private const string CONST_WEB_CLIENT_DEFAULTS_JSON = "WebClientDefaults{0}.json";

    /// <summary>
    /// Delay in milliseconds that Alarm_Acu_Toggle_Io_Update_Required passes to m_scheduler.a.
    /// After it, TriggerAlarmFlush hands a TextMessage for the building to m_mainQueue.
    /// </summary>
    public const int AlarmRetryDelayMs = 4000;

    /// <summary>
    /// the delay between retries
    /// </summary>
    private int m_retryInSecs = 1;

    /// <summary>
    /// Each outgoing message built here takes the current value and increments it. Answers sent
    /// through SendError carry the sequence number of the client's request instead.
    /// </summary>
    private int m_seq = 1;

    /// <summary>
    /// TriggerUserViewUpdate multiplies this by 1000, so the default of 30 gives 30000 ms between
    /// periodic updates. Nothing here changes it.
    /// </summary>
    private int m_updateIntervalSecs = 30;

    /// <summary>
    /// Replaced in HandleParameters by the value m_net2XS.ag() returns, before VisitorService is
    /// built with it. It is also sent to clients as pinLength.
    /// </summary>
    private int m_pinLength = 4;

    /// <summary>
    /// the lock for the operator ids
    /// </summary>
    private object m_netXSLock = new object();

    /// <summary>
    /// the date of the scheduled sign out
    /// </summary>
    private DateTime m_scheduledReportDate = DateTime.MaxValue;

    /// <summary>
    /// the date on which the scheduled sign out was postponed last
    /// </summary>
    private DateTime m_lastValueScheduledReportDateWasSetTo = DateTime.MinValue;

    /// <summary>
    /// can change owns state role id
    /// </summary>
    private int m_changeOwnStateRoleId = 45;

    #endregion Fields

    #region Constructors

    /// <summary>
    /// default constructor
    /// </summary>
    public PresenceService()
    {
      // Only the dictionaries that SetBuildingSettings adds to, HandleParameters clears and client
      // registration uses are created here. The presence lists, mappings and m_buildings stay null
      // until CustomStart or the first user view update sets them.
      theInstance = this;
      m_buildingsWithPersonalAccess = new Dictionary<string, bool>();
      m_webClients = new Dictionary<string, WebClientUserRights>();
      m_toggleIoNumberMapping = new Dictionary<string, OutputRelayController>();
      m_alarmACUHandling = new Dictionary<string, AlarmController>();
      m_entranceHandling = new Dictionary<string, AlarmPoller>();
    }

    /// <summary>
    /// get the running instance
    /// </summary>
    /// <returns></returns>
    public static PresenceService GetInstance()
    {
      // Returns null before any instance has been constructed.
      return theInstance;
    }
    #endregion Constructors

    #region Method

    /// <summary>
    /// set the working directory to the executing directory
    /// </summary>
    private void SetWorkingDirectory()
    {
      // After this call, relative paths resolve against the folder that holds the executing
      // assembly instead of the folder the process started in. DetermineCompanySettings runs
      // earlier but uses AppDomain.BaseDirectory directly, so it does not depend on this call.
      var fullPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
      Directory.SetCurrentDirectory(fullPath);
      log.DebugFormat(StringTable.Resource156(), fullPath);
    }

    /// <summary>
    /// check if the configuration prevents the start
    /// </summary>
    /// <returns></returns>
    private bool CheckProVersionAndWebClientRequest()
    {
      // Despite its name, this only looks at the auto clear settings. With GetEnableAutoClear on,
      // it never blocks the start. With it off, any configured auto clear reader makes it return
      // true. For example, auto clear off with two readers listed gives true, and CustomStart then
      // reports the problem and throws.
      if (m_settings.GetEnableAutoClear())
      {
        return false;
      }

      var notInitialized = m_settings.GetAutoClearReaders().Count > 0;
      if (notInitialized)
      {
        log.Warn(StringTable.Resource157());
      }

      return notInitialized;
    }

    /// <summary>
    /// custom start
    /// </summary>
    /// <returns></returns>
    protected override void CustomStart()
    {
      log.Info(StringTable.Resource158());

      try
      {
        // The start is refused when m_settings.r() is false or the auto clear check objects. The
        // exception thrown here is caught below, reported a second time and rethrown.
        if (!m_settings.r() || CheckProVersionAndWebClientRequest())
        {
          ErrorReporter.A(StringTable.Resource159());
          throw new Exception(StringTable.Resource160());
        }

        // check the license
        m_proVersion = m_licenceType == LicenceType.Pro || m_licenceType == LicenceType.Premium;
        // Premium also counts as pro, so every premium path also gets the pro features. Both flags
        // rely on m_licenceType, which TestLicence sets.
        m_premiumVersion = m_licenceType == LicenceType.Premium;
        // The auto clear cancel setting is used only with a pro or premium licence. Otherwise
        // false is passed to AttendanceService2 and logged.
        m_autoClearCancel = m_proVersion ? m_settings.GetAutoClearCancel() : false;
        m_netXSXS = new AttendanceService2(m_net2XS, m_settings, m_autoClearCancel);

        // The first handler turns reader events into jobs. The other two only set
        // m_hardwareHasBeenChanged, which the next UpdateUserView reads and then clears.
        m_net2XS.A(new AcuEventHandler(HandlePositionChangedInAcuEvents));
        m_net2XS.B(new ReaderEventHandler(OnConnectionReestablished));
        m_net2XS.B(new ReaderStatusHandler(OnAcuListChanged));

        // Taken because ClientComparison(rights, role) reloads the same operator id list under
        // this lock when a request comes from an unknown user id.
        lock (m_netXSLock)
        {
          InitializeIoNumberForSingleClickButton();
        }

        // get the devices
        m_deviceRecords = m_net2XS.aJ();

        // Must run after the licence flags are set, since it loads defaults only for pro. Must run
        // before HandleParameters, whose SetBuildingSettings logs the loaded defaults.
        DetermineCompanySettings();

        // Sets clock mode, the reader lists, the buildings, the scheduled sign out settings,
        // m_pinLength and the visitor module flag; the steps that follow depend on all of these.
        HandleParameters();

        // Built only now because m_pinLength has just been read in HandleParameters.
        m_visitorController = new VisitorService(m_netXSXS, m_settings, m_pinLength);

        // The visitor queue worker needs three things together: a premium licence, the visitor
        // module flag set by InitializeVisitorSettings, and a configured ACU index.
        if (m_premiumVersion && m_visitorSettingsVisitorModule && m_settings.HasAcuIndex())
        {
          m_visitorQueueWorker = new VisitorQueueWorker(m_netXSXS, m_settings);
        }

        // Passed to GetUserPresence on every update and so decides how the department field of
        // each entry is filled.
        m_canSelectDepartment = m_settings.GetCanSelectDepartment();

        // start the main thread
        StartThread();

        // Runs after StartThread, so m_mainQueue exists for the last job below.
        // IncreaseScheduledReportDate sets the next sign out time. A stored postponed date is kept
        // only when a postponing reader is configured and the stored date is later than the new
        // scheduled date. For example, with the next sign out at 18:00 today, a stored 20:00 is
        // kept, while a stored 18:00 or earlier is dropped. The result, which may be null, is
        // written back to the database below.
        if (m_scheduledReportDataRequired)
        {
          IncreaseScheduledReportDate();
          if (m_scheduledReportReader == null)
          {
            m_currentScheduledReportDate = default(Nullable<DateTime>);
          }
          else
          {
            m_currentScheduledReportDate = m_netXSXS.GetTimestamp();
            if (m_currentScheduledReportDate.HasValue)
            {
              if (m_scheduledReportDate >= m_currentScheduledReportDate)
              {
                log.DebugFormat(StringTable.Resource161(), m_currentScheduledReportDate);
                m_currentScheduledReportDate = default(Nullable<DateTime>);
              }
              else
              {
                log.DebugFormat(StringTable.Resource162(), m_currentScheduledReportDate,
                  CanScheduledReportDateBeApplied());
              }
            }
          }
        }
        else
        {
          m_currentScheduledReportDate = default(Nullable<DateTime>);
        }

        // set the current scheduled report date in the database
        m_netXSXS.SetTimestamp(m_currentScheduledReportDate);

        // This UnknownResult is the first job handed to the worker after it starts.
        // InitializeServices itself runs later as the job with code 1009.
        m_mainQueue.A(new UnknownResult());
      }
      catch (Exception exception)
      {
        // Any failure in the steps above is reported, logged as fatal and rethrown, so the start
        // fails.
        ErrorReporter.A(StringTable.Resource163(), StringTable.Resource164() + exception.Message);
        log.Fatal(StringTable.Resource163(), exception);
        throw exception;
      }
      log.Debug(StringTable.Resource165());
    }

    /// <summary>
    /// load the operator ids
    /// </summary>
    private void InitializeIoNumberForSingleClickButton()
    {
      // Despite its name, this reloads the list of operator user ids that decides the web client
      // rights. Every caller holds m_netXSLock.
      log.Debug(StringTable.Resource166());
      try
      {
        // GetOperatorIds supplies a fresh list, which replaces the old one only when the call
        // succeeds.
        m_deviceIds = m_netXSXS.GetOperatorIds();
        // Adds the sentinel after loading the operator ids. If loading throws, the previous list
        // is kept, which is empty before the first successful load.
        m_deviceIds.Add(NoDoorSentinel);
      }
      catch (Exception exception)
      {
        // A failed load only logs. The rights check then treats users that are missing from the
        // old list as non-operators.
        log.WarnFormat(StringTable.Resource167(), exception.Message);
      }
    }

    /// <summary>
    /// alarm poller triggered
    /// </summary>
    private void OnAlarmPollerTriggered(object source, System.EventArgs e)
    {
      // Only AlarmPoller sources are handled, and only the poller's Name is passed on.
      // ReceivedProcessing casts code 1010 jobs to MessageResult and passes their text to
      // OnBuildingTimeout as a building name.
      var poller = source as AlarmPoller;
      if (poller != null)
      {
        m_mainQueue.A(new MessageResult(poller.Name));
      }
    }

    /// <summary>
    /// sign all persons of a building out
    /// </summary>
    /// <param name="buildingName">The building</param>
    private void SignUserOutDueToTimeout(string buildingName)
    {
      // Looks at every tracked user whose door serial belongs to the named building and who is
      // currently marked present. For each one it builds a sign out request with no area and
      // applies it with the clock mode or reader mode routine. Users whose door matches no
      // building are skipped, and the name comparison is case-sensitive. One update request
      // follows the whole loop.
      foreach (UserPresenceInfo person_door_in_state in m_userPresenceInfos)
      {
        var building = DetermineBuildingBasedOnDoorId(person_door_in_state.doorAddress);
        if (building != null && building.name.Equals(buildingName))
        {
          var userPresence = new UserPresence();
          userPresence.UserId = person_door_in_state.id;
          userPresence.Area = null;
          userPresence.Present = false;
          if (person_door_in_state.present != userPresence.Present)
          {
            if (m_clockMode)
            {
              Sign_Out_User(person_door_in_state, userPresence);
            }
            else
            {
              Sign_In_Out_User(person_door_in_state, userPresence);
            }
          }
        }
      }

      SendWebClientUpdates();
    }

    /// <summary>
    /// request a user view update
    /// </summary>
    /// <param name="resetTimer">true if the timer is not restarted</param>
    private void SendWebClientUpdates(bool resetTimer = false)
    {
      // The flag merges bursts of requests. The first caller sets it and hands one DefaultResult
      // to m_mainQueue; later callers only log until UserViewUpdate clears the flag at the start
      // of its work. For example, ten reader events that arrive before the worker reaches the job
      // lead to a single update.
      if (!m_clientUpdatesNeedsToBeSent)
      {
        m_clientUpdatesNeedsToBeSent = true;
        // TriggerUserViewUpdate passes true because it creates a fresh timer straight afterwards.
        // Every other caller stops and restarts the current timer, so the next periodic update is
        // counted from now.
        if (!resetTimer)
        {
          log.Debug(StringTable.Resource168());
          m_timerForNet2RunningChecking.Stop();
          m_timerForNet2RunningChecking.Start();
        }

        m_mainQueue.A(new DefaultResult());
        return;
      }

      log.Info(StringTable.Resource169());
    }

    /// <summary>
    /// Set the building settings
    /// </summary>
    private void SetBuildingSettings()
    {
      // get the buildings
      m_buildings = DetermineBuildingList();
      // DetermineBuildingList gives one building holding every device unless more than one
      // building name is configured. The count only chooses the log text here, but later it
      // switches between single building and multi building behaviour throughout the class.
      if (m_buildings.Count > 1)
      {
        log.Info(StringTable.Resource170());
      }
      else
      {
        log.Info(StringTable.Resource171());
      }

      // The occupancy limit in minutes. Zero or less turns off both
      // SignUserOutDueToOccupationTimeout and CheckEntranceReaderEvents. Without a pro licence
      // this method does not run, so the limit stays 0.
      m_logOutTimeoutGlobalAdminMinutes = m_settings.GetConfiguredCount();
      if (m_logOutTimeoutGlobalAdminMinutes > 0)
      {
        log.InfoFormat(StringTable.Resource172(), m_logOutTimeoutGlobalAdminMinutes);
      }
      else
      {
        log.Info(StringTable.Resource173());
      }

      // Read from GetPresenceTimeLimit, yet it is used as a role id. Clients whose operator role
      // equals it get the personal modify right, and it is sent to clients as changeOwnStateRole.
      m_changeOwnStateRoleId = m_settings.GetPresenceTimeLimit();
      log.InfoFormat(StringTable.Resource174(), m_changeOwnStateRoleId);

      // log buildings and their doors
      foreach (var building in m_buildings)
      {
        log.InfoFormat(StringTable.Resource175(), building.name);
        foreach (var door in building.doors)
        {
          log.InfoFormat(StringTable.Resource176(), door.name, door.address);
        }

        // handle output relays
        var readerConfig = m_settings.ReadReaderConfig(building.name);
        // Each building with a valid reader config gets its own OutputRelayController, keyed by
        // building name. Dictionary.Add throws if two buildings share a name.
        if (readerConfig.IsValid)
        {
          log.InfoFormat(StringTable.Resource177(), readerConfig.Label, readerConfig.Count, building.name);
          var outputRelay = new OutputRelayController(m_net2XS, readerConfig);
          m_toggleIoNumberMapping.Add(building.name, outputRelay);
        }
        else
        {
          log.InfoFormat(StringTable.Resource178(), building.name);
        }

        var entranceConfig = m_settings.ReadEntranceConfig(building.name);
        // Each building with a valid entrance config gets an AlarmPoller. Its Triggered event
        // becomes a building timeout job. InitializeServices starts the pollers and CustomStop
        // stops them.
        if (entranceConfig.IsValid)
        {
          log.InfoFormat(StringTable.Resource179(), entranceConfig.Label, entranceConfig.Count, building.name);
          var alarmPoller = new AlarmPoller(m_netXSXS, entranceConfig);
          alarmPoller.Triggered += new System.EventHandler(OnAlarmPollerTriggered);
          m_entranceHandling.Add(building.name, alarmPoller);
        }
        else
        {
          log.InfoFormat(StringTable.Resource180(), building.name);
        }

        if (m_premiumVersion)
        {
          var alarmAcu = m_settings.ReadAlarmAcu(building.name);
          // An ACUSerial above zero marks an alarm ACU as configured; alarm controllers exist only
          // with a premium licence. GetEventReaderIds later adds each such serial to the monitored
          // devices.
          if (alarmAcu.ACUSerial > 0)
          {
            log.InfoFormat(StringTable.Resource181(), new object[] {
              alarmAcu.ACUSerial, alarmAcu.ToggleIOMACAddress, alarmAcu.ToggleIONumber, building.name,
              alarmAcu.AlarmOnDelay, alarmAcu.AlarmTimeOut
            });
            var alarmController = new AlarmController(m_netXSXS, alarmAcu, building.doors);
            // The controller's three events are wired to handlers below. Armed leads to a delayed
            // timed output job, EventHandled writes an access event for the clock event and resets
            // the reader, and EventsFlushed leads to a delayed flush job.
            alarmController.Armed += new System.EventHandler(Alarm_Acu_Toggle_Io_Query_Required);
            alarmController.EventHandled += new System.EventHandler(I_out_timer_Tick);
            alarmController.EventsFlushed += new System.EventHandler(Alarm_Acu_Toggle_Io_Update_Required);
            m_alarmACUHandling.Add(building.name, alarmController);
          }
          else
          {
            log.InfoFormat(StringTable.Resource182(), building.name);
          }
        }

        // This check sits inside the building loop, so the loaded web client defaults are logged
        // once per building, sorted by identifier.
        if (m_webClientDefaults != null && m_webClientDefaults.Count > 0)
        {
          log.Info(StringTable.Resource183());
          var keys = m_webClientDefaults.Keys.ToList();
          keys.Sort();
          foreach (var id in keys)
          {
            log.InfoFormat(StringTable.Resource184(),
              (string.IsNullOrEmpty(id) ? StringTable.Resource185() : id), m_webClientDefaults[id]);
          }
        }
        else
        {
          log.Info(StringTable.Resource186());
        }
      }

      // Holds the logo image setting when markers are enabled. PrepareMarkerImages builds marker
      // entries only when this value is not null or whitespace.
      m_extraFieldContentMappingJsonString =
        m_settings.GetEnableMarker() ? m_settings.GetLogoImage() : StringTable.Resource10();
      // The scheduled sign out switch is read from GetEnableVisitor, and the single click switch
      // from GetUseSsl. The rest of the class uses them under the meanings their field names give.
      m_scheduledReportDataRequired = m_settings.GetEnableVisitor();
      m_singleClickSetting = m_settings.GetUseSsl();
      if (m_singleClickSetting)
      {
        log.Info(StringTable.Resource187());
      }

      // m_extraFields is set only when an overtime reader name is configured. It is passed to
      // GetUserPresence and sent to clients as extraField.
      if (String.IsNullOrWhiteSpace(m_settings.GetOvertimeReaderName()))
      {
        log.Info(StringTable.Resource188());
      }
      else
      {
        m_extraFields = m_settings.GetOvertimeReaderName();
        log.InfoFormat(StringTable.Resource189(), m_extraFields);
      }

      // handle markers
      PrepareMarkerImages();

      if (m_markersImages != null)
      {
        log.InfoFormat(StringTable.Resource190(),
          (StringTable.Resource10().Equals(m_extraFieldContentMappingJsonString)
            ? StringTable.Resource191()
            : m_extraFieldContentMappingJsonString));
      }

      // handle scheduled sign out
      if (m_scheduledReportDataRequired)
      {
        log.InfoFormat(StringTable.Resource192(), m_settings.GetAutoClearTime());

        // The postponing reader is matched by serial (PointX) and sub address (PointY) in
        // HandlePositionChangedInAcuEvents. m_backOfficeMonthSetting is the number of hours added
        // per postponement, and m_sqlTimeOut is the maximum postponement in hours. The early
        // returns mean the last log line appears only when the scheduled sign out is off.
        m_scheduledReportReader = m_settings.GetDefaultCard();
        if (m_scheduledReportReader != null)
        {
          m_backOfficeMonthSetting = m_settings.GetPollInterval();
          m_sqlTimeOut = m_settings.GetRetryCount();
          log.InfoFormat(StringTable.Resource193(),
            new object[] {m_scheduledReportReader.PointX, m_scheduledReportReader.PointY, m_backOfficeMonthSetting, m_sqlTimeOut});
          return;
        }

        log.Info(StringTable.Resource194());
        return;
      }

      log.Info(StringTable.Resource195());
    }

    /// <summary>
    /// initialize visitor settings
    /// </summary>
    private void InitializeVisitorSettings()
    {
      // Runs only with a premium licence. Only m_visitorSettingsVisitorModule is stored here;
      // everything else in this method is logging.
      m_visitorSettingsVisitorModule = m_settings.GetClientReportEnabled();
      // handle visitor settings
      if (m_visitorSettingsVisitorModule)
      {
        log.Info(StringTable.Resource196());
        log.Info(StringTable.Resource197());

        if (m_settings.GetVisitorDiyMode())
        {
          log.Info(StringTable.Resource198());
          log.Info(StringTable.Resource199());
          // Disabled visitor fields are joined into one line, and a fixed text replaces the list
          // when it comes out blank.
          var divisions = string.Join(StringTable.Resource200(), m_settings.GetDisabledVisitorFields());
          if (string.IsNullOrWhiteSpace(divisions))
          {
            divisions = StringTable.Resource201();
          }

          log.Info(StringTable.Resource202() + divisions + StringTable.Resource203());
        }
        else
        {
          log.Info(StringTable.Resource204());
          log.Info(StringTable.Resource205() +
                   (m_settings.GetSearchMandatoryVisitors()
                     ? StringTable.Resource207()
                     : StringTable.Resource206()) + StringTable.Resource203());
          log.Info(StringTable.Resource208() + String.Format(StringTable.Resource209(), m_settings.GetMaxDaysAheadVisitor()));
        }

        log.Info(StringTable.Resource210() + m_settings.GetVisitorTagField() + StringTable.Resource203());
        log.Info(StringTable.Resource211() + m_settings.GetVisitorTagValue() + StringTable.Resource203());
        log.Info(StringTable.Resource212() +
                 (m_settings.GetHasDepartmentName()
                   ? StringTable.Resource207()
                   : StringTable.Resource206()) + StringTable.Resource203());
        log.Info(StringTable.Resource213() + m_settings.GetVisitorDepartmentName() + StringTable.Resource203());
        log.Info(StringTable.Resource214() + m_settings.GetVisitorAccessLevelName() + StringTable.Resource203());
        log.Info(String.Format(StringTable.Resource215(), m_settings.HasAcuIndex()));
        if (m_settings.HasAcuIndex())
        {
          log.Info(String.Format(StringTable.Resource216(), m_settings.GetVisitorKeepAliveDays()));
        }

        log.Info(StringTable.Resource217());
        return;
      }

      log.Info(StringTable.Resource218());
    }

    /// <summary>
    /// determine the reader infos of the entrance and outside world readers
    /// </summary>
    private void InitializeReaderInfo()
    {
      // Builds the reader list that CheckEntranceReaderEvents passes to GetLastReaderInfo. It
      // takes the entrance readers first and then the outside world readers. Each reader id maps
      // to the first device whose To or From reader matches: the To side gives sub address 1 and
      // the From side gives 2. FirstOrDefault on a dictionary yields a pair with a null Value when
      // nothing matches, which is why Value is tested, and ids with no device are skipped without
      // a log entry.
      m_readerInfosEntranceDoors = new List<AcuSubAddress>();
      foreach (var readerId in m_monitorControlPointIds)
      {
        var switchedBuilding = m_deviceRecords.FirstOrDefault(
          item => item.Value.FromReaderId == readerId || item.Value.ToReaderId == readerId);
        if (switchedBuilding.Value != null)
        {
          if (switchedBuilding.Value.ToReaderId == readerId)
          {
            m_readerInfosEntranceDoors.Add(new AcuSubAddress(switchedBuilding.Value.SerialNumber, 1));
          }
          else
          {
            m_readerInfosEntranceDoors.Add(new AcuSubAddress(switchedBuilding.Value.SerialNumber, 2));
          }
        }
      }

      foreach (var readerId in m_readerIds)
      {
        var switchedBuilding = m_deviceRecords.FirstOrDefault(
          item => item.Value.FromReaderId == readerId || item.Value.ToReaderId == readerId);
        if (switchedBuilding.Value != null)
        {
          if (switchedBuilding.Value.ToReaderId == readerId)
          {
            m_readerInfosEntranceDoors.Add(new AcuSubAddress(switchedBuilding.Value.SerialNumber, 1));
          }
          else
          {
            m_readerInfosEntranceDoors.Add(new AcuSubAddress(switchedBuilding.Value.SerialNumber, 2));
          }
        }
      }
    }

    /// <summary>
    /// handle parameters
    /// </summary>
    private void HandleParameters()
    {
      // Apart from the steps commented below, this method mostly logs the effective settings.
      log.InfoFormat(StringTable.Resource219());
      log.InfoFormat(StringTable.Resource220(), LicenceChecker<AttendanceWebSettings>.A(m_licenceType));
      log.InfoFormat(StringTable.Resource221(), m_settings.GetMarkerField());
      log.InfoFormat(StringTable.Resource222(), m_settings.GetServerPort());
      log.InfoFormat(StringTable.Resource223(), m_settings.GetAppName());
      log.InfoFormat(StringTable.Resource224(), m_autoClearCancel);

      SetWorkingDirectory();

      // Read here, before the VisitorService in CustomStart is built with it.
      m_pinLength = m_net2XS.ag();
      log.InfoFormat(StringTable.Resource225(), m_pinLength);

      // Clock mode is requested through GetEnableAutoClear and dropped with a warning when
      // m_net2XS.aK() returns false.
      m_clockMode = m_settings.GetEnableAutoClear();
      if (m_clockMode && !m_net2XS.aK())
      {
        log.Warn(StringTable.Resource226());
        m_clockMode = false;
      }

      // The history depth passed to the reader and clock history queries on every update.
      m_eventHistoryCount = m_settings.GetFieldDisplayCount();
      log.Debug(String.Format(StringTable.Resource227(), m_eventHistoryCount));
      List<int> allowedReaders = null;
      // In clock mode all reader lists are empty, so no direction is excluded and none is marked
      // as entrance or outside. Otherwise the entrance reader setting fills m_readerIds, whose
      // directions are marked as leading outside. The ignored reader setting fills
      // m_monitorControlPointIds, whose directions are marked as entrance. The overtime readers
      // form the excluded list.
      if (m_clockMode)
      {
        m_monitorControlPointIds = new List<int>();
        m_readerIds = new List<int>();
        allowedReaders = new List<int>();
        m_readerInfosForMergedNets = new List<AcuSubAddress>();
      }
      else
      {
        m_readerIds = m_settings.GetEntranceReaders();
        m_monitorControlPointIds = m_settings.GetIgnoredReaders();
        allowedReaders = m_settings.GetOvertimeReaders();
        m_readerInfosForMergedNets = GetReaderInfo(allowedReaders);
      }

      // handle buildings
      if (m_proVersion)
      {
        // Only pro licences get configured buildings, relays, alarm pollers, markers and the
        // scheduled sign out.
        SetBuildingSettings();
      }
      else
      {
        // Without a pro licence everything is reset to a single building holding every device, and
        // the building-level features are switched off. The dictionaries are cleared rather than
        // replaced because other code keeps using the same objects.
        m_buildings = GetFullBuildingList();
        m_singleClickSetting = false;
        m_scheduledReportDataRequired = false;
        m_markersImages = null;
        m_extraFieldContentMappingJsonString = StringTable.Resource10();
        m_buildingOrderMapping = null;
        m_alarmACUHandling.Clear();
        m_toggleIoNumberMapping.Clear();
        m_extraFields = null;
      }

      // handle visitor settings
      if (m_premiumVersion)
      {
        // Without a premium licence m_visitorSettingsVisitorModule stays false, so visitor rights
        // and visitor settings are never given to clients.
        InitializeVisitorSettings();
      }

      // the reader infos
      if (m_clockMode)
      {
        log.Info(StringTable.Resource228());
      }
      else
      {
        log.Info(StringTable.Resource229());

        log.Info(StringTable.Resource230());
        // GetReaderName throws for a reader id that has no device, so one unknown configured
        // reader ends HandleParameters and with it the start.
        foreach (var readerId in m_readerIds)
        {
          log.Info(string.Format(StringTable.Resource231(), readerId, GetReaderName(readerId)));
        }

        log.Info(StringTable.Resource232());
        foreach (var readerId in m_monitorControlPointIds)
        {
          log.Info(string.Format(StringTable.Resource231(), readerId, GetReaderName(readerId)));
        }

        // Must run after the reader lists are set above. FixReaderInfo then appends the lock and
        // machine controller directions to the excluded list.
        InitializeReaderInfo();

        if (allowedReaders.Count > 0)
        {
          log.Info(string.Format(StringTable.Resource233(), allowedReaders.Count));
          foreach (var readerId in allowedReaders)
          {
            log.Info(string.Format(StringTable.Resource234(), readerId, GetReaderName(readerId)));
          }
        }
        FixReaderInfo();
      }

      // Bit 0 of this value turns on extra debug output in the main loop, client registration,
      // client quit and the update sends.
      m_logDetails = ((SettingsBase)m_settings).C();
      log.Debug(String.Format(StringTable.Resource235(), m_logDetails));
      log.InfoFormat(StringTable.Resource236());
    }

    /// <summary>
    /// exclude the lock controller and controlling mode readers
    /// </summary>
    private void FixReaderInfo()
    {
      // Adds to the excluded list every direction whose area controller is a lock controller or a
      // TCP/IP machine controller: the To side as sub address 1 and the From side as 2. A device
      // can add both. Reader mode presence then ignores events from those directions. An entry
      // that is already listed as an overtime reader can be added a second time; the lookups only
      // test whether a match exists.
      foreach (var serialDevicePair in m_deviceRecords)
      {
        if (serialDevicePair.Value.ToAreaControllerType == DeviceRecord.ControllerType.LockController ||
            serialDevicePair.Value.ToAreaControllerType ==
            DeviceRecord.ControllerType.TcpipMachineController)
        {
          m_readerInfosForMergedNets.Add(new AcuSubAddress(serialDevicePair.Value.SerialNumber, 1));
          log.Debug(StringTable.Resource237() + serialDevicePair.Value.ToString() + StringTable.Resource238());
        }

        if (serialDevicePair.Value.FromAreaControllerType ==
            DeviceRecord.ControllerType.LockController ||
            serialDevicePair.Value.FromAreaControllerType ==
            DeviceRecord.ControllerType.TcpipMachineController)
        {
          m_readerInfosForMergedNets.Add(new AcuSubAddress(serialDevicePair.Value.SerialNumber, 2));
          log.Debug(StringTable.Resource237() + serialDevicePair.Value.ToString() + StringTable.Resource239());
        }
      }
    }

    /// <summary>
    /// get the reader infos of the given reader ids
    /// </summary>
    /// <param name="allowedReaders">the reader ids</param>
    /// <returns>the serial and sub address of each known reader</returns>
    private List<AcuSubAddress> GetReaderInfo(List<int> allowedReaders)
    {
      // Maps each reader id to its device serial and side, To as 1 and From as 2, using the first
      // device that matches. Unknown ids are dropped, and an id listed twice gives two entries.
      var readerInfoList = new List<AcuSubAddress>();
      foreach (var readerId in allowedReaders)
      {
        var switchedBuilding = m_deviceRecords.FirstOrDefault(
          item => item.Value.FromReaderId == readerId || item.Value.ToReaderId == readerId);
        if (switchedBuilding.Value != null)
        {
          if (switchedBuilding.Value.ToReaderId == readerId)
          {
            readerInfoList.Add(new AcuSubAddress(switchedBuilding.Value.SerialNumber, 1));
          }
          else
          {
            readerInfoList.Add(new AcuSubAddress(switchedBuilding.Value.SerialNumber, 2));
          }
        }
      }

      return readerInfoList;
    }

    /// <summary>
    /// get the name of the reader
    /// </summary>
    /// <param name="readerId">the reader id</param>
    /// <returns></returns>
    private string GetReaderName(int readerId)
    {
      // Formats the matching side's reader name with the device serial, checking the To side
      // first. It throws when no device uses the reader.
      var switchedBuilding = m_deviceRecords.FirstOrDefault(
        item => item.Value.FromReaderId == readerId || item.Value.ToReaderId == readerId);
      if (switchedBuilding.Value != null)
      {
        if (switchedBuilding.Value.ToReaderId == readerId)
        {
          return string.Format(StringTable.Resource240(), switchedBuilding.Value.ToReaderName,
            switchedBuilding.Value.SerialNumber);
        }

        return string.Format(StringTable.Resource240(), switchedBuilding.Value.FromReaderName,
          switchedBuilding.Value.SerialNumber);
      }

      throw new Exception(string.Format(StringTable.Resource241(), readerId));
    }

    /// <summary>
    /// Test Licence
    /// </summary>
    protected override void TestLicence()
    {
      // An internal licence type skips the check and leaves m_licenceType as it is. Otherwise the
      // checker's results are stored, and an expired or invalid licence stops the start with a
      // LicenceException.
      if (((SettingsBase)m_settings).f() == LicenceType.Internal)
      {
        log.Info(StringTable.Resource242());
        return;
      }

      var licenceChecking = new LicenceChecker<AttendanceWebSettings>(m_settings);
      m_licenceType = licenceChecking.B();
      m_isTrialVersion = licenceChecking.A();
      if (m_licenceType == LicenceType.Expired || m_licenceType == LicenceType.Invalid)
      {
        throw new LicenceException(StringTable.Resource243(), true);
      }
    }

    /// <summary>
    /// initialize again after change
    /// </summary>
    private void OnAcuListChanged()
    {
      // Only sets the flag. The next UpdateUserView then waits for the monitored devices before
      // presence is read again.
      log.Info(StringTable.Resource244());
      m_hardwareHasBeenChanged = true;
    }

    /// <summary>
    /// connection re-established
    /// </summary>
    private void OnConnectionReestablished()
    {
      // Same effect as OnAcuListChanged: the next update waits for the devices to be ready first.
      log.Warn(StringTable.Resource245());
      m_hardwareHasBeenChanged = true;
    }

    /// <summary>
    /// check if the serial belongs to an alarm acu
    /// </summary>
    /// <param name="serial">the acu serial</param>
    private bool IsExpectedBuilding(int serial)
    {
      // A linear search over the alarm controllers by their ACU serial; it is false when no alarm
      // ACU is configured.
      foreach (var building in m_alarmACUHandling)
      {
        if (serial == building.Value.AcuSerial)
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// get the building of an alarm acu
    /// </summary>
    /// <param name="serial">the acu serial</param>
    /// <returns>null no building contains this acu, a building name</returns>
    private string GetBuilding(int serial)
    {
      // Returns the building key of the first alarm controller with this serial, or null.
      foreach (var building in m_alarmACUHandling)
      {
        if (building.Value.AcuSerial == serial)
        {
          return building.Key;
        }
      }

      return null;
    }

    /// <summary>
    /// determine the building name based on the door id
    /// </summary>
    /// <param name="doorId">the door id</param>
    private string DetermineBuildingNameBasedOnDoorId(int doorId)
    {
      // Door addresses hold device serials, so a serial maps to a building name. When a serial is
      // listed in several buildings, the first building in m_buildings wins.
      foreach (var building in m_buildings)
      {
        foreach (var door in building.doors)
        {
          if (door.address == doorId)
          {
            return building.name;
          }
        }
      }

      return null;
    }

    /// <summary>
    /// is the reader excluded from the attendance
    /// </summary>
    /// <param name="serial">Door serial</param>
    /// <param name="subAddress">Door subAddress</param>
    private bool IsExcludedReader(int serial, int subAddress)
    {
      // Matches both the serial and the sub address, so excluding the To side of a device (1)
      // leaves its From side (2) counted.
      return m_readerInfosForMergedNets.Count > 0 &&
             m_readerInfosForMergedNets.FirstOrDefault(item =>
               item.Serial == serial && item.SubAddress == subAddress) != null;
    }

    /// <summary>
    /// handle acu events
    /// </summary>
    /// <param name="eventTime">the time of the event</param>
    /// <param name="eventId">the event id</param>
    /// <param name="eventType">the event type</param>
    /// <param name="eventSubType">the event sub type</param>
    /// <param name="serial">Associated serial</param>
    /// <param name="subAddress">Associated subAddress</param>
    /// <param name="userId">the user id</param>
    /// <param name="flags">the event flags</param>
    private void HandlePositionChangedInAcuEvents(
      DateTime eventTime, int eventId, short eventType, short eventSubType,
      int serial, short subAddress, int userId, int flags)
    {
      log.DebugFormat(StringTable.Resource246(), new object[] {eventId, eventType, eventSubType, serial, subAddress, userId, flags});
      // Excluded directions are dropped before any other check, alarm events from such a direction
      // included.
      if (IsExcludedReader(serial, subAddress))
      {
        return;
      }

      // Event type 75 with sub type 80 or 81 from an alarm ACU serial becomes an AccessFlagResult
      // for that building: true for 80 and false for 81. ReceivedProcessing passes it to
      // SetAlarmActive. The same event from any other serial falls through to the user checks
      // below.
      if (eventType == 75)
      {
        if (eventSubType == 80 || eventSubType == 81)
        {
          if (IsExpectedBuilding(serial))
          {
            var building = GetBuilding(serial);
            m_mainQueue.A(new AccessFlagResult(eventSubType == 80, building));
            return;
          }
        }
      }

      // Events without a user id (0 or less) never change presence.
      if (userId > 0)
      {
        var building1 = DetermineBuildingNameBasedOnDoorId(serial);
        // Event type 16 with sub type 82 at a door that belongs to a building becomes a
        // ClockEventMessage for HandleClockEvent. No presence update is requested for it.
        if (eventType == 16 && eventSubType == 82 && building1 != null)
        {
          m_mainQueue.A(new ClockEventMessage(eventTime, serial, subAddress, userId, flags, building1));
          return;
        }

        // Clock mode reacts only to event type 70, which is also the type InitializeMonitoring
        // passes to m_net2XS.A. Reader mode reacts to a fixed list of types.
        bool relevantEvent;
        if (m_clockMode)
        {
          relevantEvent = eventType == 70;
        }
        else
        {
          relevantEvent = eventType == 15 || eventType == 20 || eventType == 21 || eventType == 22 ||
                          eventType == 26 || eventType == 27 || eventType == 30 || eventType == 110;
        }

        if (relevantEvent)
        {
          // A relevant event at the postponing reader, when the scheduled sign out is on, also
          // hands a ThreeValueResult with serial, sub address and user id to m_mainQueue for
          // VisitorModeChanged. The update request below is made in either case.
          if (m_scheduledReportDataRequired && m_scheduledReportReader != null &&
              m_scheduledReportReader.PointX == serial && m_scheduledReportReader.PointY == subAddress)
          {
            m_mainQueue.A(new ThreeValueResult(serial, subAddress, userId));
          }

          SendWebClientUpdates();
        }
      }
    }

    /// <summary>
    /// start the monitoring and the web socket
    /// </summary>
    private void InitializeServices()
    {
      // Runs on the worker as job 1009. The monitoring must come first, because it marks the
      // device directions and builds m_eventReaderIds before the pollers and the web socket client
      // start. The direct call to TriggerUserViewUpdate asks for the first update and creates the
      // periodic timer.
      try
      {
        log.Debug(StringTable.Resource247());
        InitializeMonitoring();
        foreach (var poller in m_entranceHandling)
        {
          poller.Value.Start();
        }

        StartWebSocket();
        TriggerUserViewUpdate(null);
        log.Debug(StringTable.Resource248());
      }
      catch (Exception exception)
      {
        ErrorReporter.A(StringTable.Resource249(), StringTable.Resource164() + exception.Message);
        log.Fatal(StringTable.Resource250(), exception);
        // Clearing the flag ends the worker loop after this job, and the finally block in
        // ReceivedProcessing then stops the service.
        m_mainThreadRunning = false;
      }
    }

    /// <summary>
    /// enqueue the flush of the alarm events of a building
    /// </summary>
    private void TriggerAlarmFlush(object state)
    {
      // The state is the building name given by Alarm_Acu_Toggle_Io_Update_Required. The
      // TextMessage reaches FlushAlarmEvents on the worker.
      var building = state as string;
      m_mainQueue.A(new TextMessage(building));
    }

    /// <summary>
    /// trigger the periodic user view update
    /// </summary>
    private void TriggerUserViewUpdate(object state)
    {
      // Each run asks for an update without restarting the old timer. It then passes itself, 30000
      // ms by default, to m_scheduler.a and keeps the returned timer. Once m_mainThreadRunning is
      // false, no new timer is requested and the chain ends.
      if (m_mainThreadRunning)
      {
        SendWebClientUpdates(true);
        m_timerForNet2RunningChecking = m_scheduler.a((double)(m_updateIntervalSecs * 1000),
          new Scheduler.ScheduleCallback(TriggerUserViewUpdate), null);
      }
    }

    /// <summary>
    /// custom stop
    /// </summary>
    protected override void CustomStop()
    {
      // The worker is stopped before the pollers and the socket client, so no job can use a
      // disposed client. Any exception is only logged, so the stop always reaches its last log
      // line.
      log.Debug(StringTable.Resource251());
      try
      {
        m_visitorQueueWorker?.Stop();
        // Join waits only for a thread that is still alive. A loop that has already ended, for
        // example after repeated failures, is not waited for.
        if (m_mainThread != null && m_mainThread.IsAlive)
        {
          m_mainQueue.A(new StopMessage());
          log.Debug(StringTable.Resource252());
          m_mainThread.Join();
        }

        log.Debug(StringTable.Resource253());
        foreach (var poller in m_entranceHandling)
        {
          poller.Value?.Stop();
        }

        if (m_webSocketBackend != null)
        {
          ((IWebSocketClient)m_webSocketBackend).Dispose();
          m_webSocketBackend = null;
        }
      }
      catch (Exception exception)
      {
        log.Error(StringTable.Resource254() + exception.Message);
      }

      log.Debug(StringTable.Resource255());
    }

    /// <summary>
    /// start the main thread
    /// </summary>
    private void StartThread()
    {
      // The queue is created before the thread starts, so the loop always has a queue to read.
      // Calling this again would replace both.
      m_mainQueue = new MessageQueue<IMessage>();
      m_mainThread = new Thread(new ThreadStart(ReceivedProcessing));
      m_mainThread.Start();
    }

    /// <summary>
    /// start the web socket client
    /// </summary>
    private void StartWebSocket()
    {
      // The client gets the settings, the same m_mainQueue and the pro flag. GetInitializationData
      // is handed to it before its a() call.
      m_webSocketBackend = new WebSocketClient<InitializationData>((ISettingsProvider)m_settings, m_mainQueue, m_proVersion);
      m_webSocketBackend.A(new InitializationDelegate<InitializationData>(GetInitializationData));
      ((IWebSocketClient)m_webSocketBackend).a();
    }

    /// <summary>
    /// the initialization data of the web socket
    /// </summary>
    private InitializationData GetInitializationData()
    {
      // A fresh object is built on each call from what m_net2XS.b() and m_net2XS.c() return at
      // that moment.
      return new InitializationData
      {
        net2Version = new Net2Version(m_net2XS.b()),
        net2Language = m_net2XS.c()
      };
    }

    /// <summary>
    /// determine the buildings
    /// </summary>
    private List<Building> DetermineBuildingList()
    {
      // With no names, or only one, a single building holds every device. Otherwise each named
      // building gets the devices listed for it, and every other relevant device goes to the first
      // building. For example, with names A and B, A listing serials 10 and 11, B listing 12, and
      // a relevant device 13, building A ends up with 10, 11 and 13.
      var buildingNames = m_settings.GetMarkerImages();
      if (buildingNames == null || buildingNames.Count <= 1)
      {
        return GetFullBuildingList();
      }

      var buildings = new List<Building>();
      var assignedDoors = AddConfiguredBuildings(buildings, buildingNames);
      AddUnassignedDoors(assignedDoors, buildings);
      return buildings;
    }

    /// <summary>
    /// is the device relevant in clock mode
    /// </summary>
    private bool IsClockModeDevice(DeviceRecord deviceRecord)
    {
      // In clock mode a device counts when either side has a lock controller or a TCP/IP machine
      // controller. Devices that do not count are logged.
      var isClockModeDevice =
        deviceRecord.ToAreaControllerType == DeviceRecord.ControllerType.LockController ||
        deviceRecord.ToAreaControllerType == DeviceRecord.ControllerType.TcpipMachineController ||
        deviceRecord.FromAreaControllerType == DeviceRecord.ControllerType.TcpipMachineController ||
        deviceRecord.FromAreaControllerType == DeviceRecord.ControllerType.LockController;
      if (!isClockModeDevice)
      {
        log.Debug(StringTable.Resource256() + deviceRecord.ToString() + StringTable.Resource257());
      }

      return isClockModeDevice;
    }

    /// <summary>
    /// can the device give access in a direction that is not excluded
    /// </summary>
    public bool CanAccessDevice(DeviceRecord deviceRecord)
    {
      // A device counts when its To side gives access and sub address 1 is not excluded, or its
      // From side gives access and sub address 2 is not excluded. For example, To gives access but
      // 1 is excluded and From gives no access, so the device is rejected. The log reason then
      // names which sides are excluded.
      AcuSubAddress entryReader = null;
      AcuSubAddress exitReader = null;
      entryReader = m_readerInfosForMergedNets.FirstOrDefault(item =>
        item.Serial == deviceRecord.SerialNumber && item.SubAddress == 1);
      exitReader = m_readerInfosForMergedNets.FirstOrDefault(item =>
        item.Serial == deviceRecord.SerialNumber && item.SubAddress == 2);
      var canAccess = entryReader == null && deviceRecord.ToDirectionGivesAccess ||
                      exitReader == null && deviceRecord.FromDirectionGivesAccess;
      if (!canAccess)
      {
        var reason = StringTable.Resource258();
        if (entryReader != null)
        {
          if (exitReader != null)
          {
            reason = StringTable.Resource259();
          }
          else
          {
            reason = StringTable.Resource260();
          }
        }
        else if (exitReader != null)
        {
          reason = StringTable.Resource261();
        }

        log.Debug(StringTable.Resource256() + deviceRecord.ToString() + StringTable.Resource262() + reason);
      }

      return canAccess;
    }

    /// <summary>
    /// is the device relevant
    /// </summary>
    private bool IsDeviceRelevant(DeviceRecord deviceRecord)
    {
      // Picks the clock mode or reader mode rule for AddUnassignedDoors.
      if (m_clockMode)
      {
        return IsClockModeDevice(deviceRecord);
      }

      return CanAccessDevice(deviceRecord);
    }

    /// <summary>
    /// add the doors that are not assigned to a building to the first building
    /// </summary>
    private void AddUnassignedDoors(List<int> assignedDoors, List<Building> buildings)
    {
      // buildings[0] always exists here, because DetermineBuildingList only calls this after
      // adding at least two named buildings. Each skipped device is left out silently, and each
      // added one is logged as a warning.
      foreach (var serialDevicePair in m_deviceRecords)
      {
        if (!assignedDoors.Contains(serialDevicePair.Value.SerialNumber) && IsDeviceRelevant(serialDevicePair.Value))
        {
          log.WarnFormat(StringTable.Resource263(), serialDevicePair.Value.DoorName, buildings[0].name);
          var door = new Door();
          door.address = serialDevicePair.Value.SerialNumber;
          door.name = serialDevicePair.Value.DoorName;
          buildings[0].doors.Add(door);
        }
      }
    }

    /// <summary>
    /// add the configured buildings with their doors
    /// </summary>
    /// <returns>the assigned doors</returns>
    private List<int> AddConfiguredBuildings(List<Building> buildings, List<string> buildingNames)
    {
      // Serials from ReadBuildingAcus that are not in m_deviceRecords are logged and skipped. A
      // serial listed under two buildings becomes a door in both, and the lookups by door then
      // return the first of them.
      var assignedDoors = new List<int>();
      for (int index = 0; index < buildingNames.Count; index++)
      {
        var building = new Building
        {
          name = buildingNames[index],
          doors = new List<Door>()
        };
        buildings.Add(building);
        foreach (var serial in m_settings.ReadBuildingAcus(building.name))
        {
          if (m_deviceRecords.ContainsKey(serial))
          {
            var door = new Door();
            door.address = serial;
            door.name = m_deviceRecords[serial].DoorName;
            building.doors.Add(door);
            assignedDoors.Add(serial);
          }
          else
          {
            log.WarnFormat(StringTable.Resource264(), serial, buildings[index].name);
          }
        }
      }

      return assignedDoors;
    }

    /// <summary>
    /// one building with all doors
    /// </summary>
    private List<Building> GetFullBuildingList()
    {
      // Every device becomes a door here, with no relevance filter, unlike AddUnassignedDoors.
      var buildings = new List<Building>();
      var building = new Building();
      building.name = StringTable.Resource265();
      building.doors = new List<Door>();
      buildings.Add(building);
      foreach (var serialDevicePair in m_deviceRecords)
      {
        var door = new Door
        {
          name = serialDevicePair.Value.DoorName,
          address = serialDevicePair.Value.SerialNumber
        };
        building.doors.Add(door);
      }

      return buildings;
    }

    /// <summary>
    /// prepare the marker images
    /// </summary>
    private void PrepareMarkerImages()
    {
      // Both collections are renewed on every call. Marker indexes follow the order of
      // GetExitReaders, and m_buildingOrderMapping, which maps marker name to index, is passed to
      // GetUserPresence. Two markers with the same name make Dictionary.Add throw.
      m_markersImages = new List<MarkerImageInfo>();
      m_buildingOrderMapping = new Dictionary<string, int>();
      if (!string.IsNullOrWhiteSpace(m_extraFieldContentMappingJsonString))
      {
        var idx = 0;
        foreach (Thumbnail marker in m_settings.GetExitReaders())
        {
          log.InfoFormat(StringTable.Resource266(), idx, marker.Name);
          var markerImageInfo = new MarkerImageInfo();
          markerImageInfo.image = marker.Source;
          markerImageInfo.name = marker.Name;
          markerImageInfo.isMusterPoint = marker.IsHighlighted;
          m_markersImages.Add(markerImageInfo);

          m_buildingOrderMapping.Add(marker.Name, idx++);
        }
      }
    }

    /// <summary>
    /// this method determines where the user has been clocked into a building
    /// </summary>
    /// <param name="userPresencePoll">the user presence</param>
    /// <returns>area which user is in</returns>
    private UserPresenceLogData DetermineArea(UserPresenceInfo userPresencePoll)
    {
      // When the user's door belongs to no building, the warning is logged and the search falls
      // back to the whole site, since a null building accepts every door.
      var building = DetermineBuildingBasedOnDoorId(userPresencePoll.doorAddress);
      if (building == null)
      {
        log.WarnFormat(StringTable.Resource267(), userPresencePoll.doorAddress);
      }

      return DetermineEntranceArea(building);
    }

    /// <summary>
    /// determine the building based on the door id
    /// </summary>
    /// <param name="doorId">the door id</param>
    private Building DetermineBuildingBasedOnDoorId(int doorId)
    {
      // Returns the first building holding a door with this serial, or null.
      foreach (var building in m_buildings)
      {
        foreach (var door in building.doors)
        {
          if (door.address == doorId)
          {
            return building;
          }
        }
      }

      return null;
    }

    /// <summary>
    /// determine building based on the marker description
    /// </summary>
    /// <param name="hierarchyDisplayName">the marker description</param>
    /// <returns>Building with the name, null if no building was found</returns>
    private Building DetermineBuildingBasedOnMarkerDescription(string hierarchyDisplayName)
    {
      // Drops the first two and the last two characters and compares the rest with the building
      // names, ignoring case under the invariant culture. For example, a 9-character description
      // gives Substring(2, 5), which is characters 2 to 6. Callers pass text that starts and ends
      // with the Resource287 and Resource288 markers. A string shorter than 4 characters would
      // make Substring throw.
      var length = hierarchyDisplayName.Length;
      var extraField = hierarchyDisplayName.Substring(2, length - 4);
      foreach (var building in m_buildings)
      {
        if (building.name.Equals(extraField, StringComparison.InvariantCultureIgnoreCase))
        {
          return building;
        }
      }

      return null;
    }

    /// <summary>
    /// this method determines the entrance area based on the marker description
    /// </summary>
    /// <param name="markerDescription">the marker description</param>
    /// <returns>area which user is in</returns>
    private UserPresenceLogData DetermineAreaBasedOnMarkerDescription(string markerDescription)
    {
      // An unknown building is logged, and the search then falls back to the whole site.
      var building = DetermineBuildingBasedOnMarkerDescription(markerDescription);
      if (building == null)
      {
        log.WarnFormat(StringTable.Resource268(), markerDescription);
      }

      return DetermineEntranceArea(building);
    }

    /// <summary>
    /// determine entrance area
    /// </summary>
    /// <returns>UserPresenceLogData or null if no entrance device was found for the area</returns>
    private UserPresenceLogData DetermineEntranceArea(Building building = null)
    {
      // Tries an entrance direction first. If none is found it takes a direction into an inner
      // secure area, and it returns null when neither exists.
      UserPresenceLogData userPresenceLogData = null;
      userPresenceLogData = DetermineEntranceAreaBasedOnDeviceRecord(building);
      if (userPresenceLogData == null)
      {
        log.WarnFormat(StringTable.Resource269(), (building == null ? StringTable.Resource270() : building.name));
        userPresenceLogData = DetermineExitAreaBasedOnDeviceRecord(building);
        if (userPresenceLogData == null)
        {
          log.Warn(StringTable.Resource271());
        }
      }

      return userPresenceLogData;
    }

    /// <summary>
    /// get an inner area of the building
    /// </summary>
    private UserPresenceLogData DetermineExitAreaBasedOnDeviceRecord(Building building = null)
    {
      // Despite its name, this returns a point with Present true: the first secure controller side
      // that does not lead outside. All To sides (1) are checked before any From side (2).
      foreach (var serialDevicePair in m_deviceRecords)
      {
        if (serialDevicePair.Value.ToAreaControllerType == DeviceRecord.ControllerType.SecureController &&
            !serialDevicePair.Value.ToOutsideWorld && IsValidAreaDoorCombination(serialDevicePair.Value.SerialNumber,
              building))
        {
          var userPresenceLogData = new UserPresenceLogData();
          userPresenceLogData.Serial = serialDevicePair.Value.SerialNumber;
          userPresenceLogData.SubAddress = 1;
          userPresenceLogData.Present = true;
          log.DebugFormat(StringTable.Resource272(), serialDevicePair.Value.ToString());
          return userPresenceLogData;
        }
      }

      foreach (var serialDevicePair in m_deviceRecords)
      {
        if (serialDevicePair.Value.FromAreaControllerType == DeviceRecord.ControllerType.SecureController &&
            !serialDevicePair.Value.FromOutsideWorld &&
            IsValidAreaDoorCombination(serialDevicePair.Value.SerialNumber, building))
        {
          var userPresenceLogData = new UserPresenceLogData();
          userPresenceLogData.Serial = serialDevicePair.Value.SerialNumber;
          userPresenceLogData.SubAddress = 2;
          userPresenceLogData.Present = true;
          log.DebugFormat(StringTable.Resource273(), serialDevicePair.Value.ToString());
          return userPresenceLogData;
        }
      }

      return null;
    }

    /// <summary>
    /// is the door part of the building
    /// </summary>
    /// <returns><c>true</c>, if no building is given or the door belongs to it, <c>false</c> otherwise.</returns>
    /// <param name="serial">Door serial</param>
    /// <param name="building">Building</param>
    private bool IsValidAreaDoorCombination(int serial, Building building)
    {
      // A null building accepts every door, which is how the callers search the whole site.
      if (building == null)
      {
        return true;
      }

      foreach (var door in building.doors)
      {
        if (door.address == serial)
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// determine the area based on the area name
    /// </summary>
    private UserPresenceLogData DetermineAreaBasedOnAreaId(string area)
    {
      // Compares area names, not ids, case-sensitively. It looks at the To side of secure
      // controller devices before their From side.
      foreach (var serialDevicePair in m_deviceRecords)
      {
        if (serialDevicePair.Value.ToAreaControllerType == DeviceRecord.ControllerType.SecureController &&
            area.Equals(serialDevicePair.Value.ToAreaName))
        {
          var userPresenceLogData = new UserPresenceLogData();
          userPresenceLogData.Serial = serialDevicePair.Value.SerialNumber;
          userPresenceLogData.SubAddress = 1;
          userPresenceLogData.Present = true;
          log.DebugFormat(StringTable.Resource274(), serialDevicePair.Value.ToString(), area);
          return userPresenceLogData;
        }
      }

      foreach (var serialDevicePair in m_deviceRecords)
      {
        // The second pass looks for the From area name on devices whose From side is a secure
        // controller.
        if (serialDevicePair.Value.FromAreaControllerType == DeviceRecord.ControllerType.SecureController &&
            area.Equals(serialDevicePair.Value.FromAreaName))
        {
          var userPresenceLogData = new UserPresenceLogData();
          userPresenceLogData.Serial = serialDevicePair.Value.SerialNumber;
          userPresenceLogData.SubAddress = 2;
          userPresenceLogData.Present = true;
          log.DebugFormat(StringTable.Resource275(), serialDevicePair.Value.ToString(), area);
          return userPresenceLogData;
        }
      }

      return null;
    }

    /// <summary>
    /// get an entrance door of the building
    /// </summary>
    private UserPresenceLogData DetermineEntranceAreaBasedOnDeviceRecord(Building building = null)
    {
      // Works in two passes. Pass 0 accepts only entrance directions whose controller is a reader
      // in controlling mode, and pass 1 accepts any entrance direction. Within each pass the To
      // sides (1) are checked before the From sides (2). For example, device 10 with a To entrance
      // on a secure controller and device 20 with a From entrance in controlling mode gives device
      // 20, sub address 2.
      for (int counter = 0; counter <= 1; counter++)
      {
        foreach (var serialDevicePair in m_deviceRecords)
        {
          if (IsValidAreaDoorCombination(serialDevicePair.Value.SerialNumber, building) &&
              serialDevicePair.Value.ToDirectionIsEntrance)
          {
            if (counter > 0 || serialDevicePair.Value.ToAreaControllerType ==
                DeviceRecord.ControllerType.ReaderInControllingMode)
            {
              var userPresenceLogData = new UserPresenceLogData();
              userPresenceLogData.Serial = serialDevicePair.Value.SerialNumber;
              userPresenceLogData.SubAddress = 1;
              userPresenceLogData.Present = true;
              log.DebugFormat(StringTable.Resource276(),
                (building == null ? StringTable.Resource277() : building.name), serialDevicePair.Value.ToString());
              return userPresenceLogData;
            }
          }
        }

        foreach (var serialDevicePair in m_deviceRecords)
        {
          if (IsValidAreaDoorCombination(serialDevicePair.Value.SerialNumber, building) &&
              serialDevicePair.Value.FromDirectionIsEntrance)
          {
            if (counter > 0 || serialDevicePair.Value.FromAreaControllerType ==
                DeviceRecord.ControllerType.ReaderInControllingMode)
            {
              var userPresenceLogData = new UserPresenceLogData();
              userPresenceLogData.Serial = serialDevicePair.Value.SerialNumber;
              userPresenceLogData.SubAddress = 2;
              userPresenceLogData.Present = true;
              log.InfoFormat(StringTable.Resource278(),
                (building == null ? StringTable.Resource277() : building.name), serialDevicePair.Value.ToString());
              return userPresenceLogData;
            }
          }
        }
      }

      // The building is formatted into the log line as an object and may be null.
      log.WarnFormat(StringTable.Resource279(), building);
      return null;
    }

    /// <summary>
    /// get an exit door to the outside world of the building
    /// </summary>
    private UserPresenceLogData DetermineExitAreaBasedOnOfficeMarker(Building building = null)
    {
      // Despite its name, this finds a door leading outside whose direction gives access. From
      // sides (2) are checked before To sides (1), and the result carries Present false.
      foreach (var serialDevicePair in m_deviceRecords)
      {
        if (IsValidAreaDoorCombination(serialDevicePair.Value.SerialNumber, building) &&
            serialDevicePair.Value.FromOutsideWorld && serialDevicePair.Value.FromDirectionGivesAccess)
        {
          var userPresenceLogData = new UserPresenceLogData();
          userPresenceLogData.Serial = serialDevicePair.Value.SerialNumber;
          userPresenceLogData.SubAddress = 2;
          userPresenceLogData.Present = false;
          log.DebugFormat(StringTable.Resource280(), serialDevicePair.Value.ToString());
          return userPresenceLogData;
        }
      }

      foreach (var serialDevicePair in m_deviceRecords)
      {
        if (IsValidAreaDoorCombination(serialDevicePair.Value.SerialNumber, building) &&
            serialDevicePair.Value.ToOutsideWorld && serialDevicePair.Value.ToDirectionGivesAccess)
        {
          var userPresenceLogData = new UserPresenceLogData();
          userPresenceLogData.Serial = serialDevicePair.Value.SerialNumber;
          userPresenceLogData.SubAddress = 1;
          userPresenceLogData.Present = false;
          log.InfoFormat(StringTable.Resource281(), serialDevicePair.Value.ToString());
          return userPresenceLogData;
        }
      }

      log.WarnFormat(StringTable.Resource282(), building);
      return null;
    }

    /// <summary>
    /// determine exit area
    /// </summary>
    /// <returns>UserPresenceLogData or null if no exit device was found for the area</returns>
    private UserPresenceLogData DetermineExitArea(UserPresenceInfo userPresencePoll)
    {
      // An unknown door is logged, and the exit search then covers the whole site.
      var building = DetermineBuildingBasedOnDoorId(userPresencePoll.doorAddress);
      if (building == null)
      {
        log.WarnFormat(StringTable.Resource283(), userPresencePoll.doorAddress);
      }

      return DetermineExitAreaBasedOnOfficeMarker(building);
    }

    /// <summary>
    /// get a lock controller door of the building
    /// </summary>
    private UserPresenceLogData DetermineExitAreaBasedOnSecondDoor(Building building = null)
    {
      // Finds the first lock controller side of the building, To (1) before From (2).
      // Sign_Out_User and SignUserInUsingTwoDoors use it for sign ins, despite the Exit in its
      // name.
      foreach (var serialDevicePair in m_deviceRecords)
      {
        if (serialDevicePair.Value.ToAreaControllerType == DeviceRecord.ControllerType.LockController &&
            IsValidAreaDoorCombination(serialDevicePair.Value.SerialNumber, building))
        {
          return new UserPresenceLogData
          {
            Serial = serialDevicePair.Value.SerialNumber,
            SubAddress = 1,
            Present = false,
          };
        }
      }

      foreach (var serialDevicePair in m_deviceRecords)
      {
        if (serialDevicePair.Value.FromAreaControllerType == DeviceRecord.ControllerType.LockController &&
            IsValidAreaDoorCombination(serialDevicePair.Value.SerialNumber, building))
        {
          return new UserPresenceLogData
          {
            Serial = serialDevicePair.Value.SerialNumber,
            SubAddress = 2,
            Present = false,
          };
        }
      }

      log.WarnFormat(StringTable.Resource284(), building);
      return null;
    }

    /// <summary>
    /// get a machine controller door of the building
    /// </summary>
    private UserPresenceLogData DetermineExitAreaBasedOnMonitorControlPoint(Building building = null)
    {
      // Finds the first TCP/IP machine controller side, From (2) before To (1). Sign_Out_User uses
      // it for clock mode sign outs.
      foreach (var serialDevicePair in m_deviceRecords)
      {
        if (serialDevicePair.Value.FromAreaControllerType == DeviceRecord.ControllerType.TcpipMachineController &&
            IsValidAreaDoorCombination(serialDevicePair.Value.SerialNumber, building))
        {
          return new UserPresenceLogData
          {
            Serial = serialDevicePair.Value.SerialNumber,
            SubAddress = 2,
            Present = false,
          };
        }
      }

      foreach (var serialDevicePair in m_deviceRecords)
      {
        if (serialDevicePair.Value.ToAreaControllerType == DeviceRecord.ControllerType.TcpipMachineController &&
            IsValidAreaDoorCombination(serialDevicePair.Value.SerialNumber, building))
        {
          return new UserPresenceLogData
          {
            Serial = serialDevicePair.Value.SerialNumber,
            SubAddress = 1,
            Present = false,
          };
        }
      }

      log.WarnFormat(StringTable.Resource285(), building);
      return null;
    }

    /// <summary>
    /// sign the user in or out
    /// </summary>
    /// <param name="userPresencePoll">the current user presence</param>
    /// <param name="userPresence">the requested user presence</param>
    private void Sign_In_Out_User(UserPresenceInfo userPresencePoll, UserPresence userPresence)
    {
      UserPresenceLogData userPresenceLogData = null;
      // Each branch below only picks the device and sub address for one access event. When none is
      // found, nothing is written.
      if (userPresence.Present)
      {
        // With single click and several buildings, a user who is already present is left alone.
        // Otherwise the entrance of the building of the user's last door is used.
        if (m_singleClickSetting && m_buildings.Count > 1)
        {
          if (userPresencePoll.present)
          {
            log.DebugFormat(StringTable.Resource286(), userPresencePoll.FullName());
            return;
          }

          userPresenceLogData = DetermineArea(userPresencePoll);
        }
        else if (!String.IsNullOrWhiteSpace(userPresence.Area) &&
                 userPresence.Area.StartsWith(StringTable.Resource287()) &&
                 userPresence.Area.EndsWith(StringTable.Resource288()))
        {
          var markerDescription = userPresence.Area;
          // An area wrapped in the marker texts names a building, and that building's entrance is
          // used.
          userPresenceLogData = DetermineAreaBasedOnMarkerDescription(markerDescription);
        }
        else if (String.IsNullOrWhiteSpace(userPresence.Area))
        {
          // With no area requested, a user who is present without an area is left alone. Anyone
          // else gets the first entrance in the whole site.
          if (userPresencePoll.present && String.IsNullOrWhiteSpace(userPresencePoll.area))
          {
            log.DebugFormat(StringTable.Resource289(), userPresencePoll.FullName());
            return;
          }

          userPresenceLogData = DetermineEntranceArea();
        }
        else
        {
          // Any other area text is looked up as an area name on the secure controllers.
          userPresenceLogData = DetermineAreaBasedOnAreaId(userPresence.Area);
        }
      }
      else if (m_buildings.Count > 1)
      {
        // With several buildings a sign out goes through an outside door of the building of the
        // user's last door. With one building any outside door is used.
        userPresenceLogData = DetermineExitArea(userPresencePoll);
      }
      else
      {
        userPresenceLogData = DetermineExitAreaBasedOnOfficeMarker();
      }

      // A missing point, such as a site without any outside door, only produces a warning, and the
      // user's state stays as the database reports it.
      if (userPresenceLogData == null)
      {
        log.WarnFormat(StringTable.Resource290(), userPresence.ToString());
        return;
      }

      log.DebugFormat(StringTable.Resource291(), new object[] {userPresencePoll.FullName(),
        userPresence.Present ? StringTable.Resource293() : StringTable.Resource292(),
        userPresence.Area == null ? StringTable.Resource294() : userPresence.Area,
        userPresenceLogData.Serial, userPresenceLogData.SubAddress});
      // The last argument is the inverse of the requested presence, so it is true for a sign out
      // and false for a sign in.
      m_netXSXS.LogAccessEvent(userPresenceLogData.Serial, userPresenceLogData.SubAddress, userPresencePoll.id,
        userPresencePoll.FullName(), !userPresence.Present);
    }

    /// <summary>
    /// sign the user in or out in clock mode
    /// </summary>
    /// <param name="userPresencePoll">the current user presence</param>
    /// <param name="userPresence">the requested user presence</param>
    private void Sign_Out_User(UserPresenceInfo userPresencePoll, UserPresence userPresence)
    {
      // Used in clock mode. With several buildings, the target building comes from a marker area
      // only on sign in; otherwise it is the building of the user's last door. With one building,
      // a request for the state the user already has does nothing. The multi building path has no
      // such shortcut for sign outs.
      Building building = null;
      UserPresenceLogData userPresenceLogData;
      if (m_buildings.Count > 1)
      {
        if (!String.IsNullOrWhiteSpace(userPresence.Area) &&
            userPresence.Area.StartsWith(StringTable.Resource287()) &&
            userPresence.Area.EndsWith(StringTable.Resource288()) &&
            userPresence.Present)
        {
          building = DetermineBuildingBasedOnMarkerDescription(userPresence.Area);
        }

        if (building == null)
        {
          building = DetermineBuildingBasedOnDoorId(userPresencePoll.doorAddress);
        }

        if (building == null)
        {
          log.WarnFormat(StringTable.Resource295(), userPresencePoll.doorAddress);
        }
        else if (userPresencePoll.present && userPresence.Present)
        {
          // A present user asking to sign in again is moved only when the target building differs.
          // m_net2XS.A is first called with false, and the sign in below follows.
          var pollBuilding = DetermineBuildingBasedOnDoorId(userPresencePoll.doorAddress);
          if (pollBuilding.name.Equals(building.name))
          {
            // no update required
            return;
          }

          m_net2XS.A(userPresencePoll.id, false);
          log.DebugFormat(StringTable.Resource296(), userPresencePoll.FullName(), pollBuilding.name, building.name);
        }
      }
      else if (userPresencePoll.present == userPresence.Present)
      {
        return;
      }

      // Sign ins use a lock controller door and sign outs a machine controller door, of the
      // building or of the whole site when the building is null.
      userPresenceLogData = userPresence.Present
        ? DetermineExitAreaBasedOnSecondDoor(building)
        : DetermineExitAreaBasedOnMonitorControlPoint(building);

      if (userPresenceLogData == null)
      {
        log.WarnFormat(StringTable.Resource297(), userPresence.ToString());
        return;
      }

      log.DebugFormat(StringTable.Resource298(), new object[] {userPresencePoll.FullName(),
        userPresence.Present ? StringTable.Resource300() : StringTable.Resource299(),
        userPresenceLogData.Serial, userPresenceLogData.SubAddress});
      // m_net2XS.A is called with the requested presence before the access decision is logged at
      // the chosen door.
      m_net2XS.A(userPresencePoll.id, userPresence.Present);
      m_netXSXS.LogAccessDecision(userPresenceLogData.Serial, userPresenceLogData.SubAddress, userPresencePoll.id,
        userPresencePoll.FullName(), userPresence.Present);
    }

    /// <summary>
    /// check if the user view can be updated
    /// </summary>
    /// <returns><c>true</c>, if user view can be updated, <c>false</c> otherwise.</returns>
    private bool UpdateUserView()
    {
      // Despite its name, this only decides whether an update may run. When m_net2XS.F() is false
      // the whole update is skipped, and the previous presence list and mappings stay in place.
      if (!m_net2XS.F())
      {
        log.Debug(StringTable.Resource301());
        return false;
      }

      if (m_hardwareHasBeenChanged)
      {
        // After a hardware change the update first waits for the monitored devices, then clears
        // the flag, so one wait covers any number of change callbacks.
        m_netXSXS.WaitForDevicesReady(m_eventReaderIds);
        m_hardwareHasBeenChanged = false;
      }

      return true;
    }

    /// <summary>
    /// initialize the monitoring of the devices
    /// </summary>
    private void InitializeMonitoring()
    {
      // Clock mode has no area names, so its mapping is empty. In reader mode the device
      // directions are marked as outside or entrance before the area mapping is built, because the
      // mapping leaves out outside directions.
      if (m_clockMode)
      {
        m_areaIdDisplayNameMapping = new Dictionary<int, string>();
      }
      else
      {
        MonitorEntranceDoor(m_deviceRecords);
        MonitorwithMonitorControlPoint(m_deviceRecords);
        m_areaIdDisplayNameMapping = GetAreaIdDisplayNameMapping(m_deviceRecords);
      }

      m_eventReaderIds = GetEventReaderIds();
      m_netXSXS.WaitForDevicesReady(m_eventReaderIds);
      m_departmentMapping = m_netXSXS.GetDepartments();
      if (m_clockMode)
      {
        // In clock mode, m_net2XS.A gets event type 70 (the only type
        // HandlePositionChangedInAcuEvents reacts to in that mode), the monitored serials and
        // 3000.
        m_net2XS.A(new short[] { 70 }, m_eventReaderIds.ToArray(), 3000);
      }
    }

    /// <summary>
    /// mark the entrance directions of the entrance readers
    /// </summary>
    /// <param name="deviceRecords">the device records</param>
    private void MonitorwithMonitorControlPoint(Dictionary<int, DeviceRecord> deviceRecords)
    {
      // Marks entrance directions on the given records. GetNewUserPolls calls it again on each
      // freshly read set, because those records arrive without the marks.
      foreach (var readerId in m_monitorControlPointIds)
      {
        var switchedBuilding = deviceRecords.FirstOrDefault(
          item => item.Value.FromReaderId == readerId || item.Value.ToReaderId == readerId);
        if (switchedBuilding.Value != null)
        {
          AddToEntranceIndicatorDoorHandlingListIfRequired(switchedBuilding.Value, readerId);
        }
        else
        {
          EventLogger.A(string.Format(StringTable.Resource302(), readerId), EventLevel.Error);
        }
      }
    }

    /// <summary>
    /// mark the reader direction as leading to the outside world
    /// </summary>
    /// <param name="serialNumberDeviceRecord">Serial number device record.</param>
    /// <param name="readerId">The reader.</param>
    private void AddToEntranceDoorHandlingListIfRequired(DeviceRecord serialNumberDeviceRecord, int readerId)
    {
      // Callers only pass a device on which the reader sits on the From or To side. A From match
      // marks the From direction, and anything else marks the To direction.
      try
      {
        if (serialNumberDeviceRecord.FromReaderId == readerId)
        {
          serialNumberDeviceRecord.FromOutsideWorld = true;
        }
        else
        {
          serialNumberDeviceRecord.ToOutsideWorld = true;
        }
      }
      catch (Exception exception)
      {
        log.Warn(string.Format(StringTable.Resource303(), readerId, exception.Message));
      }
    }

    /// <summary>
    /// mark the reader direction as entrance
    /// </summary>
    /// <param name="serialNumberDeviceRecord">Serial number device record.</param>
    /// <param name="readerId">The reader.</param>
    private void AddToEntranceIndicatorDoorHandlingListIfRequired(DeviceRecord serialNumberDeviceRecord,
      int readerId)
    {
      // Uses the same From-or-else-To rule as the outside world marking above, but sets the
      // entrance flags.
      try
      {
        if (serialNumberDeviceRecord.FromReaderId == readerId)
        {
          serialNumberDeviceRecord.FromDirectionIsEntrance = true;
        }
        else
        {
          serialNumberDeviceRecord.ToDirectionIsEntrance = true;
        }
      }
      catch (Exception exception)
      {
        log.Warn(string.Format(StringTable.Resource304(), readerId, exception.Message));
      }
    }

    /// <summary>
    /// mark the readers that lead to the outside world
    /// </summary>
    /// <param name="deviceRecords">the device records</param>
    private void MonitorEntranceDoor(Dictionary<int, DeviceRecord> deviceRecords)
    {
      // Unknown reader ids are logged and skipped. Every update repeats this on the freshly read
      // records.
      foreach (var readerId in m_readerIds)
      {
        var deviceRecord = deviceRecords.FirstOrDefault(item =>
          item.Value.FromReaderId == readerId || item.Value.ToReaderId == readerId);
        if (deviceRecord.Value != null)
        {
          AddToEntranceDoorHandlingListIfRequired(deviceRecord.Value, readerId);
        }
        else
        {
          log.Warn(string.Format(StringTable.Resource305(), readerId));
        }
      }
    }

    /// <summary>
    /// occupancy time is expired
    /// </summary>
    /// <param name="updateTimeStamp">update time stamp</param>
    /// <param name="userPresencePoll">the user presence</param>
    private bool OccupancyTimeExpired(UserPresenceInfo userPresencePoll, DateTime updateTimeStamp)
    {
      // Users with no presentSince never expire. For example, presentSince 08:00, checked at 17:30
      // with a limit of 480 minutes, gives 570 > 480, so the user expires.
      if (userPresencePoll.presentSince.HasValue)
      {
        return updateTimeStamp.Subtract(userPresencePoll.presentSince.Value).TotalMinutes >
               m_logOutTimeoutGlobalAdminMinutes;
      }

      return false;
    }

    /// <summary>
    /// sign out the users whose occupation time has expired
    /// </summary>
    /// <param name="newPolls">received from Net2 db, up to date</param>
    private void SignUserOutDueToOccupationTimeout(List<UserPresenceInfo> newPolls)
    {
      // All users are checked against one timestamp taken before the loop. Only presentSince is
      // tested, not the present flag. After a sign out the local record is cleared, so the
      // comparison in this same update already reports the user as absent.
      var timeStamp = DateTime.Now;
      foreach (var userPresenceInfo in newPolls)
      {
        if (OccupancyTimeExpired(userPresenceInfo, timeStamp))
        {
          var userPresence = new UserPresence();
          userPresence.UserId = userPresenceInfo.id;
          userPresence.Area = null;
          userPresence.Present = false;
          log.DebugFormat(StringTable.Resource306(), userPresenceInfo.FullName(),
            (m_clockMode ? StringTable.Resource308() : StringTable.Resource307()), m_logOutTimeoutGlobalAdminMinutes);
          if (m_clockMode)
          {
            Sign_Out_User(userPresenceInfo, userPresence);
          }
          else
          {
            Sign_In_Out_User(userPresenceInfo, userPresence);
          }

          userPresenceInfo.presentSince = default(Nullable<DateTime>);
          userPresenceInfo.present = false;
        }
      }
    }

    /// <summary>
    /// user view update
    /// </summary>
    private void UserViewUpdate()
    {
      try
      {
        // Cleared before the work starts, so a request that arrives while this update runs hands a
        // new job to m_mainQueue.
        m_clientUpdatesNeedsToBeSent = false;

        // get the new user presence list
        GetNewUserPolls();

        // handle the scheduled sign out
        ProcessUserViewUpdate();

        m_isUserViewReceived = true;
        // Only a fully successful update resets the failure count.
        m_currentBackOfficeFailedSqlConnections = 0;
      }
      catch (Exception exception)
      {
        log.ErrorFormat(StringTable.Resource309(), exception);
        m_currentBackOfficeFailedSqlConnections++;
        // A fourth failed update in a row is reported, ends the worker loop and hands a
        // StopMessage with the error text to m_mainQueue.
        if (m_currentBackOfficeFailedSqlConnections > 3)
        {
          ErrorReporter.A(StringTable.Resource310(), StringTable.Resource311() + exception.Message);
          m_mainThreadRunning = false;
          m_mainQueue.A(new StopMessage(exception.Message));
        }
      }
    }

    /// <summary>
    ///  get the new user presence list
    /// </summary>
    private void GetNewUserPolls()
    {
      if (!UpdateUserView())
      {
        return;
      }

      // get the user presence info
      var newPolls = m_netXSXS.GetUserPresence(m_buildingOrderMapping, m_extraFields, m_canSelectDepartment);
      // The device records are read fresh and receive their direction marks here. Until the
      // assignment further down, the presence derivation still looks up m_deviceRecords, the
      // previous set.
      var deviceRecords = m_net2XS.aJ();

      if (!m_clockMode)
      {
        MonitorEntranceDoor(deviceRecords);
        MonitorwithMonitorControlPoint(deviceRecords);
        var areaIdDisplayNameMapping = GetAreaIdDisplayNameMapping(deviceRecords);
        // A changed area mapping replaces the stored one and hands Switch.On to m_mainQueue, which
        // makes OnMappingChanged resend the area names to all clients.
        if (AreAreaIdMappingsDifferent(areaIdDisplayNameMapping))
        {
          m_areaIdDisplayNameMapping = areaIdDisplayNameMapping;
          m_mainQueue.A(new StatusMessage(Switch.On));
        }
      }

      var departmentMapping = m_netXSXS.GetDepartments();
      // A changed department mapping makes OnMappingChanged resend the department names to all
      // clients, through Switch.Off.
      if (AreDepartmentMappingsDifferent(departmentMapping))
      {
        m_departmentMapping = departmentMapping;
        m_mainQueue.A(new StatusMessage(Switch.Off));
      }

      // Clock mode takes presence from clock records in the method whose name ends in Disabled.
      // Reader mode takes it from the last reader events in the one ending in Enabled.
      if (m_clockMode)
      {
        SignOutUsersIfTheyHaveBeenPresentForTooLongWhenClockModeIsDisabled(newPolls);
      }
      else
      {
        SignOutUsersIfTheyHaveBeenPresentForTooLongWhenClockModeIsEnabled(newPolls);
        // The entrance check runs only when an occupancy limit is set, because it fills the
        // presentSince values that the limit reads.
        if (m_logOutTimeoutGlobalAdminMinutes > 0)
        {
          CheckEntranceReaderEvents(newPolls);
        }
      }

      if (m_logOutTimeoutGlobalAdminMinutes > 0)
      {
        // Runs after presence has been derived, so it works on this update's presentSince values.
        SignUserOutDueToOccupationTimeout(newPolls);
      }

      var newlyDiscoveredPolls = new List<UserPresenceInfo>();
      var newlyDiscoveredPollsJson = new List<UserPresenceInfoJson>();
      var noLongerValidIds = new List<int>();
      // calculate the diff
      if (m_userPresenceInfos != null && m_webClientUpdates != null && m_webClientUpdatesJson != null)
      {
        // On the first update there is no previous list, so nothing is compared or sent. Clients
        // receive the full list when they register.
        MaintainWebClientUpdates(newPolls, newlyDiscoveredPolls, newlyDiscoveredPollsJson, noLongerValidIds);
      }

      // set the new updates
      m_webClientUpdates = newlyDiscoveredPolls;
      m_webClientUpdatesJson = newlyDiscoveredPollsJson;
      m_webClientDeleteIds = noLongerValidIds;
      // The device records and the presence list are swapped in together, after the comparison has
      // used the old list.
      m_deviceRecords = deviceRecords;
      m_userPresenceInfos = newPolls;

      if (m_webClientDeleteIds.Count > 0 || m_webClientUpdates.Count > 0 || m_webClientUpdatesJson.Count > 0)
      {
        // Clients hear about the change only when at least one of the three lists holds something.
        SendNewUpdates();
      }

      if (m_proVersion)
      {
        if (m_toggleIoNumberMapping.Count > 0 || m_alarmACUHandling.Count > 0)
        {
          // Relay and alarm states are recalculated on every update for pro licences, and only
          // when at least one relay or alarm controller exists.
          MaintainToggleIoUpdates(newPolls);
        }
      }
    }

    /// <summary>
    /// send the building occupation states
    /// </summary>
    /// <param name="newPolls">the new polls</param>
    private void MaintainToggleIoUpdates(List<UserPresenceInfo> newPolls)
    {
      // Every building starts as empty, and each present user marks the building of their door.
      // One BuildingAccessResult per building follows, carrying true when the building is empty.
      // For example, A has one present user and B none, which gives A false and B true.
      // UpdateOutputRelay and UpdateAlarmArmed receive this value.
      m_buildingsWithPersonalAccess.Clear();
      foreach (var building in m_buildings)
      {
        m_buildingsWithPersonalAccess.Add(building.name, false);
      }

      foreach (var newPoll in newPolls)
      {
        if (newPoll.present)
        {
          var building = DetermineBuildingBasedOnDoorId(newPoll.doorAddress);
          m_buildingsWithPersonalAccess[building.name] = true;
        }
      }

      foreach (var keyValuePair in m_buildingsWithPersonalAccess)
      {
        m_mainQueue.A(new BuildingAccessResult(!keyValuePair.Value, keyValuePair.Key));
      }
    }

    /// <summary>
    /// get the area id display name mapping
    /// </summary>
    /// <returns>the area display name mapping</returns>
    private Dictionary<int, string> GetAreaIdDisplayNameMapping(
      Dictionary<int, DeviceRecord> deviceRecords)
    {
      // Only secure controller sides that do not lead outside give an entry, and the first name
      // per area id wins. If any side is a reader in controlling mode, key 0 is added with a null
      // name. That null is also sent in the area name list.
      var areaIdDisplayNameMapping = new Dictionary<int, string>();
      bool unknownAreaIdOnPresent = false;
      foreach (var serialDevicePair in deviceRecords)
      {
        if (serialDevicePair.Value.ToAreaControllerType == DeviceRecord.ControllerType.SecureController)
        {
          if (!areaIdDisplayNameMapping.ContainsKey(serialDevicePair.Value.ToAreaId) &&
              !serialDevicePair.Value.GetAccessToOutsideWorldBasedOnSubAddress(1))
          {
            areaIdDisplayNameMapping.Add(serialDevicePair.Value.ToAreaId, serialDevicePair.Value.ToAreaName);
          }
        }
        else if (serialDevicePair.Value.ToAreaControllerType ==
                 DeviceRecord.ControllerType.ReaderInControllingMode)
        {
          unknownAreaIdOnPresent = true;
        }

        if (serialDevicePair.Value.FromAreaControllerType == DeviceRecord.ControllerType.SecureController)
        {
          if (!areaIdDisplayNameMapping.ContainsKey(serialDevicePair.Value.FromAreaId) &&
              !serialDevicePair.Value.GetAccessToOutsideWorldBasedOnSubAddress(2))
          {
            areaIdDisplayNameMapping.Add(serialDevicePair.Value.FromAreaId, serialDevicePair.Value.FromAreaName);
          }
        }
        else if (serialDevicePair.Value.FromAreaControllerType ==
                 DeviceRecord.ControllerType.ReaderInControllingMode)
        {
          unknownAreaIdOnPresent = true;
        }
      }

      if (unknownAreaIdOnPresent)
      {
        areaIdDisplayNameMapping.Add(0, null);
      }

      return areaIdDisplayNameMapping;
    }

    /// <summary>
    /// determine the readers whose events are of interest
    /// </summary>
    /// <returns>the serials of the readers</returns>
    private List<int> GetEventReaderIds()
    {
      // In clock mode the lock and machine controller devices are monitored. In reader mode each
      // device with a direction that gives access and is not excluded is monitored. Both add the
      // alarm ACU serials that are not yet listed.
      var eventReaderIds = new List<int>();
      if (m_clockMode)
      {
        foreach (var serialNumberDeviceRecord in m_deviceRecords)
        {
          if (!eventReaderIds.Contains(serialNumberDeviceRecord.Key))
          {
            if (serialNumberDeviceRecord.Value.FromAreaControllerType ==
                DeviceRecord.ControllerType.LockController ||
                serialNumberDeviceRecord.Value.FromAreaControllerType ==
                DeviceRecord.ControllerType.TcpipMachineController ||
                serialNumberDeviceRecord.Value.ToAreaControllerType ==
                DeviceRecord.ControllerType.LockController ||
                serialNumberDeviceRecord.Value.ToAreaControllerType ==
                DeviceRecord.ControllerType.TcpipMachineController)
            {
              eventReaderIds.Add(serialNumberDeviceRecord.Key);
            }
          }
        }
      }
      else
      {
        foreach (var serialNumberDeviceRecord in m_deviceRecords)
        {
          if (!eventReaderIds.Contains(serialNumberDeviceRecord.Key))
          {
            if (serialNumberDeviceRecord.Value.FromDirectionGivesAccess &&
                m_readerInfosForMergedNets.FirstOrDefault(item =>
                  item.Serial == serialNumberDeviceRecord.Value.SerialNumber &&
                  item.SubAddress == 2) ==
                null ||
                serialNumberDeviceRecord.Value.ToDirectionGivesAccess &&
                m_readerInfosForMergedNets.FirstOrDefault(item =>
                  item.Serial == serialNumberDeviceRecord.Value.SerialNumber &&
                  item.SubAddress == 1) ==
                null)
            {
              eventReaderIds.Add(serialNumberDeviceRecord.Key);
            }
          }
        }
      }

      foreach (var building in m_alarmACUHandling)
      {
        if (!eventReaderIds.Contains(building.Value.AcuSerial))
        {
          log.InfoFormat(StringTable.Resource312(), building.Value.AcuSerial);
          eventReaderIds.Add(building.Value.AcuSerial);
        }
      }

      return eventReaderIds;
    }

    /// <summary>
    /// set the presence from the clock records
    /// </summary>
    /// <param name="newPolls">Valid update list</param>
    private void SignOutUsersIfTheyHaveBeenPresentForTooLongWhenClockModeIsDisabled(List<UserPresenceInfo> newPolls)
    {
      // The last clock record decides presence, door and time. presentSince is set only for a
      // clock in. Users without records are reset, and they are logged only before the first
      // successful update so the log does not repeat every cycle.
      var clockInfos = m_netXSXS.GetClockRecords(m_eventHistoryCount);
      foreach (var userPresence in newPolls)
      {
        if (clockInfos.ContainsKey(userPresence.id))
        {
          // there is a last entry
          var clockInfo = clockInfos[userPresence.id];
          userPresence.present = clockInfo.ClockedIn;
          userPresence.timeStamp = clockInfo.EventTime;
          userPresence.doorAddress = clockInfo.Serial;
          userPresence.presentSince = clockInfo.ClockedIn ? clockInfo.EventTime : (DateTime?)null;
        }
        else
        {
          // no event has been logged for the user yet
          userPresence.present = false;
          userPresence.timeStamp = null;
          userPresence.doorAddress = 0;
          userPresence.presentSince = null;
          if (!m_isUserViewReceived)
          {
            log.InfoFormat(StringTable.Resource313(), userPresence.FullName());
          }
        }
      }
    }

    /// <summary>
    /// set the presence from the last reader events
    /// </summary>
    /// <param name="newPolls">all updates</param>
    private void SignOutUsersIfTheyHaveBeenPresentForTooLongWhenClockModeIsEnabled(List<UserPresenceInfo> newPolls)
    {
      // Takes each user's last non-excluded reader event. Door and sub address are always taken
      // from it. How the event sets presence depends on the controller type of that side and on
      // the number of buildings.
      var positionInfos = m_netXSXS.GetActiveReaderInfo(m_readerInfosForMergedNets, m_eventHistoryCount);

      foreach (var userPresence in newPolls)
      {
        if (positionInfos.ContainsKey(userPresence.id))
        {
          // there is a last entry
          var positionInfo = positionInfos[userPresence.id];
          userPresence.doorAddress = positionInfo.SerialNumber;
          userPresence.subAddress = positionInfo.SubAddress;
          if (m_deviceRecords.ContainsKey(positionInfo.SerialNumber))
          {
            var deviceRecord = m_deviceRecords[positionInfo.SerialNumber];
            var controllerType = deviceRecord.GetAreaControllerTypeBasedOnSubAddress(positionInfo.SubAddress);
            // With one building a secure controller side gives presence, unless that direction
            // leads outside, and the area name of that side is kept while present.
            if (m_buildings.Count == 1 &&
                controllerType == DeviceRecord.ControllerType.SecureController)
            {
              userPresence.present = !deviceRecord.GetAccessToOutsideWorldBasedOnSubAddress(positionInfo.SubAddress);
              userPresence.timeStamp = positionInfo.EventTime;
              if (userPresence.present)
              {
                userPresence.area = deviceRecord.GetAreaNameBasedOnSubAddress(positionInfo.SubAddress);
              }
              else
              {
                userPresence.area = null;
              }

              if (!m_isUserViewReceived)
              {
                log.DebugFormat(StringTable.Resource314(), new object[] {
                  userPresence.FullName(), userPresence.area == null ? StringTable.Resource294() : userPresence.area,
                  positionInfo.SerialNumber, positionInfo.SubAddress,
                  userPresence.timeStamp, userPresence.present ? StringTable.Resource316() : StringTable.Resource315()});
              }
            }
            else if ((m_buildings.Count > 1 && controllerType == DeviceRecord.ControllerType.SecureController) ||
                     controllerType ==
                     DeviceRecord.ControllerType.ReaderInControllingMode)
            {
              userPresence.present = !deviceRecord.GetAccessToOutsideWorldBasedOnSubAddress(positionInfo.SubAddress);
              userPresence.timeStamp = positionInfo.EventTime;
              userPresence.area = null;
              if (!m_isUserViewReceived)
              {
                log.DebugFormat(StringTable.Resource317(), new object[] {
                  userPresence.FullName(),
                  positionInfo.SerialNumber, positionInfo.SubAddress,
                  userPresence.timeStamp, userPresence.present ? StringTable.Resource316() : StringTable.Resource318()});
              }
            }
            else if (controllerType != DeviceRecord.ControllerType.LockController &&
                     controllerType != DeviceRecord.ControllerType.TcpipMachineController)
            {
              if (!m_isUserViewReceived && m_readerInfosForMergedNets.FirstOrDefault(item =>
                    item.Serial == positionInfo.SerialNumber &&
                    item.SubAddress == positionInfo.SubAddress) == null)
              {
                log.WarnFormat(StringTable.Resource319(), new object[] {
                  userPresence.FullName(),
                  (int)controllerType, positionInfo.SerialNumber, positionInfo.SubAddress});
              }

              userPresence.present = false;
              userPresence.area = null;
            }
          }
          else
          {
            // An event from a device that is no longer in the records counts as absent with door
            // 0.
            if (!m_isUserViewReceived)
            {
              log.WarnFormat(StringTable.Resource320(),
                userPresence.FullName(), positionInfo.SerialNumber);
            }

            userPresence.present = false;
            userPresence.area = null;
            userPresence.doorAddress = 0;
          }
        }
        else
        {
          // no event has been logged for the user yet
          userPresence.present = false;
          userPresence.area = null;
          userPresence.doorAddress = 0;
        }
      }
    }

    /// <summary>
    /// log the automatic sign out of a user
    /// </summary>
    /// <param name="userPresenceInfo">the user</param>
    /// <param name="readerInfo">the last entrance reader event, may be null</param>
    private void LogAutomaticSignOut(UserPresenceInfo userPresenceInfo, ReaderInfo readerInfo)
    {
      // The building is found by door, wrapped in the marker texts and then looked up by marker,
      // which gives the same building matched case-insensitively. An access event is written at
      // that building's entrance with false as the last argument. Without a building, the entrance
      // search covers the whole site.
      Building building = null;
      UserPresenceLogData userPresenceLogData = null;
      var buildingName = DetermineBuildingNameBasedOnDoorId(userPresenceInfo.doorAddress);
      if (!string.IsNullOrEmpty(buildingName))
      {
        building = DetermineBuildingBasedOnMarkerDescription(StringTable.Resource287() + buildingName + StringTable.Resource288());
        userPresenceLogData = DetermineEntranceAreaBasedOnDeviceRecord(building);
      }
      else
      {
        userPresenceLogData = DetermineEntranceAreaBasedOnDeviceRecord(null);
        buildingName = StringTable.Resource185();
      }

      // With no entrance found, no event is written; the log line then shows null serial and sub
      // address.
      if (userPresenceLogData != null)
      {
        m_netXSXS.LogAccessEvent(userPresenceLogData.Serial, userPresenceLogData.SubAddress, userPresenceInfo.id,
          userPresenceInfo.FullName(), false);
      }

      var header = string.Format(StringTable.Resource321(), new object[] {userPresenceInfo.FullName(), buildingName,
        userPresenceLogData?.Serial, userPresenceLogData?.SubAddress});
      // The log text depends on whether a reader event was found for the user.
      if (readerInfo == null)
      {
        var message = header + string.Format(StringTable.Resource322(), userPresenceInfo.doorAddress) +
                      string.Format(StringTable.Resource323(), userPresenceInfo.timeStamp) + StringTable.Resource324();
        log.Info(message);
        return;
      }

      var messageWithReader = header +
                              string.Format(StringTable.Resource325(), userPresenceInfo.doorAddress, userPresenceInfo.timeStamp) +
                              string.Format(StringTable.Resource326(), readerInfo.EventTime, readerInfo.SerialNumber, readerInfo.SubAddress);
      log.Info(messageWithReader);
    }

    /// <summary>
    /// sign out users whose presence is not backed by an entrance reader event
    /// </summary>
    /// <param name="newPolls">all updates</param>
    private void CheckEntranceReaderEvents(List<UserPresenceInfo> newPolls)
    {
      // Compares each user's presence timestamp with the user's last event on the entrance or
      // outside readers. A null timeStamp makes both comparisons below false.
      var readerInfos = m_netXSXS.GetLastReaderInfo(m_readerInfosEntranceDoors, m_eventHistoryCount);
      foreach (var userPresence in newPolls)
      {
        if (readerInfos.ContainsKey(userPresence.id))
        {
          var readerInfo = readerInfos[userPresence.id];
          // An event from a device that is no longer in the records leaves the user untouched.
          if (m_deviceRecords.ContainsKey(readerInfo.SerialNumber))
          {
            var deviceRecord = m_deviceRecords[readerInfo.SerialNumber];
            // Sub address 1 checks the To side's entrance flag and 2 the From side's.
            if (readerInfo.SubAddress == 1 ? deviceRecord.ToDirectionIsEntrance : deviceRecord.FromDirectionIsEntrance)
            {
              // When presence is at least as new as the entrance event, the entrance time becomes
              // presentSince. When the entrance event is newer, the automatic sign out is logged,
              // the timestamp becomes now, the entrance time becomes presentSince, and an access
              // event is written at the user's own door.
              if (userPresence.timeStamp >= readerInfo.EventTime)
              {
                userPresence.presentSince = readerInfo.EventTime;
              }
              else
              {
                LogAutomaticSignOut(userPresence, readerInfo);
                userPresence.timeStamp = DateTime.Now;
                userPresence.presentSince = readerInfo.EventTime;
                m_netXSXS.LogAccessEvent(userPresence.doorAddress, userPresence.subAddress, userPresence.id,
                  userPresence.FullName(), false);
              }
            }
            else
            {
              // For a non-entrance event, presence that is newer than the event is handled the
              // same way but with presentSince set to now. Otherwise presentSince is cleared, so
              // the occupancy check skips the user.
              if (userPresence.timeStamp > readerInfo.EventTime)
              {
                LogAutomaticSignOut(userPresence, readerInfo);
                userPresence.timeStamp = DateTime.Now;
                userPresence.presentSince = DateTime.Now;
                m_netXSXS.LogAccessEvent(userPresence.doorAddress, userPresence.subAddress, userPresence.id,
                  userPresence.FullName(), false);
              }
              else
              {
                userPresence.presentSince = default(Nullable<DateTime>);
              }
            }
          }
        }
        else if (userPresence.present)
        {
          // A present user with no such reader event at all is logged, gets now as timestamp and
          // presentSince, and has an access event written at their door.
          log.Warn(StringTable.Resource327() + userPresence.FullName() + StringTable.Resource328() +
                   string.Format(StringTable.Resource329(), userPresence.doorAddress));
          LogAutomaticSignOut(userPresence, null);
          userPresence.timeStamp = DateTime.Now;
          userPresence.presentSince = DateTime.Now;
          m_netXSXS.LogAccessEvent(userPresence.doorAddress, userPresence.subAddress, userPresence.id,
            userPresence.FullName(), false);
        }
      }
    }

    /// <summary>
    /// maintain the changes
    /// </summary>
    /// <param name="newPolls">the new polls received from Net2 DB</param>
    /// <param name="newlyDiscoveredPolls">the first encounter</param>
    /// <param name="newlyDiscoveredPollsJson">the changed entries</param>
    /// <param name="noLongerValidIds">the removed entries</param>
    private void MaintainWebClientUpdates(List<UserPresenceInfo> newPolls, List<UserPresenceInfo> newlyDiscoveredPolls,
      List<UserPresenceInfoJson> newlyDiscoveredPollsJson, List<int> noLongerValidIds)
    {
      // New ids go into the create list. For known ids, the changed properties are copied into a
      // sparse JSON update. Old ids not seen again go into the delete list. The found flags live
      // on the old records, which are replaced after this call.
      foreach (var newPoll in newPolls)
      {
        // identify the old record
        var oldRecord = m_userPresenceInfos.Find(item => item.id == newPoll.id);
        if (oldRecord == null)
        {
          newlyDiscoveredPolls.Add(newPoll);
          log.InfoFormat(StringTable.Resource330(),
            (newPoll.present ? StringTable.Resource316() : StringTable.Resource331()), newPoll.FullName());
        }
        else
        {
          oldRecord.found = true;
          StringBuilder sb = null;
          UserPresenceInfoJson userPresenceInfoJson = null;
          // Looks at every readable and writable property except the two whose names equal
          // Resource332 and Resource333.
          foreach (var prop in newPoll.GetType().GetProperties())
          {
            if (prop.CanRead && prop.CanWrite && !prop.Name.Equals(StringTable.Resource332()) &&
                !prop.Name.Equals(StringTable.Resource333()))
            {
              var newValue = prop.GetValue(newPoll, null);
              var oldValue = prop.GetValue(oldRecord, null);
              // Values are compared by ToString. A List<int> prints its type name, so two
              // different lists look equal as text, and SequenceEqual catches that case. For
              // example, [1, 2] against [1, 3] counts as a change.
              if ((newValue == null && oldValue != null) ||
                  (oldValue == null && newValue != null) ||
                  (oldValue != null && newValue != null &&
                   !oldValue.ToString().Equals(newValue.ToString())) ||
                  ((oldValue is List<int>) && (newValue is List<int>) &&
                   !(oldValue as List<int>).SequenceEqual(newValue as List<int>)))
              {
                if (userPresenceInfoJson == null)
                {
                  userPresenceInfoJson = new UserPresenceInfoJson();
                  userPresenceInfoJson.id = newPoll.id;
                  // The id and the visitor flag are always set, so a client can find the entry
                  // even when only one other field changed.
                  userPresenceInfoJson.isVisitor = newPoll.isVisitor;
                }

                var name = prop.Name;
                if (sb == null)
                {
                  sb = new StringBuilder();
                }

                AppendValue(sb, name, newValue, oldValue);

                // Properties that UserPresenceInfoJson does not declare under the same name are
                // skipped by the null-conditional call.
                userPresenceInfoJson.GetType().GetProperty(name)?.SetValue(userPresenceInfoJson, newValue, null);
              }
            }
          }

          if (userPresenceInfoJson != null && sb != null)
          {
            log.DebugFormat(StringTable.Resource334(), newPoll.FullName(), sb.ToString());
            newlyDiscoveredPollsJson.Add(userPresenceInfoJson);
          }
        }
      }

      // identify no longer valid records
      foreach (var item in m_userPresenceInfos)
      {
        // Any old record not marked as found during the loop above belongs to a user that is gone.
        if (!item.found)
        {
          noLongerValidIds.Add(item.id);
          log.DebugFormat(StringTable.Resource335(),
            item.FullName());
        }
      }
    }

    /// <summary>
    /// append values
    /// </summary>
    /// <param name="sb">the string builder</param>
    /// <param name="name">the name</param>
    /// <param name="newValue">the new value</param>
    /// <param name="oldValue">the old value</param>
    private void AppendValue(StringBuilder sb, string name, Object newValue, Object oldValue)
    {
      // Before each entry after the first, the Resource200 separator is added. Then come the name
      // and the old and new values, joined by the Resource339 and Resource340 texts. Null prints
      // as Resource336, an int list as its items wrapped in Resource337 and Resource338, and
      // anything else goes through StringTruncator.a with 100.
      string newValueString = StringTable.Resource10();
      string oldValueString = StringTable.Resource10();
      if (!StringTable.Resource10().Equals(sb.ToString()))
      {
        sb.Append(StringTable.Resource200());
      }

      if (newValue == null)
      {
        newValueString = StringTable.Resource336();
      }
      else if (newValue is List<int>)
      {
        newValueString = StringTable.Resource337() + string.Join(StringTable.Resource200(), (newValue as List<int>)) + StringTable.Resource338();
      }
      else
      {
        newValueString = StringTruncator.a(newValue.ToString(), 100);
      }

      if (oldValue == null)
      {
        oldValueString = StringTable.Resource336();
      }
      else if (oldValue is List<int>)
      {
        oldValueString = StringTable.Resource337() + string.Join(StringTable.Resource200(), (oldValue as List<int>)) + StringTable.Resource338();
      }
      else
      {
        oldValueString = StringTruncator.a(oldValue.ToString(), 100);
      }

      sb.Append(name).Append(StringTable.Resource339()).Append(oldValueString);
      sb.Append(StringTable.Resource340()).Append(newValueString);
    }

    /// <summary>
    /// compare the department mapping
    /// </summary>
    /// <param name="updatedMapping">the new department mapping</param>
    /// <returns>true if the department mapping has changed, false otherwise</returns>
    private bool AreDepartmentMappingsDifferent(Dictionary<int, string> updatedMapping)
    {
      // Any new key, or any changed non-null old value, counts as a difference, and so does a
      // different count. An old null value is treated as unchanged. For example, old {1:"A",
      // 2:"B"} against new {1:"A"} passes the loop, but the counts 2 and 1 give true.
      foreach (var areaIdMapping in updatedMapping)
      {
        if (m_departmentMapping.ContainsKey(areaIdMapping.Key))
        {
          if (m_departmentMapping[areaIdMapping.Key] == null ||
              m_departmentMapping[areaIdMapping.Key].Equals(areaIdMapping.Value))
          {
            continue;
          }

          log.InfoFormat(StringTable.Resource341(),
            m_departmentMapping[areaIdMapping.Key], areaIdMapping.Value);
          return true;
        }

        log.InfoFormat(StringTable.Resource342(), areaIdMapping.Value);
        return true;
      }

      var areMappingsDifferent = m_departmentMapping.Count !=
                                 updatedMapping.Count;
      if (areMappingsDifferent)
      {
        log.InfoFormat(StringTable.Resource343(), m_departmentMapping.Count,
          updatedMapping.Count);
      }

      return areMappingsDifferent;
    }

    /// <summary>
    /// compare the area id to display name mapping
    /// </summary>
    /// <param name="updatedMapping">the new given area id to display name mapping</param>
    /// <returns>true if area id to display name mapping has changed, false otherwise</returns>
    private bool AreAreaIdMappingsDifferent(Dictionary<int, string> updatedMapping)
    {
      // Uses the same rules as the department comparison. Key 0, added with a null name when a
      // reader is in controlling mode, therefore never counts as renamed.
      foreach (var areaIdMapping in updatedMapping)
      {
        if (m_areaIdDisplayNameMapping.ContainsKey(areaIdMapping.Key))
        {
          if (m_areaIdDisplayNameMapping[areaIdMapping.Key] == null ||
              m_areaIdDisplayNameMapping[areaIdMapping.Key].Equals(areaIdMapping.Value))
          {
            continue;
          }

          log.InfoFormat(StringTable.Resource344(),
            m_areaIdDisplayNameMapping[areaIdMapping.Key], areaIdMapping.Value);
          return true;
        }

        log.InfoFormat(StringTable.Resource345(), areaIdMapping.Value);
        return true;
      }

      var areAreaIdMappingsDifferent = m_areaIdDisplayNameMapping.Count !=
                                       updatedMapping.Count;
      if (areAreaIdMappingsDifferent)
      {
        log.InfoFormat(StringTable.Resource346(), m_areaIdDisplayNameMapping.Count,
          updatedMapping.Count);
      }

      return areAreaIdMappingsDifferent;
    }

    /// <summary>
    /// thread function
    /// </summary>
    private void ReceivedProcessing()
    {
      // The alarm controllers are synchronised once before the first job. The flag is set here by
      // the worker itself, so callbacks that test it see false until the loop has started.
      log.Debug(StringTable.Resource347());
      try
      {
        foreach (var alarmACUPair in m_alarmACUHandling)
        {
          alarmACUPair.Value.SyncStatus();
        }

        // main loop
        var errornousCounter = 0;
        m_mainThreadRunning = true;
        while (m_mainThreadRunning)
        {
          // Each pass gets its job from m_mainQueue.B().
          var job = m_mainQueue.B();

          if ((m_logDetails & 1) == 1)
          {
            DebugWriter.A(StringTable.Resource348());
          }

          try
          {
            // BuildingAccessResult and DefaultResult jobs arrive on every update, so they are left
            // out of the debug log.
            if (job.GetType() != typeof(BuildingAccessResult) &&
                job.GetType() != typeof(DefaultResult))
            {
              log.DebugFormat(StringTable.Resource349(), job.a());
            }

            // Dispatches on job.A(). Each case casts the job to the message type its handler
            // expects, and codes with no case are skipped without error.
            switch (job.A())
            {
              case 1008:
                UserViewUpdate();
                break;
              case 6:
                OnNetworkFailureDetected();
                break;
              case 3:
                log.WarnFormat(StringTable.Resource350() + ((WarningMessage)job).B());
                break;
              case 2:
                OnNetworkAccessDetected();
                break;
              case 999:
                // The loop ends after this job, and the finally block stops the service.
                log.Info(StringTable.Resource351());
                m_mainThreadRunning = false;
                break;
              case 1001:
                OnMappingChanged((StatusMessage)job);
                break;
              case 101:
                RegisterWebClientRequest((ConnectionMessage)job);
                break;
              case 100:
                IncomingRequest((ClientRequestMessage)job);
                break;
              case 1002:
                ApplyTimedOutput((PresenceStatusMessage)job);
                break;
              case 1003:
                SetAlarmActive((AccessFlagResult)job);
                break;
              case 1004:
                HandleClockEvent((ClockEventMessage)job);
                break;
              case 1005:
                UpdateOutputRelay((BuildingAccessResult)job);
                UpdateAlarmArmed((BuildingAccessResult)job);
                break;
              case 1006:
                FlushAlarmEvents((TextMessage)job);
                break;
              case 1007:
                VisitorModeChanged((ThreeValueResult)job);
                break;
              case 1012:
                ProcessProPayloadReportType((ReportRequest)job);
                break;
              case 1014:
                IncomingVisitorChange((VisitorUpdateRequest)job);
                break;
              case 1015:
                DeleteVisitor((DeleteUserRequest)job);
                break;
              case 1016:
                VisitorDetailsRequest((UserClockMessage)job);
                break;
              case 1017:
                VisitorUpdate((VisitorRequest)job);
                break;
              case 1013:
                ProcessUserPresenceRequest((PresenceRequest)job);
                break;
              case 1011:
                ClientComparison((KeyValueRequest)job);
                break;
              case 1009:
                InitializeServices();
                break;
              case 1010:
                OnBuildingTimeout((MessageResult)job);
                break;
            }

            // Any job that completes, including one with an unknown code, resets the failure
            // count.
            errornousCounter = 0;
          }
          catch (Exception exception)
          {
            errornousCounter++;
            log.ErrorFormat(StringTable.Resource352(), job.A(), exception.Message);
            // A fourth failing job in a row is rethrown. The outer catch logs and reports it, and
            // the finally block stops the service.
            if (errornousCounter > 3)
            {
              throw;
            }
          }
        }
      }
      catch (Exception exception)
      {
        log.Fatal(StringTable.Resource353() + exception);
        ErrorReporter.A(StringTable.Resource310(), StringTable.Resource354() + exception.Message);
      }
      finally
      {
        StopServiceAndTimer();
      }

      log.Info(StringTable.Resource355());
    }

    /// <summary>
    /// stop the service
    /// </summary>
    private void StopServiceAndTimer()
    {
      // Clearing the flag ends the update timer chain and the reconnects. The service stop itself
      // is passed to m_scheduler.a with 100 ms and runs in StopServiceValidationCheck, outside the
      // worker loop.
      m_mainThreadRunning = false;
      m_scheduler.a(100d, new Scheduler.ScheduleCallback(StopServiceValidationCheck), null);
    }

    /// <summary>
    /// controlled stop
    /// </summary>
    /// <param name="info">unused</param>
    private void StopServiceValidationCheck(Object info)
    {
      base.StopService();
    }

    /// <summary>
    /// register or unregister a web client
    /// </summary>
    private void RegisterWebClientRequest(ConnectionMessage job)
    {
      // When job.B() is true, job.b(), C(), c() and D() are passed as client id, user id, guest
      // flag and parameters. Otherwise the client id is removed.
      if (job.B())
      {
        WebClientRegistration(job.b(), job.C(), job.c(), job.D());
        return;
      }

      OnWebClientQuit(job.b());
    }

    /// <summary>
    /// Web Client Quit
    /// </summary>
    /// <param name="clientId"></param>
    private void OnWebClientQuit(string clientId)
    {
      // Quitting an unknown client only logs a warning.
      if (m_webClients.ContainsKey(clientId))
      {
        if ((m_logDetails & 1) == 1)
        {
          log.DebugFormat(StringTable.Resource356(), clientId);
        }

        m_webClients.Remove(clientId);
        return;
      }

      log.WarnFormat(StringTable.Resource357(), clientId);
    }

    /// <summary>
    /// send redirect message to an unknown client
    /// </summary>
    /// <param name="clientId"></param>
    private void SendRedirectMessage(string clientId)
    {
      // IncomingRequest sends this to client ids that have not registered.
      var redirectJson = new IntoAccessWebSocketClientHandling.DAOs.RedirectContainer();
      redirectJson.payLoad = StringTable.Resource358();
      SendJson(JsonConvert.SerializeObject(redirectJson), clientId);
    }

    /// <summary>
    /// register web client
    /// </summary>
    /// <param name="clientId">the given client id</param>
    /// <param name="userId">the user id of the client</param>
    /// <param name="isGuest">the guest flag of the client</param>
    /// <param name="keyValues">the client parameters</param>
    private void WebClientRegistration(string clientId, int userId, bool isGuest, List<KeyValue> keyValues)
    {
      // All rights start as false. ClientComparison(rights, role) fills them in on each request,
      // using the role that request carries. A client id that is already registered keeps its old
      // rights object, so a new user id or guest flag for that id is ignored.
      var webClientUserRights = new WebClientUserRights(userId, isGuest);
      webClientUserRights.hasGlobalModifyRight = false;
      webClientUserRights.hasPersonalModifyRight = false;
      webClientUserRights.hasVisitorAdministerRight = false;
      if ((m_logDetails & 1) == 1)
      {
        log.DebugFormat(StringTable.Resource359(), clientId, userId, isGuest);
      }

      if (!m_webClients.ContainsKey(clientId))
      {
        m_webClients.Add(clientId, webClientUserRights);
      }

      // The initial data is sent through a separate KeyValueRequest job, so it goes out after this
      // job has finished.
      m_mainQueue.A(new KeyValueRequest(clientId, keyValues));
    }

    /// <summary>
    /// send the initial data to a registered web client
    /// </summary>
    private void ClientComparison(KeyValueRequest job)
    {
      // The initial data is sent even when the client id is not in m_webClients; registration only
      // adds a log line here.
      var clientId = job.Name;
      if (m_webClients.ContainsKey(clientId))
      {
        var webClientUserRights = m_webClients[clientId];
        log.DebugFormat(StringTable.Resource360(), webClientUserRights.WebClientUserId);
      }

      SendInitializationMessage(clientId, job.KeyValues);
      SendInitialPresenceStatusUpdate(clientId);
      SendInitialMarkerStatusUpdate(clientId);
      SendInitialPeopleListUpdate(clientId);

      // The building flag sent to a new client combines the alarm states and the relay outputs, as
      // the broadcasts in UpdateOutputRelay and SetAlarmActive do.
      var updateRequired = IsAnyAlarmActive() || IsAnyRelayOutput();
      SendBuildingHasUsersUpdate(updateRequired, clientId);
    }

    /// <summary>
    /// send the initialization message
    /// </summary>
    /// <param name="clientId">the given client id</param>
    /// <param name="keyValues">the client parameters</param>
    private void SendInitializationMessage(string clientId, List<KeyValue> keyValues)
    {
      // Only the first parameter whose lower-cased key equals Resource361 counts. Its value is
      // used when it is a known defaults identifier. Otherwise the search stops and the Resource10
      // identifier is used, but only if defaults exist under it.
      string webClientDefaults = null;
      if (m_webClientDefaults != null && m_webClientDefaults.Count > 0)
      {
        var division = StringTable.Resource10();
        if (keyValues != null)
        {
          foreach (var keyValue in keyValues)
          {
            if (keyValue.key.ToLower().Equals(StringTable.Resource361()))
            {
              if (!m_webClientDefaults.ContainsKey(keyValue.value))
              {
                break;
              }

              division = keyValue.value;
              break;
            }
          }
        }

        if (m_webClientDefaults.ContainsKey(division))
        {
          log.DebugFormat(StringTable.Resource362(),
            string.IsNullOrEmpty(division) ? StringTable.Resource185() : division);
          webClientDefaults = m_webClientDefaults[division];
        }
      }

      // The company text comes from GetDocumentRoot, and the logo from GetCompanyName, sent as
      // null when that is null or empty.
      var companyInfo = new IntoAccessWebSocketClientHandling.DAOs.CompanyInfo
      {
        text = m_settings.GetDocumentRoot(),
        logo = (String.IsNullOrEmpty(m_settings.GetCompanyName()) ? null : m_settings.GetCompanyName())
      };
      // Visitor settings go only to premium installations with the visitor module on.
      var visitors = m_visitorSettingsVisitorModule && m_premiumVersion ? m_settings.BuildVisitorSettings() : null;
      var userFields = m_netXSXS.GetCustomFieldNames();
      var webAttendanceInitializationData = new Net2WebAttendance.DAOs.WebAttendanceInitializationData
      {
        isPro = m_proVersion,
        appName = m_proVersion ? m_settings.GetExtraFieldName() : StringTable.Resource10(),
        changeOwnStateRole = m_changeOwnStateRoleId,
        clockMode = m_clockMode,
        pinLength = m_pinLength,
        singleClick = m_singleClickSetting,
        extraField = m_extraFields,
        buildings = m_buildings,
        companyInfo = companyInfo,
        markers = m_markersImages,
        visitors = visitors,
        userFields = userFields,
        webClientDefaults = webClientDefaults,
      };

      var webSocketBackendInitializationData =
        new Net2WebAttendance.DAOs.WebSocketBackendInitializationData(m_seq++);
      webSocketBackendInitializationData.payLoad = webAttendanceInitializationData;

      SendJson(JsonConvert.SerializeObject(webSocketBackendInitializationData), clientId);
    }

    /// <summary>
    /// send the department names
    /// </summary>
    /// <param name="clientId">the given client id, empty for all clients</param>
    private void SendInitialPresenceStatusUpdate(string clientId = "")
    {
      // Sends the department names, sorted.
      var names = m_departmentMapping.Values.ToList();
      names.Sort();
      var webSocketAreaData = new WebSocketData(m_seq++)
      {
        type = StringTable.Resource363(),
        payLoad = names
      };
      SendJson(JsonConvert.SerializeObject(webSocketAreaData), clientId);
    }

    /// <summary>
    /// send building present info to applicable web clients
    /// </summary>
    /// <param name="wasUsersPresent"></param>
    /// <param name="clientId">the given client id, empty for all clients</param>
    private void SendBuildingHasUsersUpdate(bool wasUsersPresent, string clientId = "")
    {
      // Callers pass whether any alarm is active or any relay output is on. The flag chooses
      // between the payloads Resource369 and Resource368.
      log.DebugFormat(StringTable.Resource364(), (wasUsersPresent ? StringTable.Resource114() : StringTable.Resource365()),
        string.IsNullOrEmpty(clientId) ? StringTable.Resource366() : clientId);
      var requestContainer = new IntoAccessWebSocketClientHandling.DAOs.WebClientRequestContainer();
      requestContainer.seq = m_seq++;
      requestContainer.type = StringTable.Resource367();
      requestContainer.payLoad = wasUsersPresent ? StringTable.Resource369() : StringTable.Resource368();
      var json = JsonConvert.SerializeObject(requestContainer);
      SendJson(json, clientId);
    }

    /// <summary>
    /// send the area names
    /// </summary>
    /// <param name="clientId">the given client id, empty for all clients</param>
    private void SendInitialMarkerStatusUpdate(string clientId = "")
    {
      // Clock mode and multi building setups send an empty area list. Otherwise the area names are
      // sent, and a null name from key 0 sorts first.
      var names = m_clockMode || m_buildings.Count > 1
        ? new List<string>()
        : m_areaIdDisplayNameMapping.Values.ToList();
      names.Sort();
      var webSocketMarkerData = new WebSocketData(m_seq++)
      {
        type = StringTable.Resource370(),
        payLoad = names
      };
      SendJson(JsonConvert.SerializeObject(webSocketMarkerData), clientId);
    }

    /// <summary>
    /// send error message to a given client
    /// </summary>
    /// <param name="error">the error code according to the api documentation</param>
    /// <param name="clientId">applicable client id</param>
    /// <param name="seq">used request seq when the web client sends a request</param>
    /// <param name="payload">optional payload</param>
    private void SendError(Net2WebAttendance.DAOs.WebSocketError error, string clientId, int seq, string payload = null)
    {
      // Also used for success answers, which pass a Success code, and it echoes the sequence
      // number given to it.
      var webSocketError = new Net2WebAttendance.DAOs.WebSocketErrorData(seq, error, payload);
      SendJson(JsonConvert.SerializeObject(webSocketError), clientId);
    }

    /// <summary>
    /// send the full people list
    /// </summary>
    /// <param name="clientId">the given client id</param>
    private void SendInitialPeopleListUpdate(string clientId)
    {
      // Sends the whole current list as created entries with init set. Before the first successful
      // update the list is null.
      var webSocketPeopleData = new Net2WebAttendance.DAOs.WebSocketPeopleData(m_seq++);
      webSocketPeopleData.payLoad = new Net2WebAttendance.DAOs.PeopleDataPayload();
      webSocketPeopleData.payLoad.init = true;
      webSocketPeopleData.payLoad.create = m_userPresenceInfos;
      webSocketPeopleData.payLoad.update = new List<Net2WebAttendance.DAOs.UserPresenceInfoJson>();
      webSocketPeopleData.payLoad.delete = new List<int>();
      SendJson(JsonConvert.SerializeObject(webSocketPeopleData), clientId);
    }

    /// <summary>
    /// send the report
    /// </summary>
    /// <param name="clientId">the client id</param>
    /// <param name="reportType">the report type</param>
    /// <param name="reportBytes">the report</param>
    private void ProPayLoadReportData(string clientId, string reportType, byte[] reportBytes)
    {
      // Runs on the report Task. CSV and the two PDF types are base64 encoded behind their own
      // prefix, and any other type is dropped without an answer.
      string payLoad;
      if (reportType == StringTable.Resource371())
      {
        payLoad = StringTable.Resource374() + Base64Codec.A(reportBytes);
      }
      else if (reportType == StringTable.Resource372() || reportType == StringTable.Resource373())
      {
        payLoad = StringTable.Resource375() + Base64Codec.A(reportBytes);
      }
      else
      {
        return;
      }

      var reportDataResponseContainer =
        new IntoAccessWebSocketClientHandling.DAOs.WebClientRequestContainer();
      reportDataResponseContainer.seq = m_seq++;
      reportDataResponseContainer.type = StringTable.Resource376();
      reportDataResponseContainer.payLoad = payLoad;
      SendJson(JsonConvert.SerializeObject(reportDataResponseContainer), clientId);
    }

    /// <summary>
    /// send json
    /// </summary>
    /// <param name="json">the json as a string</param>
    /// <param name="clientId">the client id</param>
    private void SendJson(string json, string clientId)
    {
      // The originator decides which client gets the message. Broadcasts pass the Resource10 value
      // as client id.
      var webSocketMessageAnswerContainer = new WebSocketMessageAnswerContainer();
      webSocketMessageAnswerContainer.JsonData = json;
      webSocketMessageAnswerContainer.Originator = clientId;
      m_webSocketBackend.A(webSocketMessageAnswerContainer);
    }

    /// <summary>
    /// determine the rights of the web client
    /// </summary>
    private void ClientComparison(WebClientUserRights webClientUserRights, int operatorRoleId)
    {
      // Runs on every request under m_netXSLock and reloads the operator list once when the user
      // id is missing from it. For example, role 10 or 0 gives the global and personal rights,
      // plus the visitor right with premium and the visitor module. A role equal to
      // m_changeOwnStateRoleId gives only the personal right. A user who is not an operator keeps
      // the rights already stored.
      lock (m_netXSLock)
      {
        if (!m_deviceIds.Contains(webClientUserRights.WebClientUserId))
        {
          // the operators may have changed in the meantime
          InitializeIoNumberForSingleClickButton();
        }

        if (m_deviceIds.Contains(webClientUserRights.WebClientUserId))
        {
          webClientUserRights.hasGlobalModifyRight = operatorRoleId == GlobalModifyRoleId ||
                                                     operatorRoleId == 0;
          webClientUserRights.hasPersonalModifyRight = webClientUserRights.hasGlobalModifyRight ||
                                                       operatorRoleId == m_changeOwnStateRoleId;
          webClientUserRights.hasVisitorAdministerRight = webClientUserRights.hasGlobalModifyRight && m_premiumVersion &&
                                                          m_visitorSettingsVisitorModule;

          log.DebugFormat(StringTable.Resource377(),
            webClientUserRights.WebClientUserId, operatorRoleId,
            webClientUserRights.ToString(m_premiumVersion));
          return;
        }

        log.WarnFormat(StringTable.Resource378(), webClientUserRights.WebClientUserId);
      }
    }

    /// <summary>
    /// This is called if an incoming request is received
    /// </summary>
    private void IncomingRequest(ClientRequestMessage request)
    {
      // Unregistered clients only get a redirect. Registered ones have their rights refreshed
      // before the request type is checked.
      var clientId = request.B().Originator;
      if (!m_webClients.ContainsKey(clientId))
      {
        log.WarnFormat(StringTable.Resource379(), clientId);
        SendRedirectMessage(clientId);
        return;
      }

      var operatorRoleId = request.B().OperatorRoleId;
      var webClientUserRights = m_webClients[clientId];
      ClientComparison(webClientUserRights, operatorRoleId);
      IntoAccessWebSocketClientHandling.DAOs.WebClientRequestContainer requestContainer = null;
      try
      {
        requestContainer =
          JsonConvert.DeserializeObject<IntoAccessWebSocketClientHandling.DAOs.WebClientRequestContainer>(request.B().JsonData);
        var errorRequired = false;
        var requestType = requestContainer.type;
        // Reports and presence changes need a pro licence. The visitor requests need the visitor
        // administer right, and visitor updates also need a non-guest client. Every refusal and
        // every unknown type ends in a ServerError answer.
        if (requestType == StringTable.Resource376())
        {
          if (m_proVersion)
          {
            GetProPayLoadReportData(clientId, requestContainer);
          }
          else
          {
            log.Warn(StringTable.Resource385());
            errorRequired = true;
          }
        }
        else if (requestType == StringTable.Resource380())
        {
          if (m_proVersion)
          {
            UserPresenceRequest(clientId, requestContainer, webClientUserRights);
          }
          else
          {
            log.Warn(StringTable.Resource386());
            errorRequired = true;
          }
        }
        else if (requestType == StringTable.Resource381())
        {
          if (webClientUserRights.hasVisitorAdministerRight)
          {
            InviteVisitor(requestContainer, clientId, webClientUserRights.IsGuest);
          }
          else
          {
            log.Warn(StringTable.Resource387());
            errorRequired = true;
          }
        }
        else if (requestType == StringTable.Resource382())
        {
          if (webClientUserRights.hasVisitorAdministerRight)
          {
            DeleteVisitor(requestContainer, clientId);
          }
          else
          {
            log.Warn(StringTable.Resource388());
            errorRequired = true;
          }
        }
        else if (requestType == StringTable.Resource383())
        {
          if (webClientUserRights.hasVisitorAdministerRight)
          {
            IncomingVisitorDetailsRequest(requestContainer, clientId);
          }
          else
          {
            log.Warn(StringTable.Resource389());
            errorRequired = true;
          }
        }
        else if (requestType == StringTable.Resource384())
        {
          if (webClientUserRights.hasVisitorAdministerRight && !webClientUserRights.IsGuest)
          {
            UpdateVisitor(requestContainer, clientId);
          }
          else
          {
            log.Warn(StringTable.Resource390());
            errorRequired = true;
          }
        }
        else
        {
          log.InfoFormat(StringTable.Resource391(), requestContainer.type);
          errorRequired = true;
        }

        if (errorRequired)
        {
          SendError(Net2WebAttendance.DAOs.WebSocketError.ServerError, clientId, requestContainer.seq, null);
        }
      }
      catch (Exception exception)
      {
        // Malformed request data gives no container, and so no sequence number to answer with.
        SendError(Net2WebAttendance.DAOs.WebSocketError.ServerError, clientId, requestContainer == null ? 0 : requestContainer.seq, null);
        log.ErrorFormat(StringTable.Resource392(), exception.Message);
      }
    }

    /// <summary>
    /// add the presence details to a visitor info
    /// </summary>
    /// <param name="visitorInfo"></param>
    private void AddVisitorDetailsToAUserPresenceInfo(VisitorInfo visitorInfo)
    {
      // Copies presence, department and door from the current list. The area is copied only with
      // one building, since multi building presence carries no area.
      foreach (var userPresence in m_userPresenceInfos)
      {
        if (userPresence.id == visitorInfo.id)
        {
          visitorInfo.area = m_buildings.Count == 1 ? userPresence.area : null;
          visitorInfo.present = userPresence.present;
          visitorInfo.department = userPresence.department;
          visitorInfo.doorAddress = userPresence.doorAddress;
          return;
        }
      }
    }

    /// <summary>
    /// delete visitor
    /// </summary>
    /// <param name="requestContainer">the request container</param>
    /// <param name="clientId">the client id</param>
    private void DeleteVisitor(IntoAccessWebSocketClientHandling.DAOs.WebClientRequestContainer requestContainer, string clientId)
    {
      // A payload that deserialises to null gets an error answer at once. Otherwise the deletion
      // runs as a later job on the worker.
      var deleteUser = JsonConvert.DeserializeObject<DeleteUser>(requestContainer.payLoad);
      if (deleteUser != null)
      {
        m_mainQueue.A(new DeleteUserRequest(clientId, deleteUser, requestContainer.seq));
        return;
      }

      log.ErrorFormat(StringTable.Resource393(), requestContainer.payLoad);
      SendError(Net2WebAttendance.DAOs.WebSocketError.ServerError, clientId, requestContainer.seq, null);
    }

    /// <summary>
    /// delete a visitor
    /// </summary>
    /// <param name="deleteVisitor">the delete visitor job</param>
    private void DeleteVisitor(DeleteUserRequest deleteVisitor)
    {
      // The result code, Success included, goes back as the answer. The job's UserName and UserId
      // fill the client id and sequence positions of SendError. An update is requested only after
      // a successful delete.
      var operationResult = m_visitorController.DeleteVisitor(deleteVisitor.DeleteUser);
      if (operationResult == Net2WebAttendance.DAOs.WebSocketError.Success)
      {
        SendWebClientUpdates(false);
      }

      SendError(operationResult, deleteVisitor.UserName, deleteVisitor.UserId, null);
    }

    /// <summary>
    /// invite visitor
    /// </summary>
    /// <param name="requestContainer">the request container</param>
    /// <param name="clientId">the client id</param>
    /// <param name="isGuest">the client is a guest</param>
    private void InviteVisitor(IntoAccessWebSocketClientHandling.DAOs.WebClientRequestContainer requestContainer,
      string clientId, bool isGuest)
    {
      // Guests may invite visitors but not with tokens. A guest invitation that carries any token
      // is logged and refused.
      var visitor = JsonConvert.DeserializeObject<Net2WebAttendance.DAOs.Visitor>(requestContainer.payLoad);
      if (visitor != null)
      {
        if (isGuest && visitor.Tokens != null && visitor.Tokens.Length != 0)
        {
          // guests are not allowed to assign tokens
          log.Error(StringTable.Resource394() + visitor.ToString() + StringTable.Resource395());
          for (int i = 0; i < visitor.Tokens.Length; i++)
          {
            log.Error(StringTable.Resource396() + visitor.Tokens[i].ToString() + StringTable.Resource203());
          }

          SendError(Net2WebAttendance.DAOs.WebSocketError.ServerError, clientId, requestContainer.seq, null);
          return;
        }

        m_mainQueue.A(new VisitorUpdateRequest(clientId, visitor, requestContainer.seq));
        return;
      }

      log.ErrorFormat(StringTable.Resource397(), requestContainer.payLoad);
      SendError(Net2WebAttendance.DAOs.WebSocketError.ServerError, clientId, requestContainer.seq, null);
    }

    /// <summary>
    /// process the incoming visitor request
    /// </summary>
    /// <param name="visitorChange">the visitor change job</param>
    private void IncomingVisitorChange(VisitorUpdateRequest visitorChange)
    {
      // An exception from AddVisitor becomes a ServerError answer. An exception from the sign in
      // step below is not caught here and reaches the catch in ReceivedProcessing.
      Net2WebAttendance.DAOs.WebSocketError operationResult;
      Net2UserInfo net2UserInfo = null;
      try
      {
        operationResult =
          m_visitorController.AddVisitor(visitorChange.Visitor, out net2UserInfo);
      }
      catch (Exception exception)
      {
        // A visitor that validation refuses gets the error answer.
        log.Warn(exception.Message);
        operationResult = Net2WebAttendance.DAOs.WebSocketError.ServerError;
      }
      if (operationResult == Net2WebAttendance.DAOs.WebSocketError.Success && net2UserInfo != null)
      {
        AddCompanyVisitorSettingsIfRequired(net2UserInfo, visitorChange.Visitor);

        SendWebClientUpdates(false);
        SendError(Net2WebAttendance.DAOs.WebSocketError.Success, visitorChange.VisitorName,
          visitorChange.VisitorId, null);
        return;
      }

      log.InfoFormat(StringTable.Resource398(), operationResult,
        visitorChange.Visitor.FirstName, visitorChange.Visitor.Surname);
      SendError(operationResult, visitorChange.VisitorName, visitorChange.VisitorId, null);
    }

    /// <summary>
    /// visitor details request
    /// </summary>
    /// <param name="requestContainer">the request container</param>
    /// <param name="clientId">the client id</param>
    private void IncomingVisitorDetailsRequest(IntoAccessWebSocketClientHandling.DAOs.WebClientRequestContainer requestContainer,
      string clientId)
    {
      // A null payload gets an error answer at once; a valid one hands a UserClockMessage to
      // m_mainQueue for VisitorDetailsRequest.
      var userIdInfo =
        JsonConvert.DeserializeObject<Net2WebAttendance.DAOs.UserIdInfo>(requestContainer.payLoad);
      if (userIdInfo != null)
      {
        m_mainQueue.A(new UserClockMessage(clientId, userIdInfo, requestContainer.seq));
        return;
      }

      log.ErrorFormat(StringTable.Resource399(), requestContainer.payLoad);
      SendError(Net2WebAttendance.DAOs.WebSocketError.ServerError, clientId, requestContainer.seq, null);
    }

    /// <summary>
    /// Visitor details request
    /// </summary>
    /// <param name="visitorDetailsRequest"></param>
    private void VisitorDetailsRequest(UserClockMessage visitorDetailsRequest)
    {
      // The visitor data is completed with the live presence before it is sent back under the
      // request's sequence number.
      var visitorInfo = m_visitorController.GetVisitorInfo(visitorDetailsRequest.User().userId);
      if (visitorInfo != null)
      {
        AddVisitorDetailsToAUserPresenceInfo(visitorInfo);
        var visitorInfoAnswer =
          new Net2WebAttendance.DAOs.VisitorInfoAnswer(visitorDetailsRequest.Sequence());
        visitorInfoAnswer.payLoad = visitorInfo;
        SendJson(JsonConvert.SerializeObject(visitorInfoAnswer), visitorDetailsRequest.Label());
        return;
      }

      log.ErrorFormat(StringTable.Resource400(), visitorDetailsRequest.User().userId);
      SendError(Net2WebAttendance.DAOs.WebSocketError.ServerError,
        visitorDetailsRequest.Label(), visitorDetailsRequest.Sequence(), null);
    }

    /// <summary>
    /// update visitor
    /// </summary>
    /// <param name="requestContainer">the request container</param>
    /// <param name="clientId">the client id</param>
    private void UpdateVisitor(IntoAccessWebSocketClientHandling.DAOs.WebClientRequestContainer requestContainer, string clientId)
    {
      // Same shape as InviteVisitor but without the guest token check, because IncomingRequest
      // already refuses visitor updates from guests.
      var visitor = JsonConvert.DeserializeObject<Net2WebAttendance.DAOs.Visitor>(requestContainer.payLoad);
      if (visitor != null)
      {
        m_mainQueue.A(new VisitorRequest(clientId, visitor, requestContainer.seq));
        return;
      }

      log.ErrorFormat(StringTable.Resource397(), requestContainer.payLoad);
      SendError(Net2WebAttendance.DAOs.WebSocketError.ServerError, clientId, requestContainer.seq, null);
    }

    /// <summary>
    /// update the visitor information
    /// </summary>
    /// <param name="visitorUpdate">the visitor update</param>
    private void VisitorUpdate(VisitorRequest visitorUpdate)
    {
      // After a successful update, the visitor's requested presence is applied like a presence
      // request. An update is sent only if the visitor is in the current list. The answer is
      // always sent.
      Net2WebAttendance.DAOs.WebSocketError operationResult;
      try
      {
        operationResult = m_visitorController.UpdateVisitor(visitorUpdate.Visitor);
      }
      catch (Exception exception)
      {
        // A visitor that validation refuses gets the error answer.
        log.Warn(exception.Message);
        operationResult = Net2WebAttendance.DAOs.WebSocketError.ServerError;
      }
      if (operationResult == Net2WebAttendance.DAOs.WebSocketError.Success)
      {
        var userPresence = new UserPresence
        {
          Area = visitorUpdate.Visitor.Area,
          Present = visitorUpdate.Visitor.Present,
          UserId = visitorUpdate.Visitor.id
        };
        if (SignInSignOutUser(userPresence))
        {
          SendWebClientUpdates(false);
        }
      }
      else
      {
        log.InfoFormat(StringTable.Resource401(), operationResult,
          visitorUpdate.Visitor.FirstName, visitorUpdate.Visitor.Surname);
      }

      SendError(operationResult, visitorUpdate.VisitorName, visitorUpdate.VisitorId, null);
    }

    /// <summary>
    /// sign in sign out the user
    /// </summary>
    /// <param name="userPresence">the user presence</param>
    private bool SignInSignOutUser(UserPresence userPresence)
    {
      // Users missing from the last update cannot be signed in or out; that case returns false.
      var userPresenceInfo = m_userPresenceInfos.Find(item => item.id == userPresence.UserId);
      if (userPresenceInfo == null)
      {
        log.WarnFormat(StringTable.Resource402(), userPresence.UserId);
        return false;
      }

      if (m_clockMode)
      {
        Sign_Out_User(userPresenceInfo, userPresence);
      }
      else
      {
        Sign_In_Out_User(userPresenceInfo, userPresence);
      }

      return true;
    }

    /// <summary>
    /// sign a new visitor in if required
    /// </summary>
    /// <param name="net2UserInfo">the user info from Net2</param>
    /// <param name="visitor">the visitor web socket object</param>
    private void AddCompanyVisitorSettingsIfRequired(Net2UserInfo net2UserInfo, Net2WebAttendance.DAOs.Visitor visitor)
    {
      // Only visitors created as present are signed in; the door search depends on clock mode.
      log.DebugFormat(StringTable.Resource403(), visitor.ToString());
      if (visitor.Present)
      {
        if (m_clockMode)
        {
          SignUserInUsingTwoDoors(net2UserInfo, visitor);
          return;
        }

        SignUserInUsingOneDoor(net2UserInfo, visitor);
      }
    }

    /// <summary>
    /// sign the visitor in, in clock mode
    /// </summary>
    /// <param name="net2UserInfo">the Net2 User Info</param>
    /// <param name="visitor">the visitor web socket object</param>
    private void SignUserInUsingTwoDoors(Net2UserInfo net2UserInfo, Net2WebAttendance.DAOs.Visitor visitor)
    {
      // Clock mode sign in goes through a lock controller door of the marker building, or of the
      // whole site. With no such door it throws.
      Building building = null;
      if (!string.IsNullOrWhiteSpace(visitor.Area) && visitor.Area.StartsWith(StringTable.Resource287()) &&
          visitor.Area.EndsWith(StringTable.Resource288()))
      {
        building = DetermineBuildingBasedOnMarkerDescription(visitor.Area);
      }

      var useEntranceDoor = DetermineExitAreaBasedOnSecondDoor(building);
      if (useEntranceDoor != null)
      {
        m_net2XS.A(net2UserInfo.UserId, true);
        m_netXSXS.LogAccessDecision(useEntranceDoor.Serial,
          useEntranceDoor.SubAddress, net2UserInfo.UserId,
          net2UserInfo.GetFullName(true), true);
        return;
      }

      throw new Exception(StringTable.Resource404());
    }

    /// <summary>
    /// sign the visitor in
    /// </summary>
    /// <param name="net2UserInfo">the user info from Net2</param>
    /// <param name="visitor">the visitor web socket object</param>
    private void SignUserInUsingOneDoor(Net2UserInfo net2UserInfo,
      Net2WebAttendance.DAOs.Visitor visitor)
    {
      // Single click or no area means any entrance. A marker area means that building's entrance,
      // and any other text is an area name. With no door found it throws.
      UserPresenceLogData userPresenceLogData = null;
      if (m_singleClickSetting || String.IsNullOrWhiteSpace(visitor.Area))
      {
        userPresenceLogData = DetermineEntranceArea();
      }
      else if (visitor.Area.StartsWith(StringTable.Resource287()) && visitor.Area.EndsWith(StringTable.Resource288()))
      {
        userPresenceLogData = DetermineAreaBasedOnMarkerDescription(visitor.Area);
      }
      else
      {
        userPresenceLogData = DetermineAreaBasedOnAreaId(visitor.Area);
      }

      if (userPresenceLogData == null)
      {
        throw new Exception(StringTable.Resource405());
      }

      log.DebugFormat(StringTable.Resource406(), new object[] {visitor.ToString(),
        visitor.Present ? StringTable.Resource408() : StringTable.Resource407(),
        userPresenceLogData.Serial, userPresenceLogData.SubAddress});
      m_netXSXS.LogAccessEventWithUser(userPresenceLogData.Serial, userPresenceLogData.SubAddress,
        net2UserInfo.UserId, visitor.Present);
    }

    /// <summary>
    /// schedule a reconnect of the web socket
    /// </summary>
    private void m_out_timer_Tick1()
    {
      // m_retryInSecs times 1000 is passed as milliseconds together with Reconnect; for example, 8
      // s gives 8000.
      m_scheduler.a((double)(m_retryInSecs * 1000), new Scheduler.ScheduleCallback(Reconnect), null);
    }

    /// <summary>
    /// on network failure detected
    /// </summary>
    private void OnNetworkFailureDetected()
    {
      // The state only chooses the log level. Then the current delay is used and doubled while it
      // is below 64. Failures in a row thus wait 1, 2, 4, 8, 16, 32, 64, 64 seconds.
      switch (m_retryState)
      {
        case RetryState.Failed:
          log.ErrorFormat(StringTable.Resource409(), m_retryInSecs);
          m_retryState = RetryState.Retrying;
          break;
        case RetryState.Initial:
          log.WarnFormat(StringTable.Resource410(), m_retryInSecs);
          m_retryState = RetryState.Retrying;
          break;
        case RetryState.Retrying:
          log.WarnFormat(StringTable.Resource411(), m_retryInSecs);
          break;
      }

      // increase the waiting time
      m_out_timer_Tick1();
      if (m_retryInSecs < 64)
      {
        m_retryInSecs *= 2;
      }
    }

    /// <summary>
    /// On Network Access Detected
    /// </summary>
    private void OnNetworkAccessDetected()
    {
      // A working connection resets the delay to 1 s. The state becomes Failed, so the next
      // failure is logged as an error, while Initial applies only before the first success.
      log.Info(StringTable.Resource412());

      // reset the delay
      m_retryInSecs = 1;
      m_retryState = RetryState.Failed;
    }

    /// <summary>
    /// send the changes to all clients
    /// </summary>
    private void SendNewUpdates()
    {
      // Nothing is sent while the socket client is missing or its A() is false. The lists stay in
      // their fields, but the next update replaces them.
      if (m_webSocketBackend == null || !((IWebSocketClient)m_webSocketBackend).A())
      {
        return;
      }

      var webSocketPeopleData = new Net2WebAttendance.DAOs.WebSocketPeopleData(m_seq++);
      webSocketPeopleData.payLoad = new Net2WebAttendance.DAOs.PeopleDataPayload();
      webSocketPeopleData.payLoad.init = false;
      webSocketPeopleData.payLoad.create = m_webClientUpdates;
      webSocketPeopleData.payLoad.update = m_webClientUpdatesJson;
      webSocketPeopleData.payLoad.delete = m_webClientDeleteIds;
      if (m_webClientUpdates.Count > 0 || m_webClientUpdatesJson.Count > 0 || m_webClientDeleteIds.Count > 0)
      {
        if ((m_logDetails & 1) == 1)
        {
          log.DebugFormat(StringTable.Resource413(), m_webClientUpdates.Count, m_webClientUpdatesJson.Count,
            m_webClientDeleteIds.Count);
        }
      }

      SendJson(JsonConvert.SerializeObject(webSocketPeopleData), StringTable.Resource10());
    }

    /// <summary>
    /// send the changed mapping to all clients
    /// </summary>
    private void OnMappingChanged(StatusMessage job)
    {
      // Switch.Off resends the department names and Switch.On the area names, both to all clients.
      if (job.Payload() == Switch.Off)
      {
        log.Debug(StringTable.Resource414());
        SendInitialPresenceStatusUpdate(StringTable.Resource10());
        return;
      }

      if (job.Payload() == Switch.On)
      {
        log.Debug(StringTable.Resource415());
        SendInitialMarkerStatusUpdate(StringTable.Resource10());
      }
    }

    /// <summary>
    /// load the web client defaults
    /// </summary>
    private void DetermineCompanySettings()
    {
      // Defaults files are picked from the base directory by a name pattern and loaded only with a
      // pro licence. Each file is parsed and stored as compact JSON under the identifier from the
      // first regex group, trimmed. A file that fails to parse is logged and skipped, and a later
      // file with the same identifier replaces an earlier one.
      m_webClientDefaults = new Dictionary<string, string>();
      var possibleFiles = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory,
        string.Format(StringTable.Resource416(), StringTable.Resource417()));
      var regex =
        new Regex(string.Format(StringTable.Resource416().Replace(StringTable.Resource203(), StringTable.Resource418()), StringTable.Resource419()));
      foreach (var possibleFile in possibleFiles)
      {
        var defaultsJsonWithPathName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
          possibleFile);
        if (m_proVersion && File.Exists(defaultsJsonWithPathName))
        {
          try
          {
            var company = JObject.Parse(File.ReadAllText(defaultsJsonWithPathName))
              .ToString(Newtonsoft.Json.Formatting.None);
            var match = regex.Match(possibleFile);
            if (match != null && match.Success)
            {
              var identifier = match.Groups[1].Value.Trim();
              m_webClientDefaults[identifier] = company;
            }
          }
          catch (Exception exception)
          {
            log.WarnFormat(StringTable.Resource420(), StringTable.Resource416(),
              exception.Message);
          }
        }
      }
    }

    /// <summary>
    /// report request
    /// </summary>
    /// <param name="clientId">the client id</param>
    /// <param name="requestContainer">the web client request container</param>
    private void GetProPayLoadReportData(
      string clientId, IntoAccessWebSocketClientHandling.DAOs.WebClientRequestContainer requestContainer)
    {
      var proReportData = JsonConvert.DeserializeObject<Net2WebAttendance.DAOs.ReportData>(
        requestContainer.payLoad);
      // A report request needs both data and header. Valid requests become a ReportRequest job for
      // the worker.
      if (proReportData != null && proReportData.data != null && proReportData.header != null)
      {
        m_mainQueue.A(new ReportRequest(clientId, proReportData));
        return;
      }

      log.ErrorFormat(StringTable.Resource421(), requestContainer.payLoad);
      SendError(Net2WebAttendance.DAOs.WebSocketError.ServerError, clientId, requestContainer.seq, null);
    }

    /// <summary>
    /// create the report in the background
    /// </summary>
    private void ProcessProPayloadReportType(ReportRequest job)
    {
      // Images are attached on the worker, which reads the presence list. The report itself is
      // written on a separate Task so the loop is not held up. Report types other than CSV or the
      // two PDF types produce no answer.
      foreach (var reportRow in job.ReportData.data)
      {
        var userPresenceInfo = m_userPresenceInfos.Find(item => item.id == reportRow.id);
        if (userPresenceInfo == null)
        {
          log.WarnFormat(StringTable.Resource422(), reportRow.id);
        }
        else if (!string.IsNullOrEmpty(userPresenceInfo.image))
        {
          reportRow.image = ImageLoader.ToImage(userPresenceInfo.image);
        }
      }

      var backgroundTask = new Task(() =>
      {
        IBytesSource reportWriter = null;
        var reportType = job.ReportData.header.reportType;
        if (reportType == StringTable.Resource371())
        {
          reportWriter = new CsvReportWriter(job.ReportData);
        }
        else if (reportType == StringTable.Resource372() || reportType == StringTable.Resource373())
        {
          reportWriter = new PdfReportWriter(job.ReportData);
        }

        if (reportWriter != null)
        {
          ProPayLoadReportData(job.ReportName, job.ReportData.header.reportType, reportWriter.GetBytes());
        }
      });
      backgroundTask.Start();
    }

    /// <summary>
    /// user presence change request
    /// </summary>
    /// <param name="clientId">the client id</param>
    /// <param name="requestContainer">the web client request container</param>
    /// <param name="webClientUserRights">the rights of the client</param>
    private void UserPresenceRequest(string clientId,
      IntoAccessWebSocketClientHandling.DAOs.WebClientRequestContainer requestContainer,
      WebClientUserRights webClientUserRights)
    {
      // A null payload is refused at once. A valid one hands a PresenceRequest carrying the
      // client's rights to m_mainQueue.
      var userPresence = JsonConvert.DeserializeObject<UserPresence>(requestContainer.payLoad);
      if (userPresence != null)
      {
        m_mainQueue.A(new PresenceRequest(clientId, userPresence, webClientUserRights, requestContainer.seq));
        return;
      }

      log.ErrorFormat(StringTable.Resource423(), requestContainer.payLoad);
      SendError(Net2WebAttendance.DAOs.WebSocketError.ServerError, clientId, requestContainer.seq, null);
    }

    /// <summary>
    /// process a user presence change request
    /// </summary>
    private void ProcessUserPresenceRequest(PresenceRequest job)
    {
      // Users with the global right may change anyone, and users with the personal right may
      // change only themselves. A Success answer is sent even when the sign-in routine finds no
      // door and writes nothing.
      var userPresenceInfo = m_userPresenceInfos.Find(item => item.id == job.UserPresence.UserId);
      if (userPresenceInfo == null)
      {
        log.WarnFormat(StringTable.Resource402(), job.UserPresence.UserId);
        return;
      }

      var userRights = job.UserRights;
      if (userRights.hasGlobalModifyRight ||
          userRights.hasPersonalModifyRight && userRights.WebClientUserId == job.UserPresence.UserId)
      {
        if (m_clockMode)
        {
          Sign_Out_User(userPresenceInfo, job.UserPresence);
        }
        else
        {
          Sign_In_Out_User(userPresenceInfo, job.UserPresence);
        }

        SendWebClientUpdates(false);
        SendError(Net2WebAttendance.DAOs.WebSocketError.Success, job.PresenceName, job.PresenceId, null);
        return;
      }

      log.WarnFormat(StringTable.Resource424(), userRights.WebClientUserId, job.UserPresence.UserId);
      SendError(Net2WebAttendance.DAOs.WebSocketError.NotAllowed, job.PresenceName, job.PresenceId, null);
    }

    /// <summary>
    /// the time of the next scheduled sign out
    /// </summary>
    public DateTime GetResetTime()
    {
      // A postponed date, when set, takes priority over the regular scheduled date.
      if (m_currentScheduledReportDate.HasValue)
      {
        return m_currentScheduledReportDate.Value;
      }

      return m_scheduledReportDate;
    }

    /// <summary>
    /// perform the scheduled sign out
    /// </summary>
    private void ProcessUserViewUpdate()
    {
      // Checked on every update, so the sign out happens on the first update at or after the due
      // time. When the postponement has already reached its cap, the sign out is skipped and only
      // logged. Either way, the next date is computed and the postponement is cleared in memory
      // and in the database.
      var dateTime = GetResetTime();
      if (m_scheduledReportDataRequired && dateTime <= DateTime.Now)
      {
        if (CanScheduledReportDateBeApplied())
        {
          log.Debug(StringTable.Resource425());
        }
        else
        {
          log.Debug(StringTable.Resource426());
          foreach (var building in m_buildings)
          {
            SignUserOutDueToTimeout(building.name);
          }
        }

        // calculate the next date
        IncreaseScheduledReportDate();

        // clear the postponed date
        m_currentScheduledReportDate = default(Nullable<DateTime>);

        m_netXSXS.SetTimestamp(m_currentScheduledReportDate);
      }
    }

    /// <summary>
    /// calculate the next scheduled sign out
    /// </summary>
    private void IncreaseScheduledReportDate()
    {
      // Takes today's date at the configured time, and the next day if that time has already
      // passed. For example, a time of 18:00 at 19:30 gives tomorrow 18:00, while exactly now
      // stays today.
      var now = DateTime.Now;
      var time = m_settings.GetAutoClearTime();
      m_scheduledReportDate = new DateTime(now.Year, now.Month, now.Day, time.Hour, time.Minute, time.Second);
      if (m_scheduledReportDate < now)
      {
        m_scheduledReportDate = m_scheduledReportDate.Add(new TimeSpan(1, 0, 0, 0));
      }

      log.DebugFormat(StringTable.Resource427(), m_scheduledReportDate);
    }

    /// <summary>
    /// postpone the scheduled sign out
    /// </summary>
    private void VisitorModeChanged(ThreeValueResult job)
    {
      // Postponing only starts when the sign out is due within the next 60 minutes. Further out,
      // m_net2XS.A(serial, sub address) is called, but only when no postponement is active. After
      // a postponement, any further one within 60 minutes is refused. Each one adds
      // m_backOfficeMonthSetting hours, capped at m_sqlTimeOut hours after the scheduled date. For
      // example, with 18:00, 2 and 5, the steps give 20:00, 22:00 and then 23:00 instead of 24:00.
      if (m_scheduledReportDataRequired)
      {
        try
        {
          var userView = m_net2XS.A(job.Third, false, true);
          log.DebugFormat(StringTable.Resource428(), userView.DisplayName, job.Third);
          var adjustedScheduledReportDate = GetResetTime();
          if (adjustedScheduledReportDate > DateTime.Now.Add(new TimeSpan(0, 60, 0)))
          {
            log.DebugFormat(StringTable.Resource429(), adjustedScheduledReportDate);
            if (adjustedScheduledReportDate == m_scheduledReportDate)
            {
              m_net2XS.A(job.First, job.Second);
            }

            return;
          }

          if (m_lastValueScheduledReportDateWasSetTo >
              DateTime.Now.Subtract(new TimeSpan(0, 60, 0)))
          {
            log.DebugFormat(StringTable.Resource430(), m_lastValueScheduledReportDateWasSetTo);
            return;
          }

          m_lastValueScheduledReportDateWasSetTo = DateTime.Now;
          if (!m_currentScheduledReportDate.HasValue)
          {
            m_currentScheduledReportDate = m_scheduledReportDate.Add(new TimeSpan(m_backOfficeMonthSetting, 0, 0));
          }
          else
          {
            m_currentScheduledReportDate = m_currentScheduledReportDate.Value.Add(
              new TimeSpan(m_backOfficeMonthSetting, 0, 0));
          }

          // check for limit
          var difference = m_currentScheduledReportDate.Value.Subtract(m_scheduledReportDate);
          if (difference.TotalHours > m_sqlTimeOut)
          {
            m_currentScheduledReportDate = m_scheduledReportDate.Add(new TimeSpan(m_sqlTimeOut, 0, 0));
          }

          m_netXSXS.SetTimestamp(m_currentScheduledReportDate);
          log.DebugFormat(StringTable.Resource431(), m_currentScheduledReportDate, CanScheduledReportDateBeApplied());
        }
        catch (Exception exception)
        {
          log.ErrorFormat(StringTable.Resource432(), exception.Message);
        }
      }
    }

    /// <summary>
    /// has the postponed date reached the limit
    /// </summary>
    private bool CanScheduledReportDateBeApplied()
    {
      // True once the postponed date has reached the cap of m_sqlTimeOut hours past the scheduled
      // date, for example 23:00 for 18:00 with a cap of 5.
      if (m_currentScheduledReportDate.HasValue)
      {
        var time = m_scheduledReportDate.Add(new TimeSpan(m_sqlTimeOut, 0, 0));
        if (m_currentScheduledReportDate >= time)
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// update the output relay of a building
    /// </summary>
    private void UpdateOutputRelay(BuildingAccessResult job)
    {
      // The combined relay and alarm state is taken before and after the change, and clients are
      // told only when it flips.
      var wasActive = IsAnyRelayOutput() || IsAnyAlarmActive();
      if (m_toggleIoNumberMapping.ContainsKey(job.BuildingName))
      {
        m_toggleIoNumberMapping[job.BuildingName].Active = job.IsGeneric;
      }

      var isActive = IsAnyRelayOutput() || IsAnyAlarmActive();
      if (isActive != wasActive)
      {
        SendBuildingHasUsersUpdate(isActive, StringTable.Resource10());
      }
    }

    /// <summary>
    /// is any output relay on
    /// </summary>
    private bool IsAnyRelayOutput()
    {
      // Reads each relay's Output state; UpdateOutputRelay sets Active.
      foreach (var outputRelay in m_toggleIoNumberMapping)
      {
        if (outputRelay.Value.Output)
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// is any alarm active
    /// </summary>
    private bool IsAnyAlarmActive()
    {
      foreach (var alarmController in m_alarmACUHandling)
      {
        if (alarmController.Value.IsAlarmActive)
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// sign all users of a building out
    /// </summary>
    private void OnBuildingTimeout(MessageResult job)
    {
      // The message text is the building name taken from the poller's Name.
      log.InfoFormat(StringTable.Resource433(), job.Message);
      SignUserOutDueToTimeout(job.Message);
    }

    /// <summary>
    /// flush the alarm events of a building
    /// </summary>
    private void FlushAlarmEvents(TextMessage job)
    {
      // Names with no alarm controller are ignored.
      if (m_alarmACUHandling.ContainsKey(job.Text()))
      {
        m_alarmACUHandling[job.Text()].FlushEvents();
      }
    }

    /// <summary>
    /// arm or disarm the alarm of a building
    /// </summary>
    private void UpdateAlarmArmed(BuildingAccessResult job)
    {
      // The alarm is armed when the building is empty, because the flag carries true for empty
      // buildings. Timeouts and expired events are then checked with the new armed state.
      if (m_alarmACUHandling.ContainsKey(job.BuildingName))
      {
        m_alarmACUHandling[job.BuildingName].IsArmed = job.IsGeneric;
        m_alarmACUHandling[job.BuildingName].CheckTimeouts();
        m_alarmACUHandling[job.BuildingName].RemoveExpiredEvents(-1);
      }
    }

    /// <summary>
    /// alarm armed, schedule the timed output
    /// </summary>
    private void Alarm_Acu_Toggle_Io_Query_Required(object source, System.EventArgs e)
    {
      // AlarmOnDelay is multiplied by 1000 before it is passed to m_scheduler.a; for example, 30
      // gives 30000. The callback then hands a PresenceStatusMessage with true for the building to
      // m_mainQueue.
      var alarmController = source as AlarmController;
      var building = alarmController.BuildingName;
      log.DebugFormat(StringTable.Resource434(), alarmController.AlarmOnDelay, building, alarmController.AcuSerial);
      m_scheduler.a((double)(alarmController.AlarmOnDelay * 1000),
        new Scheduler.ScheduleCallback(TriggerSensedPullOnHoldQuery), building);
    }

    /// <summary>
    /// alarm event handled, sign the user out
    /// </summary>
    private void I_out_timer_Tick(object source, System.EventArgs e)
    {
      // The source is cast to ClockEventMessage. Its Mode() value fills the user id position in
      // both calls, and the access event is written with false as its last argument.
      var clockEvent = source as ClockEventMessage;
      m_netXSXS.LogAccessEventWithUser(clockEvent.Serial(), (int)clockEvent.SubAddress(),
        clockEvent.Mode(), false);
      m_netXSXS.ResetReader(clockEvent.Serial(), clockEvent.SubAddress(),
        clockEvent.Mode(), clockEvent.Flags());
      SendWebClientUpdates(false);
    }

    /// <summary>
    /// alarm events flushed, schedule the next flush
    /// </summary>
    private void Alarm_Acu_Toggle_Io_Update_Required(object source, System.EventArgs e)
    {
      // The flushed building's name goes to m_scheduler.a with AlarmRetryDelayMs, and
      // TriggerAlarmFlush turns it into a TextMessage job.
      var building = (source as AlarmController).BuildingName;
      m_scheduler.a((double)AlarmRetryDelayMs, new Scheduler.ScheduleCallback(TriggerAlarmFlush), building);
    }

    /// <summary>
    /// alarm state changed
    /// </summary>
    private void IoPulseHasHappened(object source, System.EventArgs e)
    {
      // Passes the controller's current alarm state to SetAlarmActive through m_mainQueue.
      var alarmController = source as AlarmController;
      m_mainQueue.A(new AccessFlagResult(alarmController.IsAlarmActive, alarmController.BuildingName));
    }

    /// <summary>
    /// enqueue the timed output of a building
    /// </summary>
    private void TriggerSensedPullOnHoldQuery(Object scheduler_event_args)
    {
      var building = scheduler_event_args as string;
      m_mainQueue.A(new PresenceStatusMessage(true, building));
    }

    /// <summary>
    /// apply the timed output of a building
    /// </summary>
    private void ApplyTimedOutput(PresenceStatusMessage job)
    {
      // Names with no alarm controller are ignored.
      if (m_alarmACUHandling.ContainsKey(job.Area()))
      {
        m_alarmACUHandling[job.Area()].ApplyTimedOutput(job.IsPresent());
      }
    }

    /// <summary>
    /// set the alarm state of a building
    /// </summary>
    private void SetAlarmActive(AccessFlagResult job)
    {
      // Unlike UpdateOutputRelay, this broadcasts the combined state after every change it
      // handles.
      if (m_alarmACUHandling.ContainsKey(job.Label))
      {
        m_alarmACUHandling[job.Label].SetAlarmActive(job.IsEnabled);
        var isActive = IsAnyAlarmActive() || IsAnyRelayOutput();
        SendBuildingHasUsersUpdate(isActive, StringTable.Resource10());
      }
    }

    /// <summary>
    /// pass a clock event to the alarm acu of the building
    /// </summary>
    private void HandleClockEvent(ClockEventMessage job)
    {
      // The sub address is set to 1, or to 2 when the sub address 1 direction leads outside. An
      // unknown serial keeps 1 and is logged.
      if (m_alarmACUHandling.ContainsKey(job.Name()))
      {
        job.SetSubAddress((short)1);
        DeviceRecord deviceRecord;
        if (m_deviceRecords.TryGetValue(job.Serial(), out deviceRecord) && deviceRecord != null)
        {
          if (deviceRecord.GetAccessToOutsideWorldBasedOnSubAddress(1))
          {
            job.SetSubAddress((short)2);
          }
        }
        else
        {
          log.WarnFormat(StringTable.Resource435(), job.Serial());
        }

        m_alarmACUHandling[job.Name()].AddOrUpdateDoorEvent(job);
      }
    }

    /// <summary>
    /// reconnect the web socket
    /// </summary>
    private void Reconnect(object state)
    {
      // Skipped once the worker loop has ended, so no reconnect runs during shutdown.
      if (m_mainThreadRunning)
      {
        ((IWebSocketClient)m_webSocketBackend).a();
      }
    }

    #endregion Methods

    #region Enumerations

    /// <summary>
    /// state of the connection retries
    /// </summary>
    private enum RetryState
    {
      /// <summary>
      /// Initial is left on the first failure. After every successful connection the state is
      /// Failed, and Retrying lasts through a run of failures.
      /// </summary>
      Initial,
      Failed,
      Retrying
    }

    #endregion Enumerations
  }
}

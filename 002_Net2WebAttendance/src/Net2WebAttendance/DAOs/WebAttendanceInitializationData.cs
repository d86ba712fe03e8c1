/*
 * Describes the start-up data for a web attendance client: app name, edition flag, role, company
 * info, PIN length, marker images, buildings with their doors, visitor settings, user field names,
 * client defaults and report type. Door and Building form the nested building list.
 * WebSocketBackendInitializationData carries this object as its payload.
 */
namespace Net2WebAttendance.DAOs
{
    using System.Collections.Generic;
    using IntoAccessWebSocketClientHandling.DAOs;

    public class Door
    {
        //
        // Properties
        //
        public string name { get; set; }
        public int address { get; set; }
    }

    public class Building
    {
        //
        // Properties
        //
        public string name { get; set; }
        public List<Door> doors { get; set; }
    }

    public class WebAttendanceInitializationData
    {
        //
        // Properties
        //

        public string appName { get; set; }

        public bool isPro { get; set; }

        public int changeOwnStateRole { get; set; }

        public bool clockMode { get; set; }

        public CompanyInfo companyInfo { get; set; }

        public int pinLength { get; set; }

        public List<MarkerImageInfo> markers { get; set; }

        public bool singleClick { get; set; }

        public string extraField { get; set; }

        public List<Building> buildings { get; set; }

        /// <summary>
        /// Reads companyInfo.text and companyInfo.logo without a null check, so companyInfo must be
        /// set before this is called. A null markers list prints as 0, and buildings, visitors and
        /// the later members are not printed.
        /// </summary>
        public override string ToString()
        {
            return string.Format(
                "isPro: {0}, companyText: '{1}', hasLogo: {2}, appName: {3}, changeOwnStateRole: {4}, clockMode: {5}, numMarkerImages: {6}. ",
                this.isPro,
                this.companyInfo.text,
                this.companyInfo.logo != null,
                this.appName,
                this.changeOwnStateRole,
                this.clockMode,
                this.markers != null ? this.markers.Count : 0);
        }

        
        public VisitorSettings visitors { get; set; }


        public string[] userFields { get; set; }


        public string webClientDefaults { get; set; }

        public string reportType { get; set; }
    }
}

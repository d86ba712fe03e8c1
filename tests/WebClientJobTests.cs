/*
 * Runs end-to-end checks of the web client traffic. Each test starts a service with
 * ServiceHost.Started, connects WebClient sockets through the backend and reads their messages
 * with Await or Updates. Driver data changes through AccessDriver, either before the start via
 * configure or while the service runs via its events. Effects are checked in messages, in driver
 * state or in the service's private fields read by reflection. Message and request names come from
 * the text table, so they are placeholder texts compared by slot.
 */
using System;
using System.Linq;
using B;
using Xunit;

namespace Tests
{
    public class WebClientJobTests
    {
        /// <summary>
        /// Reads the current text of accessor Resource{slot} from the service's table.
        /// </summary>
        private static string T(int slot) => Texts.Of(ServiceHost.Table, "Resource" + slot);

        [Fact]
        public void RegisteredClientReceivesInitialisationDepartmentsAreasPeopleAndState()
        {
            using (var host = ServiceHost.Started())
            using (var client = new WebClient(host, 7))
            {
                Assert.NotNull(client.Await("backend_initialize"));
                // The departments list begins with a null entry, followed by the single seeded
                // department.
                Assert.Equal(new[] { null, "sales" }, client.Await(T(363))["payLoad"].ToObject<string[]>());
                Assert.Contains("office", client.Await(T(370))["payLoad"].ToObject<string[]>());
                var people = client.Await("people")["payLoad"];
                Assert.True((bool)people["init"]);
                // The first people message has init set and creates users 7 and 8 from the seeded
                // user rows; the ids are sorted because their order is not fixed.
                Assert.Equal(new[] { 7, 8 }, people["create"].Select(p => (int)p["id"]).OrderBy(id => id));
                Assert.Equal(T(368), (string)client.Await(T(367))["payLoad"]);
                client.Dispose();
                // Closing the socket must empty the service's m_webClients; WaitFor polls for this
                // for up to 10 seconds.
                Assert.True(ServiceHost.WaitFor(() => ServiceHost.Field<System.Collections.IDictionary>(host.Service, "m_webClients").Count == 0));
            }
        }

        [Fact]
        public void PresenceChangeInTheDriverIsPushedToEveryClient()
        {
            using (var host = ServiceHost.Started())
            using (var client = new WebClient(host, 7))
            using (var other = new WebClient(host, 8))
            {
                Assert.NotNull(client.Await("people"));
                // An access event on device 1001 naming user 8 must reach both clients as an
                // update marking user 8 present.
                AccessDriver.RaiseAcuEvent(DateTime.Now, 1, 20, 0, 1001, 1, 8, 0);
                foreach (var receiver in new[] { client, other })
                {
                    Assert.True(ServiceHost.WaitFor(() => receiver.Updates().Any(u => (int)u["id"] == 8 && (bool)u["present"])));
                }
            }
        }
    
        [Fact]
        public void PresenceChangeRequestSignsTheUserInAndReachesTheClients()
        {
            // A door whose From side alone is a secure area.
            using (var host = ServiceHost.Started(configure: h => AccessDriver.Devices[1002] = new Net2Base.DAO.DeviceRecord
            {
                SerialNumber = 1002, DoorName = "lab door", FromAreaName = "lab", ToAreaControllerType = Net2Base.DAO.DeviceRecord.ControllerType.Standard,
                FromAreaControllerType = Net2Base.DAO.DeviceRecord.ControllerType.SecureController
            }))
            using (var client = new WebClient(host, 7))
            {
                // Door 1002 is added in configure, so the service knows it from the start
                // alongside door 1001.
                Assert.NotNull(client.Await("people"));
                // Signing user 8 in to office must leave a last driver event log entry holding
                // 1001, 1 and 8 in that order, and the update must reach the client.
                client.Send(T(380), new { UserId = 8, Present = true, Area = "office" }, 4);
                Assert.Equal(0, (int)client.Await("error")["payLoad"]["errorNo"]);
                Assert.Contains("|1001|1|8|", AccessDriver.EventLog.Last());
                Assert.True(ServiceHost.WaitFor(() => client.Updates().Any(u => (int)u["id"] == 8 && (bool)u["present"])));
                client.Send(T(380), new { UserId = 7, Present = true, Area = "lab" }, 5);
                // lab lies only on door 1002's From side, so this request logs 1002 with 2
                // instead.
                Assert.True(ServiceHost.WaitFor(() => AccessDriver.EventLog.Last().Contains("|1002|2|7|")));
            }
        }

        [Fact]
        public void PresenceChangeOfAnotherUserIsRefusedWithoutRights()
        {
            using (var host = ServiceHost.Started())
            using (var client = new WebClient(host, 8))
            {
                Assert.NotNull(client.Await("people"));
                client.Send(T(380), new { UserId = 7, Present = true }, 4);
                // User 8 is not an operator in the seeded rows, so changing user 7 is refused with
                // errorNo 21, not the 22 seen for other refusals.
                Assert.Equal(21, (int)client.Await("error")["payLoad"]["errorNo"]);
            }
        }

        [Fact]
        public void CsvAndPdfReportsReachTheRequestingClient()
        {
            using (var host = ServiceHost.Started())
            using (var client = new WebClient(host, 7))
            {
                // The CSV writer formats each field with slot 567, so that slot gets a format; the PDF
                // writer needs a real font and encoding, and the logo's resource names.
                Texts.Set(ServiceHost.Table, 567, "\"{0}\"");
                Texts.Set(ServiceHost.Table, 570, "Helvetica");
                Texts.Set(ServiceHost.Table, 571, "Cp1252");
                Texts.Set(ServiceHost.Table, 2, "AlarmControl.Resources2");
                Texts.Set(ServiceHost.Table, 4, "Logo");
                Assert.NotNull(client.Await("people"));
                var report = new Net2WebAttendance.DAOs.ReportData
                {
                    header = new Net2WebAttendance.DAOs.ReportHeaderData
                    {
                        title = "presence", reportType = T(371),
                        columns = new Net2WebAttendance.DAOs.ReportColumnsHeaderData { Person = "who", State = "state" },
                        states = new Net2WebAttendance.DAOs.ReportStatesHeaderData { present = "in", absent = "out" }
                    },
                    data = new[] { new Net2WebAttendance.DAOs.ReportDataData { id = 7, name = "Ann Lee", present = true } }
                };
                // The same request name T(376) serves both formats: reportType T(371) gets a CSV
                // answer and T(372) a PDF, and both answers carry type T(376).
                client.Send(T(376), report);
                // The CSV answer is the T(374) prefix followed by base64 of UTF-8 bytes. With slot
                // 567 set to a quoted format, every field is quoted, fields are joined by T(532)
                // and lines by T(40).
                string csv = (string)client.Await(T(376))["payLoad"];
                Assert.Equal("\"who\"" + T(532) + "\"state\"" + T(40) + "\"Ann Lee\"" + T(532) + "\"in\"",
                    System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(csv.Substring(T(374).Length))));
                report.header.reportType = T(372);
                // Clear drops the CSV answer, so that Await, which takes the first message of a
                // type, finds the PDF answer that has the same type.
                client.Clear();
                client.Send(T(376), report);
                string pdf = (string)client.Await(T(376))["payLoad"];
                // The PDF answer has its own prefix, T(375), before the base64.
                byte[] bytes = Convert.FromBase64String(pdf.Substring(T(375).Length));
                // The page holds the table's row and the footer's page number.
                var reader = new iTextSharp.text.pdf.PdfReader(bytes);
                string page = System.Text.Encoding.ASCII.GetString(reader.GetPageContent(1));
                Assert.Contains("(Ann Lee)", page);
                // PDF page content writes text as literal strings in parentheses, so the page
                // number 1 appears directly followed by the text of slot 5.
                Assert.Contains("(1" + T(5), page);
                // The page total, drawn into a template after the last page, is one.
                var xobjects = reader.GetPageN(1).GetAsDict(iTextSharp.text.pdf.PdfName.Resources).GetAsDict(iTextSharp.text.pdf.PdfName.Xobject);
                // Searches the page's form XObjects for one whose content draws (1), the total
                // page count.
                Assert.Contains(xobjects.Keys.Select(key => (iTextSharp.text.pdf.PrStream)xobjects.GetAsStream(key)).Where(stream => iTextSharp.text.pdf.PdfName.Form.Equals(stream.GetAsName(iTextSharp.text.pdf.PdfName.Subtype))),
                    stream => System.Text.Encoding.ASCII.GetString(iTextSharp.text.pdf.PdfReader.GetStreamBytes(stream)).Contains("(1)"));
            }
        }

        [Fact]
        public void UnknownOrFailingRequestGetsTheErrorAnswer()
        {
            using (var host = ServiceHost.Started())
            using (var client = new WebClient(host, 7))
            {
                Assert.NotNull(client.Await("people"));
                client.Send("no such request", new { }, 9);
                var error = client.Await("error");
                // An unknown request type is answered with errorNo 22 and the request's own seq,
                // 9.
                Assert.Equal(22, (int)error["payLoad"]["errorNo"]);
                Assert.Equal(9, (int)error["seq"]);
                // Malformed requests, again and again, leave the service serving.
                for (int i = 0; i < 5; i++)
                {
                    // Raw non-JSON text has no seq, so only the later reply carrying seq 10 shows
                    // that messages are still being handled.
                    client.SendRaw("no json");
                }
                client.Send("no such request", new { }, 10);
                Assert.True(ServiceHost.WaitFor(() => client.Received.Any(m => m.Contains("\"seq\":10"))));
            }
        }

        [Fact]
        public void RequestIsServedOnceTheOperatorsLoadAfterAFailedLoadAtTheStart()
        {
            // The operator id query fails while the service starts and is cleared afterwards; the
            // request by operator 7 must still succeed.
            using (var host = ServiceHost.Started(configure: h => AccessDriver.FailingQuery = typeof(Net2WebAttendance.DAOs.QueryGetAllOperatorIds)))
            using (var client = new WebClient(host, 7))
            {
                Assert.NotNull(client.Await("people"));
                AccessDriver.FailingQuery = null;
                client.Send(T(380), new { UserId = 8, Present = true, Area = "office" }, 4);
                Assert.Equal(0, (int)client.Await("error")["payLoad"]["errorNo"]);
            }
        }

        [Fact]
        public void RequestOfAClientTheServiceDoesNotKnowGetsTheRedirect()
        {
            using (var host = ServiceHost.Started())
            using (var client = new WebClient(host, 7))
            {
                Assert.NotNull(client.Await("people"));
                // The service restarts while the client stays with the backend, so it no longer knows the client.
                host.Restart();
                client.Clear();
                client.Send(T(380), new { UserId = 7, Present = true });
                // Instead of an answer, the client receives a message that contains T(358).
                Assert.True(ServiceHost.WaitFor(() => client.Received.Any(m => m.Contains(T(358)))));
            }
        }

        [Fact]
        public void ServiceReconnectsToTheBackendAfterTheNetworkIsLost()
        {
            using (var host = ServiceHost.Started())
            {
                // The backend is closed and reopened on the same port. The service must reconnect
                // by itself within 15 seconds, and a new client then gets its people list.
                host.RestartBackend();
                Assert.True(ServiceHost.WaitFor(() => host.Backend.ServiceConnected, 15000));
                using (var client = new WebClient(host, 7))
                {
                    Assert.NotNull(client.Await("people"));
                }
            }
        }
    }
}

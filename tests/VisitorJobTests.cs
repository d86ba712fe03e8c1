/*
 * Sends visitor requests from a WebClient to a started service and checks what reaches
 * AccessDriver's users, tokens and images. VisitorHost turns the client report setting on and
 * seeds visitor 9, its token C9 and the query rows before the service starts. Each test first
 * awaits the initial people message, so the client is registered before its request goes out.
 * Requests are named by table texts and answered with an error message: errorNo 0 on success, 22
 * on refusal. The details request is answered with visitor_info instead.
 */
using System;
using System.Linq;
using B;
using Net2WebAttendance.DAOs;
using Xunit;

namespace Tests
{
    public class VisitorJobTests
    {
        /// <summary>
        /// The image sent with each new visitor; the first test expects it to show up in
        /// AccessDriver.Images under the new user's id.
        /// </summary>
        private const string Png = "data:image/png;base64,iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4//8/AAX+Av4N70a4AAAAAElFTkSuQmCC";

        /// <summary>
        /// Reads the current text of accessor Resource{slot}, the same way the other test classes
        /// do.
        /// </summary>
        private static string T(int slot) => Texts.Of(ServiceHost.Table, "Resource" + slot);

        /// <summary>A started service with the visitor module on, and visitor 9 known to the server.</summary>
        private static ServiceHost VisitorHost()
        {
            // configure runs after the ServiceHost constructor has filled the table and before
            // Started adds the door, the users and the start itself, so these slots and rows are
            // in place when the service starts.
            return ServiceHost.Started(configure: host =>
            {
                host.Settings.SetClientReportEnabled(true);
                // Visitor dates go through the date format in slot 446, so it gets one.
                Texts.Set(ServiceHost.Table, 446, "yyyy-MM-dd");
                // The stand-in names a token's columns plainly; the code reads them through slots 13 to 15.
                Texts.Set(ServiceHost.Table, 13, "Value");
                Texts.Set(ServiceHost.Table, 14, "IsLost");
                Texts.Set(ServiceHost.Table, 15, "Type");
                // Visitor 9 owns token C9; index 1 of a token's array holds the owning user id,
                // which the tests read back for new tokens.
                AccessDriver.Users[9] = new Net2Base.DAO.Net2UserInfo(9) { FirstName = "Vic", Surname = "Old" };
                AccessDriver.Tokens["C9"] = new[] { 1, 9 };
                // The visitor tag row carries the tag value of the same settings the service
                // reads.
                AccessDriver.AddRow(new QueryIsUserVisitor { VisitorTag = host.Settings.GetVisitorTagValue() });
                AccessDriver.AddRow(new QueryGetNet2UserInfo { UserID = 9, FirstName = "Vic", Surname = "Old" });
            });
        }

        /// <summary>
        /// The object is serialised to JSON by WebClient.Send and runs from today to tomorrow, a
        /// range VisitorValidatorTests shows is accepted.
        /// </summary>
        private static object NewVisitor(params Token_t[] tokens)
        {
            return new { FirstName = "Eve", Surname = "Guest", Tokens = tokens, Image = Png, ActivateDate = DateTime.Today, ExpiryDate = DateTime.Today.AddDays(1) };
        }

        [Fact]
        public void AddedVisitorIsCreatedInTheDriverWithItsTokenAndImage()
        {
            using (var host = VisitorHost())
            using (var client = new WebClient(host, 7))
            {
                Assert.NotNull(client.Await("people"));
                // Sequence 5 is not checked here; success is read only from errorNo 0.
                client.Send(T(381), NewVisitor(new Token_t { value = "C1", type = 1 }), 5);
                Assert.Equal(0, (int)client.Await("error")["payLoad"]["errorNo"]);
                // Single finds the new user and also proves that exactly one user got the surname
                // Guest.
                var visitor = AccessDriver.Users.Values.Single(user => user.Surname == "Guest");
                // The new token C1 must point at the newly created user's id.
                Assert.Equal(visitor.UserId, AccessDriver.Tokens["C1"][1]);
                Assert.NotNull(AccessDriver.Images[visitor.UserId]);
            }
        }

        [Fact]
        public void GuestMayNotSendTokensAndRefusedVisitorChangesNothing()
        {
            using (var host = VisitorHost())
            using (var guest = new WebClient(host, 7, guest: true))
            using (var client = new WebClient(host, 7))
            {
                Assert.NotNull(guest.Await("people"));
                // The guest client sends a visitor with a token, and its request is refused with
                // 22.
                guest.Send(T(381), NewVisitor(new Token_t { value = "C1", type = 1 }), 5);
                Assert.Equal(22, (int)guest.Await("error")["payLoad"]["errorNo"]);
                Assert.NotNull(client.Await("people"));
                // A blank surname makes the validator throw, as VisitorValidatorTests shows, and
                // the service answers that with 22 as well.
                client.Send(T(381), new { FirstName = "No", Surname = " ", ActivateDate = DateTime.Today, ExpiryDate = DateTime.Today }, 6);
                Assert.Equal(22, (int)client.Await("error")["payLoad"]["errorNo"]);
                // Only visitor 9 remains, so neither refused request created a user.
                Assert.Single(AccessDriver.Users);
            }
        }

        [Fact]
        public void VisitorDetailsAnswerHoldsTheVisitorsDataAndTokens()
        {
            using (var host = VisitorHost())
            using (var client = new WebClient(host, 7))
            {
                Assert.NotNull(client.Await("people"));
                // Sequence 8 must come back unchanged in the answer's seq.
                client.Send(T(383), new { userId = 9 }, 8);
                var answer = client.Await("visitor_info");
                Assert.Equal(8, (int)answer["seq"]);
                Assert.Equal("Old", (string)answer["payLoad"]["surName"]);
                // The answer lists the token seeded for visitor 9 in AccessDriver.Tokens.
                Assert.Equal("C9", (string)answer["payLoad"]["tokens"][0]["value"]);
            }
        }

        [Fact]
        public void UpdatedVisitorAndItsTokenChangeReachTheDriver()
        {
            using (var host = VisitorHost())
            using (var client = new WebClient(host, 7))
            {
                Assert.NotNull(client.Await("people"));
                // The update names C2 as the only token, so afterwards C2 belongs to user 9 and C9
                // has been removed from the driver.
                client.Send(T(384), new { id = 9, FirstName = "Vic", Surname = "New", Tokens = new[] { new Token_t { value = "C2", type = 1 } }, ActivateDate = DateTime.Today, ExpiryDate = DateTime.Today }, 3);
                Assert.Equal(0, (int)client.Await("error")["payLoad"]["errorNo"]);
                Assert.Equal("New", AccessDriver.Users[9].Surname);
                Assert.Equal(9, AccessDriver.Tokens["C2"][1]);
                Assert.False(AccessDriver.Tokens.ContainsKey("C9"));
            }
        }

        [Fact]
        public void DeletedVisitorIsGoneFromTheDriver()
        {
            using (var host = VisitorHost())
            using (var client = new WebClient(host, 7))
            {
                Assert.NotNull(client.Await("people"));
                // UserId 9 names the seeded visitor; success is errorNo 0 and the user leaving
                // AccessDriver.Users.
                client.Send(T(382), new { UserId = 9 }, 2);
                Assert.Equal(0, (int)client.Await("error")["payLoad"]["errorNo"]);
                Assert.False(AccessDriver.Users.ContainsKey(9));
            }
        }

        [Fact]
        public void ClientWithoutTheVisitorAdminRightIsRefused()
        {
            // User 8 is not among the operator ids that Started seeds (only 7 is), so its delete
            // request is refused and visitor 9 stays.
            using (var host = VisitorHost())
            using (var client = new WebClient(host, 8))
            {
                Assert.NotNull(client.Await("people"));
                client.Send(T(382), new { UserId = 9 }, 2);
                Assert.Equal(22, (int)client.Await("error")["payLoad"]["errorNo"]);
                Assert.True(AccessDriver.Users.ContainsKey(9));
            }
        }

        [Fact]
        public void ExpiredVisitorsAreHandledThroughTheDriver()
        {
            // No client takes part: the started service, left on its own, acts on the
            // invalid-visitor row for user 9 and removes it from the driver within WaitFor's
            // default 10 seconds.
            using (var host = ServiceHost.Started(configure: h =>
            {
                h.Settings.SetClientReportEnabled(true);
                AccessDriver.Users[9] = new Net2Base.DAO.Net2UserInfo(9) { Surname = "Old" };
                AccessDriver.AddRow(new QueryGetInvalidVisitors { UserID = 9, FullName = "Vic Old" });
            }))
            {
                Assert.True(ServiceHost.WaitFor(() => !AccessDriver.Users.ContainsKey(9)));
            }
        }
    }
}

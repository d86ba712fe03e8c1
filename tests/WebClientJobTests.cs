using System;
using System.Linq;
using B;
using Xunit;

namespace Tests
{
    public class WebClientJobTests
    {
        private static string T(int slot) => Texts.Of(ServiceHost.Table, "Resource" + slot);

        [Fact]
        public void RegisteredClientReceivesInitialisationDepartmentsAreasPeopleAndState()
        {
            using (var host = ServiceHost.Started())
            using (var client = new WebClient(host, 7))
            {
                Assert.NotNull(client.Await("backend_initialize"));
                Assert.Equal(new[] { null, "sales" }, client.Await(T(363))["payLoad"].ToObject<string[]>());
                Assert.Equal(new[] { null, "office" }, client.Await(T(370))["payLoad"].ToObject<string[]>());
                var people = client.Await("people")["payLoad"];
                Assert.True((bool)people["init"]);
                Assert.Equal(new[] { 7, 8 }, people["create"].Select(p => (int)p["id"]).OrderBy(id => id));
                Assert.Equal(T(368), (string)client.Await(T(367))["payLoad"]);
                client.Dispose();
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
                AccessDriver.RaiseAcuEvent(DateTime.Now, 1, 20, 0, 1001, 1, 8, 0);
                foreach (var receiver in new[] { client, other })
                {
                    Assert.True(ServiceHost.WaitFor(() => receiver.Updates().Any(u => (int)u["id"] == 8 && (bool)u["present"])));
                }
            }
        }
    }
}

/*
 * Checks the UiPath connector's rules one at a time, without a server. The rules cover reading
 * custom options, turning a failed HTTP answer into an HttpFailureException, retrying on status
 * 429, telling the Orchestrator type from the server address, and joining relative addresses. The
 * retry test replaces the network with a handler that records what it is sent.
 */
using System.Net;
using System.Text;
using Torlatix.Connectors.UiPath.Infrastructure;
using Torlatix.Connectors.UiPath.Orchestrator.Exceptions;
using Torlatix.Connectors.UiPath.Orchestrator.Extensions;
using Torlatix.Connectors.UiPath.Orchestrator.Infrastructure;
using Xunit;

namespace Torlatix.Connectors.Tests
{
    public class OrchestratorRulesTests
    {
        [Theory]
        [InlineData(null, "Basic")]
        [InlineData("  ", "Basic")]
        [InlineData("oAuTh2", "OAuth2")]
        [InlineData("BASIC", "Basic")]
        public void OptionsReadTheAuthenticationTypeInAnyCaseAndDefaultToBasic(string type, string expected)
        {
            var raw = new Dictionary<string, object>();
            if (type != null) raw["AuthenticationType"] = type;

            Assert.Equal(expected, UiPathCustomOptionsConverter.FromRawDictionary(raw).AuthenticationType.ToString());
        }

        [Fact]
        public void OptionsRefuseAnUnknownAuthenticationTypeAndReadTheOthers()
        {
            var error = Assert.Throws<NotImplementedException>(() =>
                UiPathCustomOptionsConverter.FromRawDictionary(new Dictionary<string, object> { ["AuthenticationType"] = "Kerberos" }));
            // The refusal lists the supported types, separated by ';'.
            Assert.Contains("Basic;OAuth2", error.Message);

            var options = UiPathCustomOptionsConverter.FromRawDictionary(new Dictionary<string, object>
            {
                ["AccountLogicalName"] = "acme", ["OrganizationUnitName"] = "Finance", ["Reference"] = 42, ["SaveFilesToQueue"] = false
            });
            // Values are read as strings whatever their type, so the number 42 becomes '42';
            // AccountLogicalName lands in AccountName.
            Assert.Equal(("acme", "Finance", "42", false),
                (options.AccountName, options.OrganizationUnitName, options.ReferenceValue, options.SaveFilesToQueue));
            // With no SaveFilesToQueue entry, files are saved to the queue.
            Assert.True(UiPathCustomOptionsConverter.FromRawDictionary(new Dictionary<string, object>()).SaveFilesToQueue);
        }

        /// <summary>
        /// An OData error body gives its message and code, as Error.FullMessage joins them,
        /// followed by the HTTP status. A login failure body gives the message, the details and the
        /// code. A body that can't be read gives a generic message with the status. Only the start
        /// of the message is compared.
        /// </summary>
        [Theory]
        [InlineData(HttpStatusCode.NotFound, "{\"message\":\"Queue missing\",\"errorCode\":1002}", "Queue missing Error code: 1002. HTTP status code: 404")]
        [InlineData(HttpStatusCode.Forbidden, "{\"success\":false,\"error\":{\"code\":7,\"message\":\"Login failed!\",\"details\":\"Bad password.\"}}", "Login failed! Bad password. Error code: 7.")]
        [InlineData(HttpStatusCode.BadGateway, "<html/>", "Http request failed. HTTP status code: 502")]
        [InlineData(HttpStatusCode.Forbidden, "<html/>", "Http request failed. HTTP status code: 403")]
        public void AFailedAnswerRaisesTheServersMessage(HttpStatusCode status, string body, string expected)
        {
            var response = new HttpResponseMessage(status) { Content = new StringContent(body) };

            var error = Assert.Throws<HttpFailureException>(() => response.GetContent());
            Assert.StartsWith(expected, error.Message);
            // The status also travels on the exception itself.
            Assert.Equal(status, error.HttpStatusCode);
        }

        [Fact]
        public async Task TooManyRequestsIsRetriedWithTheBodyThenTheLastAnswerIsHandedBack()
        {
            var handler = new CountingHandler();
            // The address is never contacted, because the handler answers every send itself.
            var request = new HttpRequestMessage(HttpMethod.Post, "http://127.0.0.1:1/x") { Content = new StringContent("body", Encoding.UTF8) };

            var response = await new HttpClient(handler).SendWith429RetryAsync(request);

            // The handler sees 'body' on all three attempts. After the last 429, that answer
            // object itself is handed back rather than an error being raised.
            Assert.Equal(429, (int)response.StatusCode);
            Assert.Equal(new[] { "body", "body", "body" }, handler.Bodies);
            Assert.Same(handler.Last, response);
        }

        /// <summary>
        /// A host ending in automationanywhere.digital is Automation360. A host that only contains
        /// that text before another domain stays Cloud.
        /// </summary>
        [Theory]
        [InlineData("https://platform.uipath.com/", OrchestratorType.Community)]
        [InlineData("https://acme.automationanywhere.digital/", OrchestratorType.Automation360)]
        [InlineData("https://automationanywhere.digital.example.com/", OrchestratorType.Cloud)]
        [InlineData("https://orchestrator.acme.com/", OrchestratorType.Cloud)]
        public void TheServerAddressGivesTheOrchestratorType(string address, OrchestratorType expected)
        {
            // StandIn sets this variable to its localhost address, which would change which host
            // counts as the community one. It is cleared for this test and restored afterwards.
            var saved = Environment.GetEnvironmentVariable("UIPATH_COMMUNITY_ADDRESS");
            Environment.SetEnvironmentVariable("UIPATH_COMMUNITY_ADDRESS", null);
            try
            {
                Assert.Equal(expected, new ServerContext(new Uri(address)).OrchestratorType);
            }
            finally
            {
                Environment.SetEnvironmentVariable("UIPATH_COMMUNITY_ADDRESS", saved);
            }
        }

        [Theory]
        [InlineData("http://host:81", "odata/x", "http://host:81/odata/x")]
        [InlineData("http://host/acme", "Default", "http://host/acme/Default")]
        [InlineData("http://host/acme/", "odata/x", "http://host/acme/odata/x")]
        public void RelativeAddressesAreJoinedWithOneSlash(string address, string relative, string expected)
        {
            Assert.Equal(expected, new Uri(address).AddRelativePath(relative).ToString());
        }

        /// <summary>
        /// Records each request body and answers every send with 429. It keeps the last response,
        /// so the test can check that this is the one handed back.
        /// </summary>
        private class CountingHandler : HttpMessageHandler
        {
            public List<string> Bodies { get; } = new List<string>();
            public HttpResponseMessage Last { get; private set; }

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken token)
            {
                Bodies.Add(await request.Content.ReadAsStringAsync(token));
                return Last = new HttpResponseMessage((HttpStatusCode)429);
            }
        }
    }
}

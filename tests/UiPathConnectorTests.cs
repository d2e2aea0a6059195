/*
 * Exercises the UiPath RepoConnector directly against the in-process StandIn server. Each test
 * creates a document through the connector and inspects the queue item the server stored last. The
 * Export helper builds the same job every time, while the tests vary the custom options, the
 * connection settings or the queue. The error cases also check that nothing was stored.
 */
using System.Text.Json.Nodes;
using Torlatix.Connectors.Dms.Infrastructure;
using Torlatix.Connectors.Dms.Models;
using Torlatix.Connectors.UiPath;
using Xunit;

namespace Torlatix.Connectors.Tests
{
    public class UiPathConnectorTests
    {
        /// <summary>
        /// The job has one plain field, one table field 'Lines' with an 'Amount' column of two
        /// values, one batch parameter and two one-byte files. The template name is the target
        /// queue.
        /// </summary>
        private static Dms.Models.File Export(Dictionary<string, object> options, RepositoryConnectionSettings settings = null, string queue = "Invoices")
        {
            var connector = new RepoConnector();
            connector.Init(settings ?? StandIn.Settings());
            return connector.Create(new Folder(), new DocumentCreationJob
            {
                Name = "scan.png",
                DocumentDefinition = "Invoice",
                Template = new MetadataTemplate { Name = queue },
                Fields = new List<Field>
                {
                    new Field { Name = "Number", Values = { "17" } },
                    new Field { Name = "Lines", Fields = new List<Field> { new Field { Name = "Amount", Values = { "1", "2" } } } }
                },
                BatchProperties = new List<BatchProperty> { new BatchProperty { Name = "Batch", Value = "B1" } },
                Content = new List<FileContent> { new FileContent { Data = new byte[] { 1 } }, new FileContent { Data = new byte[] { 2 } } },
                CustomDmsSettings = options
            });
        }

        /// <summary>
        /// The connector stores each part of the content as a JSON string, so the string is parsed
        /// again here before comparing.
        /// </summary>
        private static JsonNode Content(string name) => JsonNode.Parse(StandIn.LastItem.SpecificContent[name].GetValue<string>());

        [Fact]
        public void InitRefusesSettingsWithoutCredentials()
        {
            var settings = StandIn.Settings();
            settings.Credentials = null;

            // Init itself refuses missing credentials and names the nested parameter.
            Assert.Equal("settings.Credentials", Assert.Throws<ArgumentException>(() => new RepoConnector().Init(settings)).ParamName);
        }

        [Fact]
        public void ABasicExportAddsTheDocumentToTheQueueInTheNamedFolder()
        {
            // 'finance' is given in lower case, and the assertions still expect it to be found, as
            // unit 3.
            var file = Export(new Dictionary<string, object> { ["OrganizationUnitName"] = "finance", ["Reference"] = "R-1" });

            var item = StandIn.LastItem;
            Assert.Equal((item.Key, "scan.png"), (file.Id, file.Name));
            Assert.Equal(("Invoices", "3", "R-1"), (item.Queue, item.OrganizationUnitId, item.Reference));
            Assert.Equal("Invoice", item.SpecificContent["DocumentDefinition"].GetValue<string>());
            Assert.Equal("[{\"Key\":\"Batch\",\"Value\":\"B1\"}]", Content("BatchRegistrationParameters").ToJsonString());
            // The table column is flattened: its key is 'Amount' with both values as an array, and
            // the table name 'Lines' does not appear.
            Assert.Equal("[{\"Key\":\"Number\",\"Value\":\"17\"},{\"Key\":\"Amount\",\"Value\":[\"1\",\"2\"]}]", Content("Fields").ToJsonString());
            // File names come from 'scan.png' with a 1-based index before the extension; the bytes
            // 1 and 2 give 'AQ==' and 'Ag=='.
            Assert.Equal("[{\"Key\":\"scan_1.png\",\"Value\":\"AQ==\"},{\"Key\":\"scan_2.png\",\"Value\":\"Ag==\"}]", Content("Files").ToJsonString());
        }

        [Fact]
        public void AnOAuth2ExportReachesTheTenantUnderTheAccount()
        {
            // The server accepts an OAuth session only on paths under the account and the tenant
            // and with the tenant header, so success shows the connector supplied both. No unit
            // was named, so no unit id was stored.
            var file = Export(new Dictionary<string, object> { ["AuthenticationType"] = "OAuth2", ["AccountLogicalName"] = "torlatix" },
                StandIn.Settings(StandIn.CommunityUrl));

            Assert.Equal(StandIn.LastItem.Key, file.Id);
            Assert.Null(StandIn.LastItem.OrganizationUnitId);
        }

        /// <summary>
        /// The cases are an unknown queue, a wrong password answered by the server's 403 body,
        /// OAuth2 against an Automation360 host, a blank account name, and Basic against the
        /// community address, which is StandIn's localhost URL.
        /// </summary>
        [Theory]
        [InlineData("Basic", null, "Nope", "Secret#1", null, "Could not find queue definition with name 'Nope'.")]
        [InlineData("Basic", null, "Invoices", "wrong", null, "Invalid credentials, failed to login. The tenant, user name or password is not valid.")]
        [InlineData("OAuth2", "torlatix", "Invoices", "Secret#1", "https://acme.automationanywhere.digital/", "Invalid authentication type. 'Automation360' Orchestrator only supports 'Basic' authentication.")]
        [InlineData("OAuth2", " ", "Invoices", "Secret#1", "community", "Invalid or missing UiPath account logical name.")]
        [InlineData("Basic", null, "Invoices", "Secret#1", "community", "BasicAuthenticationEndpoint does not support the 'Community' Orchestrator type.")]
        public void AFailedExportTellsWhy(string type, string account, string queue, string password, string server, string expected)
        {
            var options = new Dictionary<string, object> { ["AuthenticationType"] = type, ["AccountLogicalName"] = account };
            var settings = StandIn.Settings(server == "community" ? StandIn.CommunityUrl : server, password);
            // The count taken before the export shows afterwards that a failure stored nothing.
            var count = StandIn.Tenant.QueueItems.Count;

            var error = Assert.Throws<DmsConnectorException>(() => Export(options, settings, queue));

            // The connector wraps each failure, so the reason is in the inner exception.
            Assert.StartsWith(expected, error.InnerException.Message);
            Assert.Equal(count, StandIn.Tenant.QueueItems.Count);
        }

        [Fact]
        public void AnOrganizationUnitIsFoundWhenTheServerHasNoFolders()
        {
            var folders = StandIn.Tenant.Folders;
            // Without folders the server has no folders route, so the unit has to be found among
            // the organization units, where 'Accounting' is 7. The folders are restored afterwards
            // because all tests share the tenant.
            StandIn.Tenant.Folders = null;
            try
            {
                Export(new Dictionary<string, object> { ["OrganizationUnitName"] = "Accounting" });
            }
            finally
            {
                StandIn.Tenant.Folders = folders;
            }

            Assert.Equal("7", StandIn.LastItem.OrganizationUnitId);
        }

        [Fact]
        public void FilesAreLeftOutWhenSaveFilesToQueueIsFalse()
        {
            Export(new Dictionary<string, object> { ["SaveFilesToQueue"] = false });

            // The fields are still stored when the files are left out.
            Assert.False(StandIn.LastItem.SpecificContent.ContainsKey("Files"));
            Assert.NotNull(Content("Fields"));
        }
    }
}

/*
 * Drives the COM facade's Factory from start to end: start-up messages, logging, loading settings,
 * creating connectors, and an export that lands in the in-process StandIn server. Each test reads
 * what the facade reported through a ProcessingCallback that writes into a StringWriter. The
 * export test then inspects the queue item the server stored last.
 */
using System.Text.Json.Nodes;
using Torlatix.Connectors.Dms.ComFacade;
using TORLATIX.FlexiCapture;
using Xunit;

namespace Torlatix.Connectors.Tests
{
    public class FactoryTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with empty output and a
        /// fresh Factory.
        /// </summary>
        private readonly StringWriter _output = new StringWriter();
        private readonly Factory _factory = new Factory();

        /// <summary>
        /// Splits the captured output into lines and drops the empty ones, so Lines[0] is the first
        /// reported message.
        /// </summary>
        private string[] Lines => _output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);

        [Fact]
        public void InitReportsTheStartUpLinesToTheCallback()
        {
            _factory.Init(new ProcessingCallback(_output));

            Assert.Equal("Universal DMS connector for FlexiCapture 1.0.0.0 is running...", Lines[0]);
            Assert.Equal("Core assemblies: Torlatix.Connectors.Dms.ComFacade.dll v.1.0.0.0; Torlatix.Connectors.Dms.dll v.1.0.0.0", Lines[1]);
        }

        [Fact]
        public void CreateLogWritesToTheCallback()
        {
            // Init is not called here, so the format '{0} pages' with 2 gives the only line, '2
            // pages'.
            _factory.CreateLog(new ProcessingCallback(_output)).WriteInformation("{0} pages", 2);

            Assert.Equal(new[] { "2 pages" }, Lines);
        }

        [Fact]
        public void SettingsLoadByPath()
        {
            var path = Path.GetTempFileName();
            // The settings file holds every part the assertions read: the server, the certificate
            // path and password, the template name and one field pair.
            System.IO.File.WriteAllText(path, "{\"Server\":\"http://dms\",\"CertificateAccessSettings\":{\"Path\":\"c.pfx\",\"Password\":\"p\"}," +
                "\"MappedFields\":{\"DmsMetadataTemplate\":{\"Name\":\"T\"},\"FieldPairs\":[{\"AfcField\":\"A\",\"DmsField\":\"D\"}]}}");

            var settings = _factory.CreateConnectorSettings(path);

            Assert.Equal(("http://dms", "c.pfx", "p"), (settings.Server, settings.CertificateAccessSettings.Path, settings.CertificateAccessSettings.Password));
            Assert.Equal(("T", "A", "D"), (settings.MappedFields.DmsMetadataTemplate.Name, settings.MappedFields.FieldPairs[0].AfcField, settings.MappedFields.FieldPairs[0].DmsField));
        }

        [Fact]
        public void SettingsLoadByDefinitionForTheDefaultOrTheNamedType()
        {
            var info = new DocumentDefinitionInfo("Invoice");

            // One definition gives different settings for each connector type. The default names
            // the 'Invoices' template and UiPath sets Basic authentication. Xero has no settings
            // and fails with a message that names 'Invoice.Xero.json'.
            Assert.Equal("Invoices", _factory.CreateConnectorSettings(info).MappedFields.DmsMetadataTemplate.Name);
            Assert.Equal("Basic", _factory.CreateConnectorSettings(info, DmsConnectorType.UiPath).CustomDmsSettings["AuthenticationType"]);
            Assert.Contains("Invoice.Xero.json", Assert.Throws<Exception>(() => _factory.CreateConnectorSettings(info, DmsConnectorType.Xero)).Message);
        }

        [Fact]
        public void TheDefaultConnectorIsUiPathsAndItAnswersBrowsingAsNotSupported()
        {
            using var connector = _factory.CreateConnector();

            var error = Assert.Throws<NotSupportedException>(() => connector.GetRootFolder());
            Assert.Equal("The connector 'Torlatix.Connectors.UiPath.RepoConnector' does not support the operation 'GetRootFolder'.", error.Message);
        }

        [Fact]
        public void AConnectorTypeWithNoAssemblyFailsWithTheWrappedLoadError()
        {
            // Laserfiche's assembly is absent, so creation fails with a plain Exception. Its
            // message begins with the load error's type and names the expected file.
            var error = Assert.Throws<Exception>(() => _factory.CreateConnector(DmsConnectorType.Laserfiche));

            Assert.StartsWith("System.IO.FileNotFoundException", error.Message);
            Assert.Contains("Torlatix.Connectors.Laserfiche.dll", error.Message);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AnExportReachesTheQueueWithTheMappedFieldsAndOneFileAPage(bool withImages)
        {
            var pages = new[] { Path.GetTempFileName(), Path.GetTempFileName() };
            System.IO.File.WriteAllBytes(pages[0], new byte[] { 1 });
            System.IO.File.WriteAllBytes(pages[1], new byte[] { 2 });
            // 'Other' is in no field pair, and the assertions expect it to be dropped, while
            // InvoiceNumber and Total arrive as Number and Amount.
            var document = new Document("Invoice", new Dictionary<string, string> { ["InvoiceNumber"] = "17", ["Total"] = "9.50", ["Other"] = "x" }, pages);
            _factory.Init(new ProcessingCallback(_output));
            var settings = _factory.CreateConnectorSettings(new DocumentDefinitionInfo("Invoice"));
            // Points the loaded settings at the StandIn server; reading StandIn.Url starts the
            // server on first use.
            settings.Server = StandIn.Url;
            using var connector = _factory.CreateConnector();
            connector.Init(settings);

            var file = withImages ? connector.Export(document, new ExportImageSavingOptions { Format = "tif" }) : connector.Export(document);

            var item = StandIn.LastItem;
            // The returned file id is the stored item's key, and '3' is the organization unit
            // header the server recorded with the item.
            Assert.Equal((item.Key, "3"), (file.Id, item.OrganizationUnitId));
            Assert.Equal("[{\"Key\":\"Number\",\"Value\":\"17\"},{\"Key\":\"Amount\",\"Value\":\"9.50\"}]", item.SpecificContent["Fields"].GetValue<string>());
            // The page files hold the single bytes 1 and 2, so their base64 is 'AQ==' and 'Ag=='.
            // Each name joins the definition, the 1-based page number and the format. Without
            // saving options no Files entry is stored, and the missing key reads as null.
            Assert.Equal(withImages ? "[{\"Key\":\"Invoice_1.tif\",\"Value\":\"AQ==\"},{\"Key\":\"Invoice_2.tif\",\"Value\":\"Ag==\"}]" : null,
                (string)item.SpecificContent["Files"]);
            Assert.Contains($"Queue item '{item.Key}' was successfully created in queue 'Invoices'.", Lines);
        }
    }
}

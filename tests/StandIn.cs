using OrchestratorStandIn;
using Torlatix.Connectors.Dms.Models;
using Xunit;

// The tests share one stand-in and the process's environment, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Torlatix.Connectors.Tests
{
    /// <summary>
    /// The Orchestrator stand-in, started in-process on a free loopback port. Its host name
    /// 'localhost' is the community platform and the OAuth address; '127.0.0.1' is a tenant's server.
    /// </summary>
    internal static class StandIn
    {
        public static readonly Seed Seed = Seed.Load(Path.Combine(AppContext.BaseDirectory, "seed.json"));
        public static readonly string Url;

        static StandIn()
        {
            var app = Server.Create(Seed, "http://127.0.0.1:0");
            app.StartAsync().GetAwaiter().GetResult();
            Url = app.Urls.First();
            Environment.SetEnvironmentVariable("UIPATH_COMMUNITY_ADDRESS", CommunityUrl);
            Environment.SetEnvironmentVariable("UIPATH_OAUTH_ADDRESS", CommunityUrl);
        }

        public static string CommunityUrl => Url.Replace("127.0.0.1", "localhost");

        public static Tenant Tenant => Seed.Tenants[0];

        public static QueueItem LastItem => Tenant.QueueItems.Last();

        public static RepositoryConnectionSettings Settings(string server = null, string password = "Secret#1") => new RepositoryConnectionSettings
        {
            Server = server ?? Url,
            Repository = "Default",
            Credentials = new Credentials { Username = "admin", Password = password }
        };
    }
}

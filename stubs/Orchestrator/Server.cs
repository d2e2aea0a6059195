// Stand-in for the UiPath Orchestrator server: tenants with users, bearer tokens it issued, queue
// definitions, folders, organization units, and the queue items it stores and prints.
using System.Collections.Concurrent;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace OrchestratorStandIn;

public record User(string UserName, string Password);
public record Queue(long Id, string Name);
public record Folder(int Id, string FullyQualifiedName);
public record OrganizationUnit(int Id, string DisplayName);
public record QueueItem(string Key, string Queue, string OrganizationUnitId, string Reference, JsonObject SpecificContent);

public class Tenant
{
    public string Name { get; set; }
    public List<User> Users { get; set; } = new();
    public List<Queue> Queues { get; set; } = new();
    /// <summary>Null: the server has no folders route, as before folders came.</summary>
    public List<Folder> Folders { get; set; }
    public List<OrganizationUnit> OrganizationUnits { get; set; } = new();
    public List<QueueItem> QueueItems { get; } = new();
}

public class Seed
{
    /// <summary>The account logical name that OAuth 2.0 requests go under.</summary>
    public string Account { get; set; }
    public List<Tenant> Tenants { get; set; } = new();

    public static Seed Load(string path) => JsonSerializer.Deserialize<Seed>(File.ReadAllText(path), Server.Json);
}

public class Server
{
    internal static readonly JsonSerializerOptions Json = new(JsonSerializerDefaults.Web);

    private record Session(Tenant Tenant, string UserName, bool OAuth);
    private record Login(string TenancyName, string UsernameOrEmailAddress, string Username, string Password);
    private record ItemData(string Name, string Reference, JsonObject SpecificContent);
    private record NewItem(ItemData ItemData);

    private readonly Seed _seed;
    private readonly ConcurrentDictionary<string, Session> _sessions = new();

    private Server(Seed seed) => _seed = seed;

    public static WebApplication Create(Seed seed, string url)
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.UseUrls(url);
        var app = builder.Build();
        var server = new Server(seed);
        app.Map("/{**path}", async http => await (await server.Handle(http)).ExecuteAsync(http));
        return app;
    }

    private async Task<IResult> Handle(HttpContext http)
    {
        var request = http.Request;
        var path = request.Path.Value.Trim('/');
        var body = HttpMethods.IsPost(request.Method) ? await new StreamReader(request.Body).ReadToEndAsync() : null;
        T Read<T>() => JsonSerializer.Deserialize<T>(body, Json);

        if (body != null && path == "api/account/authenticate")
        {
            var login = Read<Login>();
            return SignIn(_seed.Tenants.FirstOrDefault(t => Same(t.Name, login.TenancyName)), login.UsernameOrEmailAddress, login.Password, false,
                token => Results.Json(new { result = token, success = true }));
        }

        if (body != null && path == "oauth/token")
        {
            var login = Read<Login>();
            return SignIn(_seed.Tenants.FirstOrDefault(t => t.Users.Any(u => Same(u.UserName, login.Username))), login.Username, login.Password, true,
                token => Results.Json(new { access_token = token, token_type = "Bearer" }));
        }

        var authorization = request.Headers.Authorization.ToString();
        if (!authorization.StartsWith("Bearer ") || !_sessions.TryGetValue(authorization.Substring(7), out var session))
        {
            return Error(401, "You are not authenticated!", 0);
        }

        var tenant = session.Tenant;
        if (session.OAuth)
        {
            // OAuth 2.0 requests name the account and the tenant in the path, and the tenant in a header.
            var prefix = _seed.Account + "/" + tenant.Name + "/";
            if (!path.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) || !Same(request.Headers["X-UIPATH-TenantName"], tenant.Name))
            {
                return Error(404, $"Tenant '{tenant.Name}' was not found under this account.", 1001);
            }

            path = path.Substring(prefix.Length);
        }

        string unit = request.Headers["X-UIPATH-OrganizationUnitId"];
        if (!string.IsNullOrEmpty(unit)
            && !(tenant.Folders ?? new()).Any(f => f.Id.ToString() == unit)
            && !tenant.OrganizationUnits.Any(u => u.Id.ToString() == unit))
        {
            return Error(400, $"Organization unit '{unit}' does not exist or the user has no access to it.", 1101);
        }

        return (request.Method, path) switch
        {
            ("GET", "odata/QueueDefinitions") => Results.Json(new { value = tenant.Queues }),
            ("GET", "api/FoldersNavigation/GetAllFoldersForCurrentUser") when tenant.Folders != null => Results.Json(tenant.Folders),
            ("GET", "odata/OrganizationUnits") => Results.Json(new { value = tenant.OrganizationUnits }),
            ("GET", "odata/Users/UiPath.Server.Configuration.OData.GetCurrentUser()") =>
                Results.Json(new { userName = session.UserName, organizationUnits = tenant.OrganizationUnits }),
            ("POST", "odata/Queues/UiPathODataSvc.AddQueueItem") => AddQueueItem(tenant, unit, Read<NewItem>().ItemData),
            _ => Error(404, $"The resource '{request.Path}' was not found.", 0)
        };
    }

    private IResult SignIn(Tenant tenant, string userName, string password, bool oauth, Func<string, IResult> success)
    {
        var user = tenant?.Users.FirstOrDefault(u => Same(u.UserName, userName) && u.Password == password);
        if (user == null)
        {
            return Results.Json(new
            {
                success = false,
                error = new { code = 1, message = "Invalid credentials, failed to login.", details = "The tenant, user name or password is not valid." }
            }, statusCode: 403);
        }

        var token = Guid.NewGuid().ToString("N");
        // Tokens are kept for the life of the process and never expire here, unlike Orchestrator,
        // whose access tokens expire and have to be requested again.
        _sessions[token] = new Session(tenant, user.UserName, oauth);
        return success(token);
    }

    private static IResult AddQueueItem(Tenant tenant, string unit, ItemData data)
    {
        var queue = tenant.Queues.FirstOrDefault(q => Same(q.Name, data?.Name));
        if (queue == null)
        {
            return Error(400, $"Queue '{data?.Name}' does not exist.", 1002);
        }

        var item = new QueueItem(Guid.NewGuid().ToString(), queue.Name, unit, data.Reference, data.SpecificContent);
        lock (tenant.QueueItems)
        {
            tenant.QueueItems.Add(item);
        }

        Console.WriteLine($"Queue item stored in tenant '{tenant.Name}':");
        Console.WriteLine(JsonSerializer.Serialize(item, new JsonSerializerOptions(Json) { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
        // The answer carries only the key and the reference, unlike Orchestrator, which answers
        // with the whole new queue item, including its id and status.
        return Results.Json(new { key = item.Key, reference = item.Reference });
    }

    private static IResult Error(int status, string message, int errorCode) =>
        Results.Json(new { message, errorCode }, statusCode: status);

    private static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
}

// Plays the FlexiCapture host's part: creates the facade's Factory, loads the settings of the
// document definition named first, and exports a document of that definition with the
// 'name=value' fields and page image files that follow.
using Torlatix.Connectors.Dms.ComFacade;
using TORLATIX.FlexiCapture;

if (args.Length == 0)
{
    Console.Error.WriteLine("usage: Example <document definition> [field=value ...] [page file ...]");
    return 2;
}

var factory = new Factory();
factory.Init(new ProcessingCallback(Console.Out));
try
{
    var settings = factory.CreateConnectorSettings(new DocumentDefinitionInfo(args[0]));
    using var connector = factory.CreateConnector();
    connector.Init(settings);

    var fields = args.Skip(1).Where(arg => arg.Contains('=')).Select(arg => arg.Split('=', 2))
        .Select(pair => new KeyValuePair<string, string>(pair[0], pair[1]));
    var pages = args.Skip(1).Where(arg => !arg.Contains('=')).ToArray();
    var file = connector.Export(new Document(args[0], fields, pages), new ExportImageSavingOptions());

    Console.WriteLine($"Exported file: id '{file.Id}', name '{file.Name}'");
    return 0;
}
catch (Exception error)
{
    for (var e = error; e != null; e = e.InnerException)
    {
        Console.Error.WriteLine(e.Message);
    }

    return 1;
}

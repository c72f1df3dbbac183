// The host's part: a stand-in launcher hands the example plugin its interactor, then runs it.
using Example;
using Stubs;

if (args.Length != 2)
{
    Console.Error.WriteLine("usage: dotnet run --project example -- <games folder> <game folder name>");
    return 2;
}

var host = new StandInServiceInteractor(Path.Combine(Path.GetTempPath(), "peltatro-example"));
var plugin = new ExamplePlugin();
host.SetManagedPlugin(plugin);
return await plugin.RunAsync(args[0], args[1]);

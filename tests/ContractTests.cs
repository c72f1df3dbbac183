/*
 * Checks two contract rules with NSubstitute fakes of the host interfaces: the optional-parameter
 * defaults that calls compile to, and the numeric order of the log levels.
 */
using NSubstitute;
using Peltatro.PluginContracts.Interaction;
using Peltatro.PluginContracts.Model;
using Peltatro.PluginContracts.Model.Tasks;
using Xunit;

namespace Peltatro.PluginContracts.Tests;

public class ContractTests
{
    [Fact]
    public async Task PluginCallsReachTheHostWithTheDocumentedDefaults()
    {
        var host = Substitute.For<IServiceInteractor>();
        var picker = Substitute.For<IDirectoryPicker>();
        var game = new LocalGame(Guid.NewGuid(), "/games/Example");

        host.Log(PluginLogLevel.Warning, "low disk");
        host.GetPluginStorageDirectory();
        await host.GetPlayerCredentials(game);
        await host.GetOrCreateSourceFile(game.Id, "exe", "/games/Example/game.exe");
        await host.DownloadPatchFiles(game, "/tmp/patch");
        await picker.PickDirectoryAsync();

        // The calls above left out their optional arguments, so C# filled in the defaults declared
        // on the interfaces; these checks spell those values out, so changing a declared default
        // fails the test.
        host.Received().Log(PluginLogLevel.Warning, "low disk", "", true, true, null);
        host.Received().GetPluginStorageDirectory(null, false);
        await host.Received().GetPlayerCredentials(game, true);
        await host.Received().GetOrCreateSourceFile(game.Id, "exe", "/games/Example/game.exe", null, false);
        await host.Received().DownloadPatchFiles(game, "/tmp/patch", true, false, true);
        await picker.Received().PickDirectoryAsync(null, "Select a Directory");
    }

    [Fact]
    public void LogLevelsRunFromMostToLeastSevere()
    {
        // Order() sorts enum values by their underlying numbers, so this holds only while Fatal
        // has the lowest number and VeryVerbose the highest.
        Assert.Equal(
            [PluginLogLevel.Fatal, PluginLogLevel.Error, PluginLogLevel.Warning, PluginLogLevel.Information,
             PluginLogLevel.Debug, PluginLogLevel.Verbose, PluginLogLevel.VeryVerbose],
            Enum.GetValues<PluginLogLevel>().Order());
    }
}

/*
 * Finds the named game folder in one games folder, accepting it only if it holds an .exe, caches
 * that exe in the host's source-file store with its SHA-256 as the "original" checksum, and saves
 * the exe's file name as the game's "exe" setting. ServiceInteractor must be set by the host
 * before RunAsync runs; a failed host result is logged as an error and returns 1, while success
 * returns 0.
 */
using System.Security.Cryptography;
using Peltatro.PluginContracts;
using Peltatro.PluginContracts.Interaction;
using Peltatro.PluginContracts.Model;

namespace Example;

/// <summary>
/// Finds a game, caches its exe as an original file and saves the exe's name as a setting.
/// </summary>
public class ExamplePlugin : PeltatroPlugin
{
    private static readonly Guid GameId = new("5b0c6a8e-2f4d-4c71-9e3a-7d1f0b6c2a94");

    public async Task<int> RunAsync(string gamesFolder, string gameFolderName)
    {
        var found = await ServiceInteractor.FindGameInstallationDirectory(gameFolderName,
            directory => Directory.EnumerateFiles(directory, "*.exe").Any(), [new GameSource(gamesFolder)]);
        if (!found.Success)
            return Fail(found);

        var game = new LocalGame(GameId, found.Value!);
        var exe = Directory.EnumerateFiles(game.InstallationDirectory, "*.exe").First();
        var key = Path.GetFileName(exe);
        // This only picks which log line is written; the caching call below runs either way.
        var wasCached = await ServiceInteractor.DoesSourceFileExist(game.Id, key);
        ServiceInteractor.Log(PluginLogLevel.Information, wasCached ? "{0} was cached already" : "{0} is not cached yet", showToast: false, messageArgs: key);

        // The whole exe is read into memory, and its upper-case hex digest (64 characters for
        // SHA-256) becomes the only checksum.
        var checksum = new ChecksumVariant("original", [Convert.ToHexString(SHA256.HashData(File.ReadAllBytes(exe)))]);
        var source = await ServiceInteractor.GetOrCreateSourceFile(game.Id, key, exe, checksum);
        if (!source.Success)
            return Fail(source);
        // Disposing the returned stream right after reading its length releases the cached file.
        await using (var stream = source.Value!)
            ServiceInteractor.Log(PluginLogLevel.Information, "Cached {0} holds {1} bytes", showToast: false, messageArgs: [key, stream.Length]);

        ServiceInteractor.SaveSetting(game, new PeltatroSetting("exe", key));
        ServiceInteractor.Log(PluginLogLevel.Information, "Set up {0} with {1}", "Example plugin", messageArgs: [gameFolderName, key]);
        return 0;
    }

    private int Fail(ServiceResult result)
    {
        ServiceInteractor.Log(PluginLogLevel.Error, result.Error!, "Example plugin");
        return 1;
    }
}

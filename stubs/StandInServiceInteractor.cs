// A plain stand-in for the host program (the launcher), so that a plugin's calls can run; not the launcher itself.
using Peltatro.PluginContracts;
using Peltatro.PluginContracts.Interaction;
using Peltatro.PluginContracts.Interaction.Model;
using Peltatro.PluginContracts.Model;

namespace Stubs;

/// <summary>
/// Keeps a plugin's storage, cached source files and settings under a root folder.
/// </summary>
public class StandInServiceInteractor(string root) : IServiceInteractor
{
    private PeltatroPlugin? plugin;

    public void SetManagedPlugin(PeltatroPlugin plugin)
    {
        this.plugin = plugin;
        plugin.ServiceInteractor = this;
    }

    public void ShowToast(string title, string message) => Log(PluginLogLevel.Information, message, title, includeInLog: false);

    public void Log(PluginLogLevel level, string message, string title = "", bool showToast = true, bool includeInLog = true, string? detailedLog = null, params object[] messageArgs)
    {
        var text = messageArgs.Length > 0 ? string.Format(message, messageArgs) : message;
        if (includeInLog)
            Console.WriteLine(detailedLog is null ? $"[{level}] {text}" : $"[{level}] {text}\n{detailedLog}");
        if (showToast)
            Console.WriteLine($"[toast] {title}: {text}");
    }

    public string GetPluginStorageDirectory(LocalGame? specificGame = null, bool createIfMissing = false)
    {
        var directory = Path.Combine(root, plugin!.GetType().Name, specificGame?.Id.ToString() ?? "");
        if (createIfMissing)
            Directory.CreateDirectory(directory);
        return directory;
    }

    // No sign-in service here: the local user stands for the signed-in player.
    public Task<PlayerCredentials> GetPlayerCredentials(LocalGame game, bool useCache = true) => Task.FromResult(new PlayerCredentials(Environment.UserName));

    public void ClearCache() { } // No sign-in, so nothing is cached.

    public Task<ServiceResult<Stream>> GetOrCreateSourceFile(Guid gameId, string key, string filePath, ChecksumVariant? checksum = null, bool deleteOriginalFile = false)
    {
        var cached = SourcePath(gameId, key);
        if (!File.Exists(cached))
        {
            if (!File.Exists(filePath))
                return Task.FromResult(new ServiceResult<Stream>(false, Error: $"No source file at {filePath}"));
            Directory.CreateDirectory(Path.GetDirectoryName(cached)!);
            File.Copy(filePath, cached);
            if (deleteOriginalFile)
                File.Delete(filePath);
            if (checksum is not null)
                Log(PluginLogLevel.Information, "Cached {0}, version {1}", showToast: false, messageArgs: [key, checksum.Variant]);
        }
        return Task.FromResult(new ServiceResult<Stream>(true, new FileStream(cached, FileMode.Open, FileAccess.ReadWrite)));
    }

    public Task<bool> DoesSourceFileExist(Guid gameId, string key) => Task.FromResult(File.Exists(SourcePath(gameId, key)));

    public void ApplyDeltaPatch(ReadOnlyMemory<byte> input, ReadOnlyMemory<byte> diff, Stream output) => throw new NotSupportedException("The stand-in host has no xDelta.");

    public void SaveSetting(LocalGame game, PeltatroSetting setting)
    {
        var file = Path.Combine(GetPluginStorageDirectory(game, true), "settings.txt");
        var others = File.Exists(file) ? File.ReadAllLines(file).Where(line => !line.StartsWith(setting.Key + "=")) : [];
        File.WriteAllLines(file, [.. others, $"{setting.Key}={setting.Value}"]);
    }

    // No patch server here.
    public Task<bool> TryPatch(LocalGame game) => Task.FromResult(false);

    public Task<Version?> GetPatchVersion(LocalGame game) => Task.FromResult<Version?>(null);

    public Task<PatchFileResult?> DownloadPatchFiles(LocalGame game, string downloadLocation, bool extractIfZip = true, bool clearDownloadLocation = false, bool trackVersion = true) => Task.FromResult<PatchFileResult?>(null);

    public Task<ServiceResult<string>> FindGameInstallationDirectory(string applicationName, Func<string, bool> validator, List<GameSource> sources)
    {
        var candidates = sources.Select(source => Path.Combine(source.LibraryDirectory, applicationName)).ToList();
        var found = candidates.FirstOrDefault(directory => Directory.Exists(directory) && validator(directory));
        return Task.FromResult(found is not null
            ? new ServiceResult<string>(true, found)
            : new ServiceResult<string>(false, Error: $"No valid {applicationName} in {string.Join(", ", candidates)}"));
    }

    public Task<ServiceResult> ExportOrigin(Guid gameId) => Task.FromResult(new ServiceResult(false, "The stand-in host keeps no exports."));

    public Task<ServiceResult> ImportOrigin() => Task.FromResult(new ServiceResult(false, "The stand-in host keeps no exports."));

    private string SourcePath(Guid gameId, string key) => Path.Combine(root, "sources", gameId.ToString(), key);
}

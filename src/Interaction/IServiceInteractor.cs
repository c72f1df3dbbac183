using System.Diagnostics;
using Peltatro.PluginContracts.Interaction.Model.Questions;
using Peltatro.PluginContracts.Model;
using Peltatro.PluginContracts.Model.Tasks;

namespace Peltatro.PluginContracts.Interaction;

/// <summary>
/// Log levels ordered from most to least severe; the first six map one-to-one onto Serilog levels,
/// while VeryVerbose has no Serilog counterpart.
/// </summary>
public enum PluginLogLevel
{
    /// <summary>
    /// Critical errors causing termination; Serilog: Fatal.
    /// </summary>
    Fatal,

    /// <summary>
    /// Significant failures or exceptions; Serilog: Error.
    /// </summary>
    Error,

    /// <summary>
    /// Unexpected or potential issues; Serilog: Warning.
    /// </summary>
    Warning,

    /// <summary>
    /// Standard operational info; Serilog: Information.
    /// </summary>
    Information,

    /// <summary>
    /// Diagnostic details for development; Serilog: Debug.
    /// </summary>
    Debug,

    /// <summary>
    /// Fine-grained tracing steps; Serilog: Verbose.
    /// </summary>
    Verbose,

    /// <summary>
    /// Ultra-detailed, exhaustive logging.
    /// </summary>
    VeryVerbose
}

/// <summary>
/// Host-side services a plugin calls into. Call SetManagedPlugin before the other members, since
/// the remaining calls act on behalf of the managed plugin.
/// </summary>
public interface IServiceInteractor
{
    /// <summary>
    /// Sets the managed plugin instance for the interactor.
    /// </summary>
    /// <param name="plugin">The plugin to be managed by the interactor.</param>
    void SetManagedPlugin(PeltatroPlugin plugin);

    /// <summary>
    /// Displays a toast notification with the specified title and message.
    /// </summary>
    /// <param name="title">The title of the toast notification.</param>
    /// <param name="message">The message content of the toast notification.</param>
    [Obsolete("Use Log(...) instead.")]
    void ShowToast(string title, string message);

    /// <summary>
    /// Unified logging and notification entry point. showToast defaults to true, so pass false for
    /// routine messages to avoid a toast per call; includeInLog and showToast are independent,
    /// letting a message go to either, both or neither. messageArgs fill placeholders in message,
    /// and detailedLog carries extra text beyond the headline message.
    /// </summary>
    void Log(PluginLogLevel level, string message, string title = "", bool showToast = true, bool includeInLog = true, string? detailedLog = null, params object[] messageArgs);

    /// <summary>
    /// Returns the plugin's storage folder, or a per-game folder when specificGame is given. With
    /// createIfMissing left false the returned path may not exist yet, so callers writing files
    /// should pass true or create it themselves.
    /// </summary>
    string GetPluginStorageDirectory(LocalGame? specificGame = null, bool createIfMissing = false);

    /// <summary>
    /// Asynchronously retrieves the authenticated username for a specified game. This method will prompt the user if necessary.
    /// </summary>
    /// <param name="game">The game for which the username should be retrieved.</param>
    /// <returns>Returns the authenticated <see cref="Model.PlayerCredentials"/> for the specified game, otherwise returns null.</returns>
    /// <exception cref="GameIsNotBinkException">Thrown when the provided game is not a valid Bink game.</exception>
    Task<Interaction.Model.PlayerCredentials> GetPlayerCredentials(LocalGame game, bool useCache = true);

    /// <summary>
    /// Clears the cache of authentication related to Peltatro, all Bink games will require reauthentication.
    /// </summary>
    void ClearCache();

    /// <summary>
    /// Tries to get an existing source file stream, or runs the file copy routine and copies the original file.
    /// </summary>
    /// <param name="gameId">The ID of the game the source file is for, it should always be the Peltatro ID.</param>
    /// <param name="key">A unique identifier, it can be any chosen string.</param>
    /// <param name="filePath">The location of the source file that you are copying.</param>
    /// <param name="checksum">The checksum of the file to determine its version, this will appear in logs as a checksum of what version it is, for game source files it should contain the checksums of all original game source files, to track what game version the source files are.</param>
    /// <param name="deleteOriginalFile">Determines whether to delete the original file after copying it (i.e. HD1_1.dispm or Hitman3.exe cannot run when in the Anniversary installation directory for example.</param>
    /// <returns>A <see cref="ServiceResult{T}"/> containing an <see cref="FileStream"/>, this will always be a read and write stream that can be accessed at this point. It is the callers responsibility to close and dispose the stream.</returns>
    Task<ServiceResult<Stream>> GetOrCreateSourceFile(Guid gameId, string key, string filePath, ChecksumVariant? checksum = null,
        bool deleteOriginalFile = false);

    /// <summary>
    /// Tries to get an existing source file stream, or runs the file copy routine and copies the original file.
    /// </summary>
    /// <param name="gameId">The ID of the game the source file is for, it should always be the Peltatro ID.</param>
    /// <param name="key">A unique identifier, it can be any chosen string.</param>
    /// <returns>True if the file exists in the cache.</returns>
    Task<bool> DoesSourceFileExist(Guid gameId, string key);

    /// <summary>
    /// Applies a Delta patch to an input buffer, using a <see cref="Stream"/> as the output.
    /// </summary>
    /// <param name="input">The buffer of data to apply xDelta changes to.</param>
    /// <param name="diff">The buffer of data which containts the xDelta changes.</param>
    /// <param name="output">The output stream for the modified data.</param>
    void ApplyDeltaPatch(ReadOnlyMemory<byte> input, ReadOnlyMemory<byte> diff, Stream output);

    /// <summary>
    /// Saves a setting for a specified game.
    /// </summary>
    /// <param name="game">The game for which the setting should be saved.</param>
    /// <param name="setting">The setting to be saved.</param>
    void SaveSetting(LocalGame game, PeltatroSetting setting);

    /// <summary>
    /// Attempts to apply the game patch, if properly installed.
    /// </summary>
    Task<bool> TryPatch(LocalGame game);

    /// <summary>
    /// Gets the patch version for a specified game.
    /// </summary>
    /// <returns>The patch version.</returns>
    Task<Version?> GetPatchVersion(LocalGame game);

    /// <summary>
    /// Downloads the patch files for a specified game.
    /// </summary>
    /// <param name="game">The game for which the patch files should be downloaded.</param>
    /// <param name="downloadLocation">The directory where the files should be downloaded.</param>
    /// <param name="extractIfZip">Determines whether the files should be extracted if they are in a zip archive.</param>
    /// <param name="clearDownloadLocation">Indicates whether the download location should be cleared before downloading.</param>
    /// <param name="trackVersion">Indicates whether to track the version of the downloaded patch files.</param>
    /// <returns>Returns the result of the patch file download.</returns>
    Task<PatchFileResult?> DownloadPatchFiles(LocalGame game, string downloadLocation, bool extractIfZip = true,
        bool clearDownloadLocation = false, bool trackVersion = true);

    /// <summary>
    /// Details sources to search for and the relative path to the game executable.
    /// </summary>
    /// <param name="applicationName">The application folder to search for within sources.</param>
    /// <returns>The directory if found, otherwise null.</returns>
    Task<ServiceResult<string>> FindGameInstallationDirectory(string applicationName, Func<string, bool> validator, List<GameSource> sources);
    
    /// <summary>
    /// Exports the cached original files for the game with this Peltatro ID; outcome and errors come
    /// back in the ServiceResult rather than as exceptions.
    /// </summary>
    Task<ServiceResult> ExportOrigin(Guid gameId);
    /// <summary>
    /// Counterpart to ExportOrigin; takes no game ID, so which data to import is chosen inside the
    /// call.
    /// </summary>
    Task<ServiceResult> ImportOrigin();
}

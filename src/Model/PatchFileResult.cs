namespace Peltatro.PluginContracts.Model;

/// <summary>
/// The patch files downloaded for a game.
/// </summary>
/// <param name="Version">The patch version.</param>
/// <param name="Files">The files downloaded, or extracted from a zip.</param>
public record PatchFileResult(Version Version, IReadOnlyList<string> Files);

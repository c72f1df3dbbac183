namespace Peltatro.PluginContracts.Model;

/// <summary>
/// A folder that games are installed in, searched for a game's application folder.
/// </summary>
public record GameSource(string LibraryDirectory);

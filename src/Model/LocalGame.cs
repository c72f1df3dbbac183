namespace Peltatro.PluginContracts.Model;

/// <summary>
/// A game installed on this machine.
/// </summary>
/// <param name="Id">The game's Peltatro ID.</param>
/// <param name="InstallationDirectory">The folder the game is installed in.</param>
public record LocalGame(Guid Id, string InstallationDirectory);

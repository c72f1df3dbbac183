namespace Peltatro.PluginContracts.Model;

/// <summary>
/// Thrown when a game that is not a Bink game is asked for player credentials.
/// </summary>
public class GameIsNotBinkException(string message) : Exception(message);

namespace Peltatro.PluginContracts.Interaction.Model;

/// <summary>
/// The signed-in player of a game.
/// </summary>
/// <param name="Username">The authenticated username.</param>
public record PlayerCredentials(string Username);

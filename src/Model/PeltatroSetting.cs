namespace Peltatro.PluginContracts.Model;

/// <summary>
/// A setting saved for a game.
/// </summary>
public record PeltatroSetting(string Key, string Value);

using Peltatro.PluginContracts.Interaction;

namespace Peltatro.PluginContracts;

/// <summary>
/// Base class of every plugin the launcher loads.
/// </summary>
public abstract class PeltatroPlugin
{
    /// <summary>
    /// Set by the host in SetManagedPlugin: the interactor that manages this plugin.
    /// </summary>
    public IServiceInteractor ServiceInteractor { get; set; } = null!;
}

/*
 * Asynchronously asks for a directory path, optionally starting from a given folder.
 */
namespace Peltatro.PluginContracts.Model.Tasks;

public interface IDirectoryPicker
{
    Task<string?> PickDirectoryAsync(string? initialDirectory = null, string title = "Select a Directory");
}

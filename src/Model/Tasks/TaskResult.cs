/*
 * Lists four outcome states a task can report.
 */
namespace Peltatro.PluginContracts.Model.Tasks;

public enum TaskResult
{
    Success,
    Failed,
    Paused,
    Cancelled,
}

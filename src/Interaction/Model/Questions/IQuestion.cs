/*
 * Defines the smallest shared contract for questions: a read-only title.
 */
namespace Peltatro.PluginContracts.Interaction.Model.Questions;

public interface IQuestion
{
    string Title { get; }
}

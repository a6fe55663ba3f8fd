/*
 * Listener of ProjectLogic: told when the project changes.
 */
namespace FormMakerLogic
{
    public interface IModelListener
    {
        void Update(ProjectLogic.NotificationType type, object obj);
    }
}

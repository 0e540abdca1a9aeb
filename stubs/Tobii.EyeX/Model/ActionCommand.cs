// Stand-in for the EyeX SDK action command (Tobii.EyeX.Model): an engine action (press/activate/release) that the engine accepts.
using System.Threading.Tasks;
using Tobii.EyeX.Framework;

namespace Tobii.EyeX.Model
{
    public class ActionCommand
    {
        public ActionCommand(ActionType actionType)
        {
            ActionType = actionType;
        }

        public ActionType ActionType { get; }

        public Task ExecuteAsync()
        {
            return Task.CompletedTask;
        }
    }
}

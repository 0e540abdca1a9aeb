/*
 * Contract for launching a troubleshooting tool in the background, reporting success as a boolean.
 */
using System.Threading.Tasks;

namespace Tobii.EyeX.Interaction.Foundation.Applications
{
    public interface ITroubleshootStarter
    {
        Task<bool> Start();
    }
}

/*
 * Message that carries an application-wide command; Copy is the only command defined.
 */
namespace Tobii.EyeX.Interaction.Core
{
    public enum ApplicationCommand
    {
        Copy
    }

    public class ApplicationCommandMessage
    {
        public ApplicationCommandMessage(ApplicationCommand command)
        {
            Command = command;
        }

        public ApplicationCommand Command { get; }
    }
}

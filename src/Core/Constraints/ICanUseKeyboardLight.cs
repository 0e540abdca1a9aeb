/*
 * Empty marker interface; it declares no members.
 */
namespace Tobii.EyeX.Interaction.Core.Constraints
{
    public interface ICanUseKeyboardLight
    {
    }
}

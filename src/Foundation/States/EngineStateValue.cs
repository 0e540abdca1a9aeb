/*
 * Foundation-side subtype of the core engine state value, pairing a validity flag with a value.
 */
namespace Tobii.EyeX.Interaction.Foundation.States
{
    public class EngineStateValue<T> : Core.EngineStates.EngineStateValue<T>
    {
        public EngineStateValue(bool isValid, T value)
            : base(isValid, value)
        {
        }
    }
}

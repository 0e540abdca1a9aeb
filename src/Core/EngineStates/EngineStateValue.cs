/*
 * Immutable pairing of a state value with a flag saying whether it is valid.
 */
namespace Tobii.EyeX.Interaction.Core.EngineStates
{
    public class EngineStateValue<T>
    {
        public EngineStateValue(bool isValid, T value)
        {
            IsValid = isValid;
            Value = value;
        }

        public bool IsValid { get; }

        public T Value { get; }
    }
}

// Stand-in for Tobii.Common.Input's input token: the base of the entries of the input history.
namespace Tobii.Common.Input.BackparsingEngine.Analysis.InputTokens
{
    public abstract class InputToken
    {
    }
}

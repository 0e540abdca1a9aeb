// Stand-in for Tobii.EyeX.Integration.Framework (UI-automation library): the outcome of a command, and the exception carrying a failed one.
using System;

namespace Tobii.EyeX.Integration.Framework
{
    public enum Result
    {
        OK,
        ERROR_FAILED,
        ERROR_UI_ITEM_NOT_CLICKED
    }

    public class IntegrationException : Exception
    {
        public IntegrationException(Result result)
            : base(result.ToString())
        {
            Result = result;
        }

        public Result Result { get; }
    }
}

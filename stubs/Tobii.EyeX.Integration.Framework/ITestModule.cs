// Stand-in for Tobii.EyeX.Integration.Framework (UI-automation library): a module that clicks and reports the items of one UI part.
using System;

namespace Tobii.EyeX.Integration.Framework
{
    public interface ITestModule : IDisposable
    {
        void ClickItem(string item);
        string GetTestModuleState(string item);
        string TestModuleId { get; }
    }
}

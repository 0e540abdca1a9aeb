// Stand-in for Tobii.EyeX.Integration.Framework (UI-automation library): receives automation commands for the registered test modules.
using System;

namespace Tobii.EyeX.Integration.Framework
{
    public interface ICommandMessenger : IDisposable
    {
        void RegisterTestModule(ITestModule testModule);
        void Run();
    }
}

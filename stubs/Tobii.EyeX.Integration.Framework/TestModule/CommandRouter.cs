// Stand-in for Tobii.EyeX.Integration.Framework.TestModule (UI-automation library): routes a command line
// "<TestModuleId> ClickItem|GetTestModuleState <item>" to the registered module of that id and gives the answer line.
using System.Collections.Generic;

namespace Tobii.EyeX.Integration.Framework.TestModule
{
    public class CommandRouter
    {
        private readonly Dictionary<string, ITestModule> _modules = new Dictionary<string, ITestModule>();

        public void Register(ITestModule testModule)
        {
            _modules[testModule.TestModuleId] = testModule;
        }

        public string Answer(string line)
        {
            var parts = line.Split(new[] { ' ' }, 3);
            if (parts.Length < 3 || !_modules.TryGetValue(parts[0], out var module))
            {
                return Result.ERROR_FAILED.ToString();
            }

            try
            {
                switch (parts[1])
                {
                    case "ClickItem":
                        module.ClickItem(parts[2]);
                        return Result.OK.ToString();
                    case "GetTestModuleState":
                        return module.GetTestModuleState(parts[2]);
                    default:
                        return Result.ERROR_FAILED.ToString();
                }
            }
            catch (IntegrationException e)
            {
                return e.Result.ToString();
            }
        }
    }
}

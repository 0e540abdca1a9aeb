// Stand-in for Tobii.Common.Interop's user32 facade: the user32 calls the program makes, behind an overridable class.
namespace Tobii.Common.Interop
{
    public abstract class User32Facade
    {
        public enum MapVirtualKeyMapTypes : uint
        {
            MAPVK_VK_TO_VSC = 0,
            MAPVK_VSC_TO_VK = 1,
            MAPVK_VK_TO_CHAR = 2,
            MAPVK_VSC_TO_VK_EX = 3
        }

        public abstract uint MapVirtualKey(uint code, MapVirtualKeyMapTypes mapType);
    }
}

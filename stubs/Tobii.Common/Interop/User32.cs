// Stand-in for Tobii.Common.Interop's user32 facade implementation: P/Invoke of Windows' user32.dll.
using System.Runtime.InteropServices;

namespace Tobii.Common.Interop
{
    public class User32 : User32Facade
    {
        public override uint MapVirtualKey(uint code, MapVirtualKeyMapTypes mapType)
        {
            return MapVirtualKeyW(code, (uint)mapType);
        }

        [DllImport("user32.dll")]
        private static extern uint MapVirtualKeyW(uint code, uint mapType);
    }
}

// Stand-in for Tobii.Common.ClrExtensions: small conversions on CLR types.

namespace Tobii.Common.ClrExtensions
{
    public static class ClrTypeExtensions
    {
        public static uint ToUInt(this ushort value)
        {
            return value;
        }
    }
}

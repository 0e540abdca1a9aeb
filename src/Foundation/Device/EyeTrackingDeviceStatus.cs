/*
 * States an eye tracker can report: tracking, paused, or no device connected.
 */
namespace Tobii.EyeX.Interaction.Foundation.Device
{
    public enum EyeTrackingDeviceStatus
    {
        Tracking,
        Paused,
        DeviceNotConnected
    }
}

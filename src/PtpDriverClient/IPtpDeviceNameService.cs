/*
 * Contract for reading the name of the precision touchpad device.
 */
namespace Tobii.EyeX.Interaction.PtpDriverClient
{
    public interface IPtpDeviceNameService
    {
        string GetDeviceName();
    }
}

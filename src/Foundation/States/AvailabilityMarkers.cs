/*
 * Empty marker classes that declare no data or behaviour, so each is usable only as a distinct
 * type.
 */
namespace Tobii.EyeX.Interaction.Foundation.States
{
    public class EyeXFullAvailability
    {
    }

    public class IsEyeXLiteConnected
    {
    }

    public class CurrentDeviceGazeCapability
    {
    }

    public class HighestEverDeviceGazeCapability
    {
    }

    public class HighestEverDevicePresenceCapability
    {
    }
}

/*
 * Names task states by their numeric codes 0 to 5, from Running to Invalid.
 */
namespace ElriRo.Models.Enums
{
    /// <summary>
    /// Device Task State
    /// </summary>
    public enum DeviceTaskState
    {
        Running = 0x00,
        Ready = 0x01,
        Blocked = 0x02,
        Suspended = 0x03,
        Deleting = 0x04,
        Invalid = 0x05
    }
}

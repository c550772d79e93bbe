using UnityEngine;

public static class DeviceUtils
{
    /// <summary>
    /// The device's level by its memory: under 2 GB low, under 3 GB medium, otherwise high.
    /// </summary>
    public static bool IsDeviceLevel(DeviceLevel level)
    {
        int memory = SystemInfo.systemMemorySize;
        DeviceLevel deviceLevel = memory < 2048 ? DeviceLevel.Low : memory < 3072 ? DeviceLevel.Medium : DeviceLevel.High;
        return deviceLevel == level;
    }
}

namespace PatrolMasterProxy
{
    /// <summary>
    /// Battery kind set on the device; numeric values are the device codes.
    /// </summary>
    public enum Patrol2BatteryType
    {
        ORDINARY_BATTERY=0,
        RECHARGEABLE_1000_mAh=1,
        RECHARGEABLE_2100_mAh=2
    }
}

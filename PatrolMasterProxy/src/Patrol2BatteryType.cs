namespace PatrolMasterProxy
{
    /// <summary>
    /// Battery kind set on the device; numeric values are the device codes.
    /// </summary>
    public enum Patrol2BatteryType
    {
        ORDINARY_BATTERY=0,
        RECHARGEABLE_1000_mAh=1,
        RECHARGEABLE_2100_mAh=2,
        // The same codes under the names PatrolMaster3 uses.
        AA_NIMH = 0, AA_ALCALINE = 1, AA_OTHER = 2,
        industrial = 0, standard = 1, nimh = 2
    }
}

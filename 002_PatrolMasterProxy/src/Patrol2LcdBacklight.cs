namespace PatrolMasterProxy
{
    /// <summary>
    /// Backlight level; values 0-4 are device codes in 25 percent steps.
    /// </summary>
    public enum Patrol2LcdBacklight
    {
        _0_PERCENT   = 0,
        _25_PERCENT  = 1,
        _50_PERCENT  = 2,
        _75_PERCENT  = 3,
        _100_PERCENT = 4
 }
}

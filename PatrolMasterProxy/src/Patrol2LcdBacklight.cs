/*
 * Backlight levels as codes 0 to 4, each under several alias names; aliases are equal values, so
 * any name selects the same level.
 */
namespace PatrolMasterProxy
{
    public enum Patrol2LcdBacklight
    {
        _0_PERCENT   = 0,
        _25_PERCENT  = 1,
        _50_PERCENT  = 2,
        _75_PERCENT  = 3,
        _100_PERCENT = 4,
        // The same codes under the names PatrolMaster3 uses.
        BACKLIGHT_OFF = 0, BACKLIGHT_10_PERCENT = 1, BACKLIGHT_40_PERCENT = 2, BACKLIGHT_70_PERCENT = 3, BACKLIGHT_100_PERCENT = 4,
        off = 0, small = 1, medium = 2, big = 3, alwaysOn = 4
 }
}

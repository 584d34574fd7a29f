/*
 * Fixed sizes and counts for two Patrol2 layouts, plain and _29; for scale, 100 waypoints of 5
 * bytes take 500 bytes, and 255 take 1275.
 */
namespace PatrolMasterProxy
{
    static class PatrolConstants
    {
        public const int CONFIG_PARAGRAPH_SIZE      = 16;
        public const int PATROL2_WAYPOINT_SIZE      = 5;
        public const int PATROL2_CONFIG_SIZE        = 1024;
        public const int PATROL2_MAXWAYPOINTS       = 100;
        public const int PATROL2_29_CONFIG_SIZE     = 1536;
        public const int PATROL2_29_MAXWAYPOINTS    = 255;
    }
}

/*
 * Event codes 1 to 16 that EventRecord.EventTypeID yields when it reads a card code as hex, so
 * "0000000008" reads as evLOWBATT. Numbers outside this list still cast without error.
 */
namespace PatrolMasterProxy
{
    public enum Patrol2SpecialEvents
    {
        evBEGIN_LOAD    = 1,
        evEND_LOAD      = 2,
        evEE_CLEARED    = 3,
        evEVENT_CLEARED = 4,
        evTIME_SET      = 5,
        evNOPOWER       = 6,
        evSTOP_LOAD     = 7,
        evLOWBATT       = 8,
        evONLINE_ON     = 9,
        evONLINE_OFF    = 10,
        evMEM_FULL      = 11,
        evMEM_ALMOST    = 12, 
        evCFG_ERROR     = 13, 
        evRESERVED1     = 14,
        evRESERVED2     = 15,
        evCODEREAD      = 16,
        // The name PatrolMaster3 uses for a reserved code.
        evReserved      = 14
    }
}

/*
 * An ApplicationException that always carries the same fixed Polish message.
 */
using System;

namespace PatrolMasterProxy
{
    public class Patrol2CommunicationError : ApplicationException
    {
        public Patrol2CommunicationError() : base("Błąd komunikacji!") {}
    }
}

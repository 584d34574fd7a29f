/*
 * An ApplicationException that always carries one fixed Polish message about the reader port.
 */
using System;

namespace PatrolMasterProxy
{
    public class Patrol2WrongPortException : ApplicationException
    {
        public Patrol2WrongPortException() : base("Nieprawidłowy port czytnika Patrol") {}
    }
}

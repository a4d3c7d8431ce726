/*
 * Flag values that combine bitwise, each member taking a single bit; bits 0x10 and 0x20 are left
 * unassigned.
 */
using System;

namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts
{
    [Flags]
    public enum Workmode
    {
        None = 0x00, // 0

        StoreToNonVolatileMemory = 0x01, // 1

        ActivateContent = 0x02, // 2

        ReadOutOrDoNothing = 0x04, // 4

        EvaluateStaticConfiguration = 0x08, // 8

        Lock = 0x40, // 64

        UnLock = 0x80 // 128
    }
}

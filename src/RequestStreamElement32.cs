/*
 * A 32-bit request stream element whose value is the low 32 bits of the value stored in the base
 * class.
 */
using System;

namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts
{
    public class RequestStreamElement32 : RequestStreamElementBase
    {
        public RequestStreamElement32(uint value) : base(32)
        {
            InternalValue = value;
        }

        public uint Value => (uint)(InternalValue & 0xFFFFFFFF);

        public byte[] ToStream()
        {
            // The byte order follows BitConverter, which uses the machine's endianness.
            return BitConverter.GetBytes(Value);
        }
    }
}

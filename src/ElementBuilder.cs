/*
 * Lets callers give the value of an element created by ServiceBuilder.WithSetClientInput. It
 * stores value, bit size and error code in the base fields that ElementBuilderBase.Build turns
 * into FapiData, and each setter returns the ServiceBuilder to continue the chain.
 */
using System;
using System.Collections.Generic;

namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts
{
    public class ElementBuilder : ElementBuilderBase
    {
        public ElementBuilder(ServiceBuilder serv, uint elementId, FapiRequestMode mode, uint? vectorIndex)
            :base(serv, elementId, mode, vectorIndex)
        {
        }

        public ServiceBuilder WithValue(uint value, uint bitSize)
        {
            _bitSize = bitSize;
            _value = new List<uint> { value };

            return this.Serv;
        }

        /// <summary>
        /// Replaces the value with a single 0 of bit size 0, so a set-input Build yields
        /// FapiScalarValue(0, 0) carrying the error code.
        /// </summary>
        public ServiceBuilder WithErrorCode(int errorCode)
        {
            _value = new List<uint> { 0 };
            _bitSize = 0;
            _errorCode = errorCode;
            return this.Serv;
        }

        /// <summary>
        /// Rejects builders that address one vector element. The list is kept by reference, so
        /// later changes to it show up in Build, where more than one entry gives a FapiVectorValue.
        /// </summary>
        public ServiceBuilder WithValues(List<uint> value, uint bitSize)
        {
            if (VectorIndex.HasValue)
            {
                throw new InvalidOperationException("Invoked for vector but vector index is set. That is an invalid configuration.");
            }
            _bitSize = bitSize;
            _value = value;

            return Serv;
        }
    }
}

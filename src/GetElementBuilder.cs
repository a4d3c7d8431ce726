/*
 * Describes what a get request for input or output expects back: a scalar, or a vector of a given
 * length. The length is set by zero placeholders that ElementBuilderBase.CreateValueForGet reads.
 */
using System;
using System.Collections.Generic;

namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts
{
    public class GetElementBuilder : ElementBuilderBase
    {
        public GetElementBuilder(ServiceBuilder serv, uint elementId, FapiRequestMode mode, uint? vectorIndex)
            : base(serv, elementId, mode, vectorIndex)
        {
        }

        public ServiceBuilder WithScalar(uint bitSize)
        {
            _value = new List<uint> { 0 };
            _bitSize = bitSize;

            return Serv;
        }

        /// <summary>
        /// Allows only a whole-vector shape and fails when a single vector index was given. A
        /// negative count throws from the List capacity, and a count of 0 or 1 builds a scalar.
        /// </summary>
        public ServiceBuilder WithVector(int elements, uint elementBitSize)
        {
            if (VectorIndex.HasValue)
            {
                throw new ArgumentException("Cannot use WithVector together with element of vector access.");
            }
            _value = new List<uint>(elements);
            for (var i = 0; i < elements; i++)
            {
                _value.Add(0);
            }
            _bitSize = elementBitSize;

            return Serv;
        }
    }
}

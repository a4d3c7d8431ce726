/*
 * Holds the shared state and build logic for one element of a service request. Subclasses fill the
 * protected value list, bit size, error code or command parameters, and Build then chooses an
 * identity and a FapiValue shape from the request mode. The identity is a VectorElementFapiId when
 * a vector index is set and a plain FapiId otherwise, both keyed by the owning ServiceBuilder's
 * service id, the element id and the mode. ElementBuilderIdentityEqualityComparer reuses the same
 * two identity methods to detect duplicates.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts
{
    public abstract class ElementBuilderBase
    {
        protected readonly ServiceBuilder Serv;

        protected ElementBuilderBase(ServiceBuilder serv, uint elementId, FapiRequestMode mode, uint? vectorIndex)
        {
            Serv = serv;
            _elementId = elementId;
            _requestMode = mode;
            VectorIndex = vectorIndex;
            // The list starts empty, so a set-input element given no value fails in Build, while
            // the get modes fall back to a scalar.
            _value = new List<uint>();
        }

        protected uint _elementId { get; set; }

        protected uint _bitSize { get; set; }

        protected List<uint> _value { get; set; }

        protected int? _errorCode { get; set; } 

        protected FapiRequestMode _requestMode { get; set; }

        public uint? VectorIndex { get; protected set; }

        protected FapiCommandParameters _commandParameters { get; set; }

        public FapiData Build()
        {
            var fapiId = this.VectorIndex.HasValue
                ? this.CreateVectorElementFapiId(this.VectorIndex.Value)
                : this.CreateFapiId();

            FapiValue value;
            // ProtocolFunction and any other mode not listed here throw
            // ArgumentOutOfRangeException.
            switch (_requestMode)
            {
                case FapiRequestMode.SetClientInput:
                    value = CreateValueForSetInput();
                    break;
                case FapiRequestMode.GetClientInput:
                    value = CreateValueForGet();
                    break;
                case FapiRequestMode.GetClientOutput:
                    value = CreateValueForGet();
                    break;
                case FapiRequestMode.Command:
                    value = CreateCommand();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // ErrorCode stays null unless ElementBuilder.WithErrorCode was called.
            return new FapiData(fapiId, value) { ErrorCode = _errorCode };
        }

        internal FapiId CreateFapiId()
        {
            // ServiceId is read when this runs, not when the builder was constructed.
            return new FapiId(Serv.ServiceId, _elementId, _requestMode);
        }

        internal VectorElementFapiId CreateVectorElementFapiId(uint index)
        {
            return new VectorElementFapiId(Serv.ServiceId, _elementId, _requestMode, index);
        }

        private FapiValue CreateValueForSetInput()
        {
            FapiValue value = null;
            // An empty list throws. One entry becomes a scalar and more than one a vector, so
            // WithValues with a single-item list still produces a FapiScalarValue.
            if (_value.Count <= 0)
            {
                throw new ArgumentException("Value list cannot be empty.", nameof(_value));
            }

            if (_value.Count == 1)
            {
                value = new FapiScalarValue(_value.First(), _bitSize);
            }

            if (_value.Count > 1)
            {
                value = new FapiVectorValue(_value, _bitSize);
            }

            return value;
        }

        private FapiValue CreateValueForGet()
        {
            FapiValue value = null;
            // Get requests only describe the expected shape. Zero or one entries give a scalar 0,
            // so WithScalar(16) builds FapiScalarValue(0, 16), while WithVector(3, 8) builds a
            // vector of three zeros with bit size 8.
            if (_value.Count == 0 || _value.Count == 1)
            {
                value = new FapiScalarValue(0, _bitSize);
            }

            if (_value.Count > 1)
            {
                value = new FapiVectorValue(_value, _bitSize);
            }

            return value;
        }

        private FapiValue CreateCommand()
        {
            // Parameters set by CommandBuilder take precedence. Without either CommandBuilder
            // call, the result is an empty vector with bit size 0.
            if (_commandParameters != null)
            {
                return _commandParameters;
            }
            else
            {
                return new FapiVectorValue(_value, _bitSize);
            }
        }
    }
}

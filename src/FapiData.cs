/*
 * Carries one addressed item: a FapiId saying what it refers to, a FapiValue that can be replaced
 * after construction, and an optional error code.
 */
using System;

namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts
{
    public class FapiData
    {
        public FapiData(FapiId identity, FapiValue value)
        {
            Identity = identity;
            Value = value;
        }

        public FapiId Identity { get; }

        public FapiValue Value { get; set; }

        public int? ErrorCode { get; set; }

        public override string ToString()
        {
            return string.Format("Identity: {0} Value: {1} FapiErrorCode: {2}", Identity, Value, ErrorCode);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as FapiData);
        }

        /// <summary>
        /// Two items are equal when identity and value match; ErrorCode is not compared, so a
        /// result with an error equals one without.
        /// </summary>
        public bool Equals(FapiData other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            
            return Identity.Equals(other.Identity) && Equals(Value, other.Value);
        }

        public override int GetHashCode()
        {
            // A null identity or value adds 0 to the hash.
            return (Identity?.GetHashCode() ?? 0)*397 ^ (Value?.GetHashCode() ?? 0);
        }
    }
}

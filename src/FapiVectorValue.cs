/*
 * Holds an ordered list of unsigned values that share one bit count per element, compared and
 * hashed by bit count and the exact sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts
{
    public class FapiVectorValue : FapiValue
    {
        public FapiVectorValue(IReadOnlyCollection<uint> values, uint bitCount)
            : base(bitCount)
        {
            this.Values = values;
        }

        public IReadOnlyCollection<uint> Values { get; }

        public override string ToString()
        {
            var sb = new StringBuilder(1024);
            // For values 1 and 2 at 8 bits, the output is this header line followed by "(1);(2);
            // BitCount: 8.".
            sb.AppendLine($"Vector values for {this.Values.Count} elements: ");
            foreach (var value in this.Values)
            {
                sb.Append($"({value});");
            }
            sb.Append($" BitCount: {this.BitCount}.");
            return sb.ToString();
        }

        public override bool Equals(object obj)
        {
            return obj is FapiVectorValue vectorValue && Equals(vectorValue);
        }

        protected bool Equals(FapiVectorValue other)
        {
            // The comparison is order-sensitive, so [1, 2] and [2, 1] are unequal.
            return base.Equals(other) && Values.SequenceEqual(other.Values);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // ReSharper disable once NonReadonlyMemberInGetHashCode
                var start = (base.GetHashCode() * 397);
                // Example: bit count 1 and values [2] give a start of 397, then 397 * 397 = 157609
                // and 157609 ^ 2 = 157611. The arithmetic wraps under unchecked.
                return Values.Aggregate(start, (a, v) => a*397 ^ (int)v);
            }
        }
    }
}

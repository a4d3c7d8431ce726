/*
 * Holds a single unsigned value with its bit count, and is equal to another scalar only when both
 * value and bit count match.
 */
namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts
{
    public class FapiScalarValue : FapiValue
    {
        public FapiScalarValue(uint value, uint bitCount) : base(bitCount)
        {
            this.Value = value;
        }

        public uint Value { get; }

        public override string ToString()
        {
            return $"Value: {this.Value}, BitCount: {this.BitCount}";
        }

        public override bool Equals(object obj)
        {
            return obj is FapiScalarValue scalarValue && Equals(scalarValue);
        }

        protected bool Equals(FapiScalarValue other)
        {
            return base.Equals(other) && other.Value == Value;
        }

        public override int GetHashCode()
        {
            // Example: bit count 8 and value 5 give 8 * 397 = 3176, then 3176 ^ 5 = 3181. Values
            // above int.MaxValue wrap to negative in the cast.
            unchecked
            {
                // ReSharper disable once NonReadonlyMemberInGetHashCode
                return base.GetHashCode() * 397 ^ (int) this.Value;
            }
        }
    }
}

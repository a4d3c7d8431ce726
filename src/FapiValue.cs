/*
 * Base for element values that hold a bit count. Subclasses override Equals(object) and build on
 * the protected comparison and hash defined here.
 */
namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts
{
    public abstract class FapiValue
    {
        protected FapiValue() : this(0)
        {
        }

        protected FapiValue(uint bitCount)
        {
            this.BitCount = bitCount;
        }

        public uint BitCount { get; }

        /// <summary>
        /// Compares bit count only; each subclass adds its own content to the comparison.
        /// </summary>
        protected bool Equals(FapiValue other)
        {
            return this.BitCount == other.BitCount;
        }

        public override int GetHashCode()
        {
            // ReSharper disable once NonReadonlyMemberInGetHashCode
            return (int)this.BitCount;
        }
    }
}

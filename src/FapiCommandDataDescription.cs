namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts
{
    /// <summary>
    /// This class describes a request that a user provides to the Fapi communication library via the ExecuteRequest interface.
    /// </summary>
    public class FapiCommandDataDescription
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="bitSize">The bit size.</param>
        public FapiCommandDataDescription(uint value, uint bitSize)
        {
            Value = value;
            BitSize = bitSize;
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        public uint Value { get; }

        /// <summary>
        /// Gets the bit size.
        /// </summary>
        public uint BitSize { get; }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="T:System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // A null or an object of another type becomes null through 'as', so the typed Equals
            // returns false.
            return Equals(obj as FapiCommandDataDescription);
        }

        /// <summary>
        /// Determines whether the specified <see cref="FapiCommandDataDescription" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="FapiCommandDataDescription" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="FapiCommandDataDescription" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        protected bool Equals(FapiCommandDataDescription other)
        {
            if (other is null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Both fields take part, so descriptions with the same Value but a different BitSize
            // are not equal.
            return Value == other.Value && BitSize == other.BitSize;
        }

        public override int GetHashCode()
        {
            // Uses the same two fields as Equals, so equal descriptions hash alike. For example,
            // Value 2 and BitSize 8 give 794 ^ 8 = 786.
            return ((int) Value * 397) ^ (int) BitSize;
        }
    }
}

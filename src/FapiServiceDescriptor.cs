namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts
{
    /// <summary>
    /// This class describes the services one FapiService supports.
    /// </summary>
    public class FapiServiceDescriptor
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="majorVersion">The major version of a service.</param>
        /// <param name="minorVersion">The minor version of a service.</param>
        /// <param name="serviceId">The serviceId</param>
        public FapiServiceDescriptor(int majorVersion, int minorVersion, int serviceId)
        {
            MajorVersion = majorVersion;
            MinorVersion = minorVersion;
            ServiceId = serviceId;
        }

        /// <summary>
        /// Gets the major version of the service.
        /// </summary>
        public int MajorVersion { get; }

        /// <summary>
        /// Gets the minor version of the service.
        /// </summary>
        public int MinorVersion { get; }

        /// <summary>
        /// Gets the service ID.
        /// </summary>
        public int ServiceId { get; }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="T:System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as FapiServiceDescriptor);
        }

        public override int GetHashCode()
        {
            // Field order matters in the mix. For example, Major 1, Minor 2 and ServiceId 3 give
            // (397 ^ 2) * 397 ^ 3 = 399 * 397 ^ 3 = 158400.
            return ((MajorVersion * 397) ^ MinorVersion) * 397 ^ ServiceId;
        }

        public bool Equals(FapiServiceDescriptor other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // All three fields must match, so the same service with another minor version is a
            // different descriptor.
            return MajorVersion == other.MajorVersion && MinorVersion == other.MinorVersion && ServiceId == other.ServiceId;
        }
    }
}

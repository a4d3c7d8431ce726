using System.Collections.Generic;
using System.Linq;

namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts
{
    /// <summary>
    /// Class that holds information about available services.
    /// </summary>
    public class FapiServiceDto
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="errorCode">FapiFramework error code. Zero if no error occured.</param>
        /// <param name="services">List of FapiServiceDescriptors. Empty list if no services available.</param>
        public FapiServiceDto(int errorCode, IReadOnlyCollection<FapiServiceDescriptor> services)
        {
            ErrorCode = errorCode;
            Services = services;
        }

        /// <summary>
        /// Gets the FapiFramework error code. Zero if no error occured.
        /// </summary>
        public int ErrorCode { get; }

        /// <summary>
        /// Gets a list of FapiServiceDescriptors. Empty list if no services are available.
        /// </summary>
        public IReadOnlyCollection<FapiServiceDescriptor> Services { get; }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="T:System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as FapiServiceDto);
        }

        public override int GetHashCode()
        {
            // A null Services collection hashes as ErrorCode * 397. A null descriptor inside it
            // counts as 0, and the order of services changes the result.
            return Services?.Aggregate(ErrorCode*397, (acc, s) => acc*397 ^ (s?.GetHashCode() ?? 0)) ?? ErrorCode*397;
        }

        public bool Equals(FapiServiceDto other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Services are compared in order, so the same descriptors listed in a different order
            // make the objects unequal.
            return ErrorCode == other.ErrorCode && Services.SequenceEqual(other.Services);
        }
    }
}

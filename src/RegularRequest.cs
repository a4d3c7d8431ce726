using System.Collections.Generic;

namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts
{
    /// <summary>
    /// A regular request is the usual request to a FAPI.
    /// It will execute all fields in the data-dictionary.
    /// </summary>
    /// <seealso cref="FapiRequest" />
    public sealed class RegularRequest : FapiRequest
    {
        /// <summary>
        /// Carries every slot's data set as given; the dictionary is kept by reference.
        /// </summary>
        public RegularRequest(Dictionary<ProgramSlot, FapiDataSet> data)
            : base(data)
        {
        }
    }
}

/*
 * Holds the built data sets keyed by program slot, keeping the dictionary it is given rather than
 * a copy.
 */
using System.Collections.Generic;

namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts
{
    public class FapiExchange
    {
        public FapiExchange(Dictionary<ProgramSlot, FapiDataSet> data)
        {
            Data = data;
        }

        public Dictionary<ProgramSlot, FapiDataSet> Data { get; }
    }
}

/*
 * Starts the fluent chain: maps each program slot to one FapiDataSetBuilder and builds them all
 * into a FapiExchange with the same keys.
 */
using System.Collections.Generic;
using System.Linq;

namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts
{
    public class FapiExchangeBuilder
    {
        private readonly Dictionary<ProgramSlot, FapiDataSetBuilder> _exchangeSlotBuilders;

        public FapiExchangeBuilder()
        {
            _exchangeSlotBuilders = new Dictionary<ProgramSlot, FapiDataSetBuilder>();
        }

        public FapiDataSetBuilder WithSlot(ProgramSlot slot)
        {
            // Asking for a slot again returns its existing builder, so repeated calls for one slot
            // add to the same data set instead of replacing it.
            if (_exchangeSlotBuilders.ContainsKey(slot))
            {
                return _exchangeSlotBuilders[slot];
            }

            var dataSetBuilder = new FapiDataSetBuilder(this);
            _exchangeSlotBuilders.Add(slot, dataSetBuilder);
            return dataSetBuilder;
        }

        public FapiExchange Build()
        {
            return new FapiExchange(_exchangeSlotBuilders.ToDictionary(elem => elem.Key, elem => elem.Value.Build()));
        }
    }
}

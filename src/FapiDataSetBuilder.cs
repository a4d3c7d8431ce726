/*
 * Collects the slot builders, lock flags, close option and target program slot for one data set,
 * then builds a FapiDataSet from them. It is obtained from FapiExchangeBuilder.WithSlot, and the
 * closing methods return that exchange builder to end this data set's part of the chain. Slot
 * builders are built only when Build runs, in the order they were added, and their FapiData is
 * flattened into one list.
 */
using System.Collections.Generic;
using System.Linq;
namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts
{
    public class FapiDataSetBuilder
    {
        private readonly FapiExchangeBuilder _exchangeBuilder;
        private readonly IList<FapiSlotBuilder> _dataBuilders = new List<FapiSlotBuilder>();

        private Workmode _lockingOptions;
        private Workmode _closeOptions;
        /// <summary>
        /// Set only by WithSlotToStore, separately from the key passed to WithSlot. Build converts
        /// it with ToBinaryRepresentation.
        /// </summary>
        private ProgramSlot _programSlot;

        public FapiDataSetBuilder(FapiExchangeBuilder exchangeBuilder)
        {
            _exchangeBuilder = exchangeBuilder;
        }

        public FapiDataSetBuilder WithSlotBuilder(FapiSlotBuilder slotBuilder)
        {
            _dataBuilders.Add(slotBuilder);
            return this;
        }

        public FapiDataSetBuilder WithSlotToStore(ProgramSlot slot)
        {
            _programSlot = slot;
            return this;
        }

        public FapiDataSetBuilder WithLock()
        {
            // Flags accumulate: calling both WithLock and WithUnlock sets both bits, and nothing
            // here clears them.
            _lockingOptions |= Workmode.Lock;
            return this;
        }

        public FapiDataSetBuilder WithUnlock()
        {
            _lockingOptions |= Workmode.UnLock;
            return this;
        }

        public FapiExchangeBuilder WithClosing(Workmode closeOption)
        {
            // Replaces any earlier close option, and Build ORs it with the lock flags.
            _closeOptions = closeOption;
            return this._exchangeBuilder;
        }

        public FapiExchangeBuilder WithoutClosing()
        {
            _closeOptions = Workmode.None;
            return this._exchangeBuilder;
        }

        /// <summary>
        /// Leaves the close option as an earlier call set it, or at its field default.
        /// </summary>
        public FapiExchangeBuilder WithUnchangedClosing()
        {
            return this._exchangeBuilder;
        }

        public FapiDataSet Build()
        {
            return new FapiDataSet(
                    _dataBuilders.SelectMany(s => s.Build()).ToList(),
                    this._lockingOptions | _closeOptions, 
                    _programSlot.ToBinaryRepresentation()
                );
        }
    }
}

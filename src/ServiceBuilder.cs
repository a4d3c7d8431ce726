/*
 * Fluent builder for one service's elements. Each With method creates an element builder tied to
 * this service, rejects it if the shared comparer finds an existing element with the same
 * identity, and returns it for value setup. Element builders hand control back here, Done returns
 * to the FapiSlotBuilder, and Build turns every element into FapiData in insertion order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts
{
    public class ServiceBuilder
    {
        private readonly List<ElementBuilderBase> _elementBuilders = new List<ElementBuilderBase>();
        private readonly FapiSlotBuilder _slotBuilder;
        private readonly IEqualityComparer<ElementBuilderBase> _elementBuilderComparer;

        public ServiceBuilder(FapiSlotBuilder slotBuilder, uint serviceId, IEqualityComparer<ElementBuilderBase> elementBuilderComparer)
        {
            this._slotBuilder = slotBuilder;
            this.ServiceId = serviceId;
            _elementBuilderComparer = elementBuilderComparer;
        }

        /// <summary>
        /// Element identities are built from this value each time Build or the comparer runs.
        /// </summary>
        public uint ServiceId { get; private set; }

        /// <summary>
        /// Request Mode: SetClientInput
        /// </summary>
        public ElementBuilder WithSetClientInput(uint id, uint? vectorIndex = null)
        {
            var inputElem = new ElementBuilder(this, id, FapiRequestMode.SetClientInput, vectorIndex);
            // A duplicate has the same service, id, mode and vector index; the same id under
            // another mode or index is accepted.
            if (_elementBuilders.Contains(inputElem, _elementBuilderComparer))
            {
                throw new ArgumentException($"Input with id {id} has already been added");
            }
            this._elementBuilders.Add(inputElem);
            return inputElem;
        }

        /// <summary>
        /// Request Mode: GetClientInput
        /// </summary>
        public GetElementBuilder WithGetClientInput(uint id, uint? vectorIndex = null)
        {
            var inputElem = new GetElementBuilder(this, id, FapiRequestMode.GetClientInput, vectorIndex);
            // On a clash the new builder is discarded and the list stays unchanged.
            if (_elementBuilders.Contains(inputElem, _elementBuilderComparer))
            {
                throw new ArgumentException($"Input with id {id} has already been added");
            }
            this._elementBuilders.Add(inputElem);
            return inputElem;
        }

        /// <summary>
        /// Request Mode: GetClientOutput
        /// </summary>
        public GetElementBuilder WithGetOutput(uint id, uint? vectorIndex = null)
        {
            var outputElem = new GetElementBuilder(this, id, FapiRequestMode.GetClientOutput, vectorIndex);
            if (_elementBuilders.Contains(outputElem, _elementBuilderComparer))
            {
                throw new ArgumentException($"Output with id {id} has already been added");
            }
            this._elementBuilders.Add(outputElem);
            return outputElem;
        }

        /// <summary>
        /// Request Mode: Command
        /// </summary>
        public CommandBuilder WithCommand(uint id)
        {
            // Commands never carry a vector index, so each command id can be added only once per
            // service.
            var commandElem = new CommandBuilder(this, id);
            if (_elementBuilders.Contains(commandElem, _elementBuilderComparer))
            {
                throw new ArgumentException($"Command with id {id} has already been added");
            }
            this._elementBuilders.Add(commandElem);
            return commandElem;
        }

        public FapiSlotBuilder Done()
        {
            return this._slotBuilder;
        }

        public IEnumerable<FapiData> Build()
        {
            // Distinct uses FapiData's own equality, not the identity comparer. The query is lazy,
            // so each element's Build runs only when the result is enumerated, and runs again on
            // every enumeration.
            return this._elementBuilders.Select(elem => elem.Build()).Distinct();
        }
    }
}

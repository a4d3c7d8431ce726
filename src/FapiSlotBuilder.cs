/*
 * Groups service builders for one slot and flattens their built elements into a single FapiData
 * list. It passes one shared identity comparer to every service so each service can reject
 * duplicate elements.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts.UnitTests")]
namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts
{
    public class FapiSlotBuilder
    {
        private readonly List<ServiceBuilder> _serviceBuilders;
        private readonly IEqualityComparer<ElementBuilderBase> _elementBuilderComparer;

        public FapiSlotBuilder() : this(new ElementBuilderIdentityEqualityComparer())
        {
        }

        /// <summary>
        /// Lets the unit test assembly named in the attribute above inject a different comparer.
        /// </summary>
        internal FapiSlotBuilder(IEqualityComparer<ElementBuilderBase> elementBuilderComparer)
        {
            this._serviceBuilders = new List<ServiceBuilder>();
            _elementBuilderComparer = elementBuilderComparer;
        }

        public ServiceBuilder WithService(uint id)
        {
            // Repeated ids are not checked: each call adds a new ServiceBuilder, and duplicate
            // detection applies only inside a single service.
            var serviceBuilder = new ServiceBuilder(this, id, _elementBuilderComparer);
            _serviceBuilders.Add(serviceBuilder);
            return serviceBuilder;
        }

        public IList<FapiData> Build()
        {
            return this._serviceBuilders.SelectMany(service => service.Build()).ToList();
        }
    }
}

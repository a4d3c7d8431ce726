/*
 * Configures a command element for a service, and both of its methods return the owning
 * ServiceBuilder so the chain continues there.
 */
using System.Collections.Generic;

namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts
{
    public class CommandBuilder : ElementBuilderBase
    {
        public CommandBuilder(ServiceBuilder serv, uint id)
            : base(serv, id, FapiRequestMode.Command, null)
        {
        }

        /// <summary>
        /// Sets an empty parameter set, so ElementBuilderBase.CreateCommand returns that set
        /// instead of a vector. The 32-bit size and empty list are set as well, but nothing reads
        /// them on that path.
        /// </summary>
        public ServiceBuilder WithoutParameters()
        {
            this._bitSize = 32;
            this._value = new List<uint>();

            this._commandParameters = new FapiCommandParameters(new FapiCommandDataDescription[0]);

            return Serv;
        }

        public ServiceBuilder WithParameters(IReadOnlyCollection<FapiCommandDataDescription> parameters)
        {
            _commandParameters = new FapiCommandParameters(parameters);
            return Serv;
        }
    }
}

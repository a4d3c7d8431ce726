/*
 * Wraps a per-slot dictionary of FapiDataSet as a FapiRequest, passing it directly to the base
 * constructor.
 */
using System.Collections.Generic;

namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts
{
    public sealed  class WorkflowRequest : FapiRequest
    {
        public WorkflowRequest(Dictionary<ProgramSlot, FapiDataSet> data) : base(data)
        {
            
        }
    }
}

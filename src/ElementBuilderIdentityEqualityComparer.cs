/*
 * Treats two element builders as the same when the identities they would build match. This lets
 * ServiceBuilder reject a second element with the same service id, element id, mode and vector
 * index.
 */
using System.Collections.Generic;

namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts
{
    public class ElementBuilderIdentityEqualityComparer : IEqualityComparer<ElementBuilderBase>
    {
        public bool Equals(ElementBuilderBase x, ElementBuilderBase y)
        {
            var xFapiId = x.VectorIndex.HasValue
                ? x.CreateVectorElementFapiId(x.VectorIndex.Value)
                : x.CreateFapiId();

            var yFapiId = y.VectorIndex.HasValue
                ? y.CreateVectorElementFapiId(y.VectorIndex.Value)
                : y.CreateFapiId();

            // The type check stops a plain FapiId from matching a VectorElementFapiId, and
            // FapiId's own Equals decides the rest. Neither argument may be null.
            return xFapiId.GetType() == yFapiId.GetType() && Equals(xFapiId, yFapiId);
        }

        public int GetHashCode(ElementBuilderBase obj)
        {
            // Hashes the same identity that Equals compares, which keeps the two consistent.
            if (obj.VectorIndex.HasValue)
            {
                return obj.CreateVectorElementFapiId(obj.VectorIndex.Value).GetHashCode();
            }
            else
            {
                return obj.CreateFapiId().GetHashCode();
            }
        }
    }
}

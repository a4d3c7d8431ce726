/*
 * Wraps a command's parameter descriptions as a FapiValue with bit count 0, compared and hashed by
 * the ordered parameter sequence.
 */
using System.Collections.Generic;
using System.Linq;

namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts
{
    public class FapiCommandParameters : FapiValue
    {
        public FapiCommandParameters(IReadOnlyCollection<FapiCommandDataDescription> parameters)
            : base(0)
        {
            this.Parameters = parameters;
        }

        public IReadOnlyCollection<FapiCommandDataDescription> Parameters { get; }

        public override bool Equals(object obj)
        {
            return obj is FapiCommandParameters parameters && Equals(parameters);
        }

        public override int GetHashCode()
        {
            // Folds each parameter hash into a seed of the base hash times 397, wrapping on
            // overflow. Because the bit count is 0 the seed is 0, which is also the result when
            // Parameters is null.
            unchecked
            {
                // ReSharper disable once NonReadonlyMemberInGetHashCode
                return this.Parameters?.Aggregate(base.GetHashCode() * 397, (a, p) => a * 397 ^ p.GetHashCode()) ?? base.GetHashCode() * 397;
            }
        }

        protected bool Equals(FapiCommandParameters other)
        {
            // Order matters: the same descriptions in a different order are unequal.
            return base.Equals(other) && this.Parameters.SequenceEqual(other.Parameters);
        }
    }
}

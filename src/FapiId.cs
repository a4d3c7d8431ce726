/*
 * Identifies a Fapi item by service, identifier and request mode, with value equality, hashing, a
 * readable string and an XML form whose names the caller chooses.
 */
using System.Xml.Linq;

namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts
{
    public class FapiId
    {
        public FapiId(uint? service, uint? identifier, FapiRequestMode mode)
        {
            // A missing service or identifier becomes 0, so a null and an explicit 0 give equal
            // ids.
            Service = service.GetValueOrDefault();
            Identifier = identifier.GetValueOrDefault();
            Mode = mode;
        }

        public uint Service { get; }

        public uint Identifier { get; }

        public FapiRequestMode Mode { get; }

        public override bool Equals(object obj)
        {
            return Equals(obj as FapiId);
        }

        public virtual bool Equals(FapiId other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return Service == other.Service &&
                   Identifier == other.Identifier &&
                   Mode == other.Mode;
        }

        public override int GetHashCode()
        {
            // Unchecked lets the multiplications wrap instead of throwing when overflow checking
            // is on.
            return unchecked((((int) Service*397)^(int) Identifier)*397^((int) Mode));
        }

        public override string ToString()
        {
            return $"Fapi ServiceId: {Service}, Mode: {Mode}, Identifier: {Identifier}";
        }

        public XElement ToXElement(string fapiIdKey, string identifierKey, string serviceKey, string fapiRequestMode)
        {
            // Writes Identifier, Service and Mode as attributes of one element; Mode appears in
            // its string form.
            return new XElement(fapiIdKey,
                new XAttribute(identifierKey, Identifier),
                new XAttribute(serviceKey, Service),
                new XAttribute(fapiRequestMode, Mode));
        }
    }
}

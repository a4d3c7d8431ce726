/*
 * Identifies a single element of a FapiId target by adding a uint index, and folds that index into
 * equality and hashing.
 */
namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts
{
	public sealed class VectorElementFapiId : FapiId
	{
		public VectorElementFapiId(uint? service, uint? identifier, FapiRequestMode mode, uint index)
			: base(service, identifier, mode)
		{
			Index = index;
		}

		public uint Index { get; }

		public override bool Equals(object obj)
		{
			return Equals(obj as VectorElementFapiId);
		}

		public override bool Equals(FapiId other)
		{
			// The "as" cast yields null for a plain FapiId or another subtype, so such comparisons
			// return false.
			return Equals(other as VectorElementFapiId);
		}

		public bool Equals(VectorElementFapiId other)
		{
			if (other == null)
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			// The base fields must match first, and then the index must match too.
			return base.Equals(other) && Index == other.Index;
		}

		public override int GetHashCode()
		{
			// The cast keeps the index's bits, so an index above int.MaxValue becomes negative.
			return (base.GetHashCode() * 397) ^ (int)Index;
		}

		public override string ToString()
		{
			return $"Fapi ServiceId: {Service}, Mode: {Mode}, Identifier: {Identifier}, Index: {Index}";
		}
	}
}

using System;

namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts
{
    /// <summary>
    /// Base for one request stream element: up to 64 bits held in InternalValue, with BitCount
    /// bounding every bit position and field that may be read or written.
    /// </summary>
    public abstract class RequestStreamElementBase
    {
        /// <summary>
        /// The maximum value of a 64bit variable in hex
        /// </summary>
        private const UInt64 _maxMask = 0xFFFFFFFFFFFFFFFF;
        protected UInt64 InternalValue;

        /// <summary>
        /// bitCount is not checked here; values above 64 let later range checks pass for positions
        /// a UInt64 cannot hold.
        /// </summary>
        protected RequestStreamElementBase(uint bitCount)
        {
            BitCount = bitCount;
        }

        public uint BitCount { get;  }

        public void SetBit(int position)
        {
            CheckArgumentRange(position);
            InternalValue = InternalValue | 1UL << position;
        }

        public void ClearBit(int position)
        {
            CheckArgumentRange(position);
            InternalValue = InternalValue & ~(1UL << position);
        }

        public bool IsBitSet(int position)
        {
            CheckArgumentRange(position);
            return (InternalValue & (1UL << position)) != 0;
        }

        private void CheckArgumentRange(int position)
        {
            // Positions run 0 to BitCount - 1; e.g. with BitCount 8, position 8 is rejected.
            if (position >= BitCount)
            {
                throw new ArgumentOutOfRangeException("position", "Position is greater than available digits.");
            }
            if (position < 0)
            {
                throw new ArgumentOutOfRangeException("position", "Position cannot be a negative value.");
            }
        }

        /// <summary>
        /// Counts the number of set bits in the binary representation of val (bitcount)
        /// </summary>
        /// <param name="inVal">The input value for which we determine the bitcount</param>
        /// <returns>The resulting bitcount</returns>
        public static UInt32 SetBitCount(UInt64 inVal)
        {
            uint bitCount = 0;

            // Counting stops once no set bits remain, so 0 yields 0.
            while (inVal > 0)
            {
                if ((inVal & 1L) == 1L)
                {
                    ++bitCount;
                }
                inVal = inVal >> 1;
            }

            return bitCount;
        }            
        
        /// <summary>
        /// Counts the position of the lowest  value from right
        /// </summary>
        /// <param name="inVal">The input value for which we determine the binary position of the most right number</param>
        /// <returns>The position of the lowest number in binary representation</returns>
        public static UInt32 StartingBitPosition(UInt64 inVal)
        {
            uint bitCount = 0;

            // Returns the zero-based index of the lowest set bit, e.g. 0b0100 gives 2.
            while (inVal > 0)
            {
                bitCount++;

                if ((inVal & 1L) == 1L)
                {
                    break;
                }
                inVal = inVal >> 1;
            }

            return bitCount - 1;
        }      
        

        /// <summary>
        /// Converts bit count to a mask. Inverse of BitCount. Kills all higher order bits. 
        /// </summary>
        /// <param name="count">The number of one bits in the mask</param>
        /// <returns>The mask value</returns>
        public static ulong BitCountToMask(int count)
        {
            // Shifting 1UL by 64 or more is masked to the low six bits in C#, so the full mask is
            // returned directly; e.g. count 3 gives 0b111.
            if (count >= 64)
            {
                return _maxMask;
            }

            return (1UL << count) - 1;
        }

        /// <summary>
        /// Creates a mask of # bits for a certain position.
        /// </summary>
        /// <param name="bits">Number of bits in mask</param>
        /// <param name="position">Starting position</param>
        /// <returns>The resulting mask</returns>
        public ulong MakeMask(int bits, int position)
        {
            // Keeps the field inside BitCount, e.g. 4 bits at position 6 need BitCount of at least
            // 10.
            if (position + bits > BitCount)
            {
                throw new ArgumentException("Mask out of possible range.");
            }

            return (BitCountToMask(bits) << position) & _maxMask;
        }

        /// <summary>
        /// Returns the value stored in this object.
        /// </summary>
        public ulong GetValue(int bitcount, int shift)
        {

            // Range is checked before the mask is built, so a bad field throws instead of
            // returning a truncated value.
            CheckArgumentRange(bitcount, shift);

            UInt64 tempMask = MakeMask(bitcount, shift);

            // Use Right shift. No sign flipping.
            return (InternalValue & tempMask) >> shift;
        }

        /// <summary>
        /// Returns the value stored in this object as a fix point number.
        /// </summary>
        public double GetValue(int bitcount, int shift, int radixPosition, bool signed)
        {
            // Raw field is read unsigned first, then sign-extended below only if requested.
            var intVal = (Int64)GetValue(bitcount, shift);
            
            // Mask selects the field's top bit, which is the sign bit for signed fields.
            ulong mask = (ulong)0x1 << (bitcount - 1);
            
            // Example: 8-bit field 0xF8 with sign bit 0x80 becomes (0xF8 ^ 0x80) - 0x80 = -8.
            if (signed && ((intVal & (long) mask) > 0))
            {
                // Wandle Zweier Komplement in negative Zahl um
                intVal = (intVal ^ (long)mask) - (long)mask;
            }

            // 3 - (n+m) for value
            // eg.f. 1 – 8 -> 5.3 -> n = 5, m = 3
            double divisor = (ulong) 1 << radixPosition;
            // eg.f.: 1 / 2^3 -> resolution 0,125 -> lowest significant expressible
            return intVal / divisor;
        }

        /// <summary>
        /// Converts the double to fixed point and then stores it like an integer field; the same
        /// width, shift and radix as the read side must be used to get the value back.
        /// </summary>
        public void SetValue(int bitcount, int shift, int radixPos, bool signed, double valToSet, string parameterName = "unknown")
        {
            var tempVal = FloatToFix(valToSet, bitcount, radixPos, signed, parameterName);
            SetValue(bitcount, shift, tempVal, parameterName);
        }

        public void SetValue(int bitCount, int shift, UInt64 valToSet, string parameterName = "unknown")
        {

            // Field mask of bitCount ones before shifting, e.g. bitCount 4 gives 0xF.
            var tempMask = BitCountToMask(bitCount);

            // Rejects fields past BitCount and values wider than the field, so neighbouring fields
            // are never overwritten.
            if (bitCount + shift > BitCount || valToSet > tempMask) // 2^bitCount - 1
            {
                throw new ArgumentException(String.Format("Parameter: {0} - Value too large. Tried to set to {1}.", parameterName, valToSet));
            }

            // 0 0 1 1 0 0 0 0 (value)
            //   0 1 1 (tempmask)
            // 0 0 1 0 0 0 0 0 (value and tempmask)
            //   0 0 1 1 (value and tempmask) 16 4 1 (tempmask*potenz)

            //Apply Mask - bit filter
            UInt64 tempVal = (tempMask & valToSet) << shift;

            //Clear region in internValue
            UInt64 complMask = _maxMask & ~MakeMask(bitCount, shift);

            //Or operation with internal data to place data in bitStream
            InternalValue = tempVal | (complMask & InternalValue);
        }

        private void CheckArgumentRange(int bits, int position)
        {
            if (position + bits > BitCount)
            {
                throw new ArgumentException("Sum of bits and position exceeds value range");
            }

            if (bits < 0 || position < 0)
            {
                throw new ArgumentException("Negative input values are not allowed");
            }
        }

        /// <summary>
        /// Scales by 2^radixPos and truncates toward zero, e.g. 2.3 with radixPos 3 gives 18, which
        /// reads back as 2.25.
        /// </summary>
        private UInt64 FloatToFix(double valToSet, int bitCount, int radixPos, bool signed, string parameterName)
        {
            UInt64 retVal = 0;

            var tempMask = BitCountToMask(bitCount); // setzt Maske um anzulegen
            var divVal = (UInt64)0x1 << radixPos; // division for the into the resolution
            // UInt64 because divVal < 0 not allowed.

            var tempVal = (Int64)(valToSet *  divVal);

            // A field wider than the element cannot be stored at all.
            if (bitCount > BitCount) // format like Unit16/32/64 (int, uint, long)
            {
                throw new ArgumentOutOfRangeException("ParameterName: " + parameterName + " - Value too large.");
            }
            
            // Negative input is only allowed for signed fields.
            if (valToSet < 0 && !signed)
            {
                throw new ArgumentException("ParameterName: " + parameterName + " - Value is negative but sign bit not set");
            }
            
            // Negative scaled values are kept in two's complement cut to the field width, e.g. -8
            // in 8 bits becomes 0xF8; values below the field's minimum, e.g. -129 in 8 bits, are
            // rejected.
            if (tempVal < 0) // 2er Komplement MSB bei 2^63 ist ein 1 dann wird das überprüft //Annahme 1xxx xxxx entspricht positiv 01111 negativ immer 1
            {
                if (tempVal < -(Int64)(tempMask >> 1) - 1)
                {
                    throw new ArgumentException("ParameterName: " + parameterName + " - Negative value does not fit into given Mask");
                }

                retVal = ((UInt64)tempVal) & tempMask;
            }
            else // tempVal >= 0
            {
                retVal = (UInt64)tempVal;
            }
            
            // Positive values wider than the field are rejected, e.g. 256 in an 8-bit field, or 128
            // when the field is signed.
            if (tempVal >= 0 && retVal > (signed ? tempMask >> 1 : tempMask))
            {
                throw new ArgumentException("ParameterName: " + parameterName + " - Value too large to store"); // retVal = 255 (tempMask)
            }

            return retVal;
        }
    }
}

/*
 * Checks RequestStreamElement32, a 32-bit word filled either bit by bit or in fields. A field is
 * given by bit count and start position, and fixed-point fields add a fraction bit count and a
 * signed flag. Values that do not fit throw ArgumentException and leave the word untouched. The
 * tests also pin the static mask helpers, the little-endian byte form and each ProgramSlot's wire
 * code.
 */
using System;
using Xunit;

namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts.UnitTests
{
    public class RequestStreamElementTests
    {
        [Fact]
        public void BitsSetClearAndRead()
        {
            var element = new RequestStreamElement32(0);

            element.SetBit(31);
            element.SetBit(0);
            element.ClearBit(0);

            Assert.True(element.IsBitSet(31));
            Assert.False(element.IsBitSet(0));
            // Bit 31 is the most significant bit of Value.
            Assert.Equal(0x80000000u, element.Value);
        }

        [Theory]
        [InlineData(32)]
        [InlineData(-1)]
        public void BitPositionOutsideElementThrows(int position)
        {
            var element = new RequestStreamElement32(0);

            // Valid bit positions run from 0 to 31 only.
            Assert.Throws<ArgumentOutOfRangeException>(() => element.SetBit(position));
            Assert.Throws<ArgumentOutOfRangeException>(() => element.ClearBit(position));
            Assert.Throws<ArgumentOutOfRangeException>(() => element.IsBitSet(position));
        }

        [Fact]
        public void FieldsRoundTripAndLeaveTheirNeighbours()
        {
            var element = new RequestStreamElement32(0xFFFFFFFF);
            // The first argument is the bit count and the second the start bit, so the four bits
            // from bit 8 become 5 and all other bits stay 1.
            element.SetValue(4, 8, 5UL);
            Assert.Equal(0xFFFFF5FFu, element.Value);
            Assert.Equal(5UL, element.GetValue(4, 8));

            // With 3 fraction bits, -1.5 becomes -12, which is stored in 8 bits as 0xF4 at bit 16.
            element.SetValue(8, 16, 3, true, -1.5);
            Assert.Equal(-1.5, element.GetValue(8, 16, 3, true));
            Assert.Equal(0xFFF4F5FFu, element.Value);

            element.SetValue(8, 0, 3, false, 2.3);
            // 2.3 × 8 = 18.4 is stored as 18, which reads back as 18 / 8 = 2.25.
            Assert.Equal(2.25, element.GetValue(8, 0, 3, false));
        }

        [Fact]
        public void StreamIsFourLittleEndianBytes()
        {
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, new RequestStreamElement32(0x04030201).ToStream());
        }

        [Fact]
        public void MaskHelpersCountAndPlaceBits()
        {
            Assert.Equal(3u, RequestStreamElementBase.SetBitCount(0b1011));
            Assert.Equal(2u, RequestStreamElementBase.StartingBitPosition(0b0100));
            Assert.Equal(7UL, RequestStreamElementBase.BitCountToMask(3));
            Assert.Equal(ulong.MaxValue, RequestStreamElementBase.BitCountToMask(64));
            // Four ones shifted up by six bits give 0x3C0.
            Assert.Equal(0x3C0UL, new RequestStreamElement32(0).MakeMask(4, 6));
        }

        [Fact]
        public void FieldsThatDoNotFitThrow()
        {
            var element = new RequestStreamElement32(0);

            // Bits 30 to 33 would run past the end of the 32-bit word.
            Assert.Throws<ArgumentException>(() => element.GetValue(4, 30));
            Assert.Throws<ArgumentException>(() => element.MakeMask(4, 30));
            // The value 16 needs five bits, one more than the field has.
            Assert.Throws<ArgumentException>(() => element.SetValue(4, 0, 16UL));
            Assert.Throws<ArgumentException>(() => element.SetValue(8, 0, 0, false, -1.0));
            // A signed 8-bit field with no fraction bits holds only -128 to 127.
            Assert.Throws<ArgumentException>(() => element.SetValue(8, 0, 0, true, -129.0));
            Assert.Throws<ArgumentException>(() => element.SetValue(8, 0, 0, true, 128.0));
            var error = Assert.Throws<ArgumentException>(() => element.SetValue(4, 30, 0, false, 1.0, "speed"));
            Assert.Contains("speed", error.Message);
            // None of the failing calls changed the word.
            Assert.Equal(0u, element.Value);
        }

        [Theory]
        [InlineData(ProgramSlot.Slot1, 0u)]
        [InlineData(ProgramSlot.Slot6, 5u)]
        [InlineData(ProgramSlot.Independent, 15u)]
        public void SlotGoesOnTheWireAsItsCode(ProgramSlot slot, uint code)
        {
            Assert.Equal(code, slot.ToBinaryRepresentation());
        }

        [Fact]
        public void UndefinedSlotThrows()
        {
            // 6 is not a defined slot, so it has no code.
            Assert.Throws<ArgumentOutOfRangeException>(() => ((ProgramSlot)6).ToBinaryRepresentation());
        }
    }
}

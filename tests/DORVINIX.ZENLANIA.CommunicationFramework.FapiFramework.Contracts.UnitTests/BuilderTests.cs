/*
 * Checks how FapiExchangeBuilder and FapiSlotBuilder turn fluent calls into FapiDataSet and
 * FapiData lists. A FapiSlotBuilder collects elements per service and hands them to an exchange
 * through WithSlotBuilder. The exchange builder keeps one data set per ProgramSlot, merges
 * repeated calls for the same slot, and folds lock and closing calls into the set's Workmode.
 * Misuse shows up as exceptions, some at the element call and one only at Build. The last test
 * pins the exact text that RegularRequest and WorkflowRequest print.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts.UnitTests
{
    public class BuilderTests
    {
        [Fact]
        public void ExchangeHoldsOneDataSetPerSlot()
        {
            var slotBuilder = new FapiSlotBuilder().WithService(7).WithSetClientInput(1).WithValue(3, 8).Done();

            var exchange = new FapiExchangeBuilder()
                .WithSlot(ProgramSlot.Slot2).WithSlotBuilder(slotBuilder).WithSlotToStore(ProgramSlot.Slot3).WithLock().WithClosing(Workmode.StoreToNonVolatileMemory)
                .WithSlot(ProgramSlot.Independent).WithoutClosing()
                .Build();

            // Slot2 and Independent each get one data set, and the store slot Slot3 adds no set of
            // its own.
            Assert.Equal(2, exchange.Data.Count);
            var dataSet = exchange.Data[ProgramSlot.Slot2];
            // Lock and the chosen closing are combined into one flags value.
            Assert.Equal(Workmode.Lock | Workmode.StoreToNonVolatileMemory, dataSet.WorkingMode);
            Assert.Equal(2u, dataSet.ProgramNumber);
            // FapiData equality leaves ErrorCode out, so only identity and value are compared
            // here; the 8 is the value's bit count.
            Assert.Equal(new[] { new FapiData(new FapiId(7, 1, FapiRequestMode.SetClientInput), new FapiScalarValue(3, 8)) }, dataSet.Data);
            // A slot given no slot builder still yields a set, with no data in it.
            Assert.Empty(exchange.Data[ProgramSlot.Independent].Data);
        }

        [Fact]
        public void SlotAskedForAgainAddsToItsDataSetAndTakesTheLastClosing()
        {
            var builder = new FapiExchangeBuilder();
            var dataSetBuilder = builder.WithSlot(ProgramSlot.Slot1)
                .WithSlotBuilder(new FapiSlotBuilder().WithService(1).WithCommand(1).WithoutParameters().Done());

            // Asking again for a slot already in use returns the same data-set builder, so later
            // calls add to that slot instead of starting over.
            Assert.Same(dataSetBuilder, builder.WithSlot(ProgramSlot.Slot1));
            builder.WithSlot(ProgramSlot.Slot1)
                .WithSlotBuilder(new FapiSlotBuilder().WithService(2).WithCommand(2).WithoutParameters().Done())
                .WithLock().WithUnlock().WithClosing(Workmode.ActivateContent);
            // A later closing replaces ActivateContent, and WithUnchangedClosing on the next line
            // keeps the one set here.
            builder.WithSlot(ProgramSlot.Slot1).WithClosing(Workmode.EvaluateStaticConfiguration);
            builder.WithSlot(ProgramSlot.Slot1).WithUnchangedClosing();
            builder.WithSlot(ProgramSlot.Slot2).WithClosing(Workmode.ActivateContent);
            // WithoutClosing clears the ActivateContent set just before it, leaving Slot2 at
            // Workmode.None.
            builder.WithSlot(ProgramSlot.Slot2).WithoutClosing();

            var exchange = builder.Build();
            var dataSet = exchange.Data[ProgramSlot.Slot1];
            // Data from both slot builders is appended in the order the builders were given.
            Assert.Equal(new uint[] { 1, 2 }, dataSet.Data.Select(d => d.Identity.Service));
            // Lock and UnLock both stay set because lock calls add flags, while only the last
            // closing counts.
            Assert.Equal(Workmode.Lock | Workmode.UnLock | Workmode.EvaluateStaticConfiguration, dataSet.WorkingMode);
            Assert.Equal(Workmode.None, exchange.Data[ProgramSlot.Slot2].WorkingMode);
        }

        [Fact]
        public void ServiceElementsBuildTheirIdentitiesAndValues()
        {
            var data = new FapiSlotBuilder()
                .WithService(4)
                    .WithSetClientInput(1).WithValue(5, 8)
                    .WithSetClientInput(2).WithValues(new List<uint> { 1, 2 }, 16)
                    .WithSetClientInput(2, 1).WithValue(9, 16)
                    .WithSetClientInput(3).WithErrorCode(12)
                    .WithGetOutput(5).WithVector(3, 8)
                    .WithGetClientInput(6).WithScalar(32)
                    .WithGetOutput(7).WithVector(1, 8)
                    .WithCommand(8).WithParameters(new[] { new FapiCommandDataDescription(5, 8) })
                    .WithCommand(9).WithoutParameters()
                .Done()
                .Build();

            // Elements come out in the order they were added. WithGetOutput maps to
            // GetClientOutput, and an index gives a VectorElementFapiId beside the whole element
            // 2. WithErrorCode leaves a scalar of 0 with 0 bits, get vectors are zero-filled, and
            // a get vector of length one becomes a scalar.
            var expected = new[]
            {
                new FapiData(new FapiId(4, 1, FapiRequestMode.SetClientInput), new FapiScalarValue(5, 8)),
                new FapiData(new FapiId(4, 2, FapiRequestMode.SetClientInput), new FapiVectorValue(new uint[] { 1, 2 }, 16)),
                new FapiData(new VectorElementFapiId(4, 2, FapiRequestMode.SetClientInput, 1), new FapiScalarValue(9, 16)),
                new FapiData(new FapiId(4, 3, FapiRequestMode.SetClientInput), new FapiScalarValue(0, 0)),
                new FapiData(new FapiId(4, 5, FapiRequestMode.GetClientOutput), new FapiVectorValue(new uint[] { 0, 0, 0 }, 8)),
                new FapiData(new FapiId(4, 6, FapiRequestMode.GetClientInput), new FapiScalarValue(0, 32)),
                new FapiData(new FapiId(4, 7, FapiRequestMode.GetClientOutput), new FapiScalarValue(0, 8)),
                new FapiData(new FapiId(4, 8, FapiRequestMode.Command), new FapiCommandParameters(new[] { new FapiCommandDataDescription(5, 8) })),
                new FapiData(new FapiId(4, 9, FapiRequestMode.Command), new FapiCommandParameters(new FapiCommandDataDescription[0]))
            };
            Assert.Equal(expected, data);
            // The error code is checked on its own because FapiData equality leaves ErrorCode out.
            Assert.Equal(12, data[3].ErrorCode);
        }

        [Fact]
        public void SetInputWithoutValueThrowsAtBuild()
        {
            var slotBuilder = new FapiSlotBuilder();
            // A set input with no value is accepted at this point, and the failure waits for
            // Build.
            slotBuilder.WithService(1).WithSetClientInput(1);

            Assert.Throws<ArgumentException>(() => slotBuilder.Build());
        }

        [Fact]
        public void SameElementTwiceInOneModeAndIndexThrows()
        {
            var service = new FapiSlotBuilder().WithService(1);
            service.WithSetClientInput(1);
            service.WithSetClientInput(1, 0);
            service.WithGetClientInput(1);
            service.WithGetOutput(1);
            // A set without an index and a set at index 0 count as different, so all five entries
            // for element 1 coexist.
            service.WithCommand(1);

            // Repeating any of the five mode and index pairs on the same service throws.
            Assert.Throws<ArgumentException>(() => service.WithSetClientInput(1));
            Assert.Throws<ArgumentException>(() => service.WithSetClientInput(1, 0));
            Assert.Throws<ArgumentException>(() => service.WithGetClientInput(1));
            Assert.Throws<ArgumentException>(() => service.WithGetOutput(1));
            Assert.Throws<ArgumentException>(() => service.WithCommand(1));
        }

        [Fact]
        public void IndexedElementRefusesWholeVector()
        {
            var service = new FapiSlotBuilder().WithService(1);

            // An indexed set input rejects a list of values with InvalidOperationException, while
            // an indexed get output rejects a vector of two with ArgumentException.
            Assert.Throws<InvalidOperationException>(() => service.WithSetClientInput(1, 0).WithValues(new List<uint> { 1, 2 }, 8));
            Assert.Throws<ArgumentException>(() => service.WithGetOutput(2, 0).WithVector(2, 8));
        }

        [Fact]
        public void RequestPrintsEachSlotsDataSet()
        {
            var exchange = new FapiExchangeBuilder().WithSlot(ProgramSlot.Slot1)
                .WithSlotBuilder(new FapiSlotBuilder().WithService(3).WithGetOutput(4).WithScalar(8).Done())
                .WithSlotToStore(ProgramSlot.Slot2).WithClosing(Workmode.ActivateContent)
                .Build();

            var text = new RegularRequest(exchange.Data).ToString();

            var nl = Environment.NewLine;
            // Each data set prints its slot, workmode and program number, then each element's
            // identity and value, followed by an error code field that is empty here. The set ends
            // with a blank line.
            Assert.Equal(
                "Slot Slot1: Workmode: ActivateContent, ProgramNumber 1" + nl + "Data:" + nl +
                "Identity: Fapi ServiceId: 3, Mode: GetClientOutput, Identifier: 4 Value: Value: 0, BitCount: 8 FapiErrorCode: " + nl + nl,
                text);
            // WorkflowRequest prints the same text.
            Assert.Equal(text, new WorkflowRequest(exchange.Data).ToString());
            // Null data prints a fixed message instead of throwing.
            Assert.Equal("FapiRequest has no data", new RegularRequest(null).ToString());
        }
    }
}

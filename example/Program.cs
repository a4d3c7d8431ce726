using System;
using System.Collections.Generic;
using DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts;

// Describes what to write, read and command on one program slot, prints the request,
// then packs the slot and a fixed-point value into one 32-bit stream element.
var slotBuilder = new FapiSlotBuilder()
    .WithService(10)
        .WithSetClientInput(1).WithValue(42, 16)
        .WithSetClientInput(2).WithValues(new List<uint> { 1, 2, 3 }, 8)
        .WithGetOutput(3).WithVector(2, 16)
        .WithCommand(4).WithParameters(new[] { new FapiCommandDataDescription(7, 8) })
    .Done();

var exchange = new FapiExchangeBuilder()
    .WithSlot(ProgramSlot.Slot1)
        .WithSlotBuilder(slotBuilder)
        .WithSlotToStore(ProgramSlot.Slot2)
        .WithLock()
        .WithClosing(Workmode.StoreToNonVolatileMemory)
    .Build();

Console.WriteLine(new RegularRequest(exchange.Data));

var element = new RequestStreamElement32(0);
element.SetValue(4, 0, ProgramSlot.Slot2.ToBinaryRepresentation(), "slot");
element.SetValue(12, 4, 4, true, -3.25, "offset");

Console.WriteLine($"Stream: {BitConverter.ToString(element.ToStream())}");
Console.WriteLine($"Slot code: {element.GetValue(4, 0)}, offset: {element.GetValue(12, 4, 4, true)}");

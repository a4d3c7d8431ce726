/*
 * Turns a ProgramSlot into the 4-bit number used for AfiFapi through an explicit switch, so the
 * encoding does not depend on how the enum's values are declared. The results are 0 to 5 for Slot1
 * to Slot6 and 15 for Independent.
 */
using System;

namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts
{
    public static class ProgramSlotExtension
    {
        /// <summary>
        /// Returns the ProgramSlot as usable 4 bit binary representation for AfiFapi
        /// </summary>
        /// <param name="enumValue">The ProgramSlot</param>
        /// <returns>The binary combatable ProgramSlot number</returns>
        public static uint ToBinaryRepresentation(this ProgramSlot enumValue)
        {
            uint binaryValue;

            // Any value outside the seven named members, for example (ProgramSlot)7 made by a
            // cast, reaches the default branch and throws ArgumentOutOfRangeException.
            switch (enumValue)
            {
                // Slot numbers are one below their names, so Slot1 encodes as 0.
                case ProgramSlot.Slot1:
                    binaryValue = 0;
                    break;
                case ProgramSlot.Slot2:
                    binaryValue = 1;
                    break;
                case ProgramSlot.Slot3:
                    binaryValue = 2;
                    break;
                case ProgramSlot.Slot4:
                    binaryValue = 3;
                    break;
                case ProgramSlot.Slot5:
                    binaryValue = 4;
                    break;
                case ProgramSlot.Slot6:
                    binaryValue = 5;
                    break;
                // 15 is the largest value four bits hold (binary 1111).
                case ProgramSlot.Independent:
                    binaryValue = 15;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(enumValue), enumValue, null);
            }

            return binaryValue;
        }
    }
}

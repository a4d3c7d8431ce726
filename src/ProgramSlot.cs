/*
 * Six numbered slots take the values 0 to 5, and Independent is pinned to 15.
 */
namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts
{
    public enum ProgramSlot
    {
        Slot1,
        Slot2,
        Slot3,
        Slot4,
        Slot5,
        Slot6,
        Independent = 15
    }
}

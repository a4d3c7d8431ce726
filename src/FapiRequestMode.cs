/*
 * Lists the request kinds that a FapiData identity's Mode holds; the FapiData extension methods
 * test against these members.
 */
namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts
{
    public enum FapiRequestMode
    {
        SetClientInput,

        GetClientInput,

        GetClientOutput,

        Command,

        OpenCloseSequenceOpen,
        OpenCloseSequenceClose,

        Lock,
        Unlock,

        ProtocolFunction
    }
}

/*
 * Names two authentication actions, Generate and Invalidate, with values 0 and 1.
 */
namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts
{
    public enum AuthenticationMode
    {
        Generate,
        Invalidate
    }
}

namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts
{
    /// <summary>
    /// Container to store information regarding the authentication process procedure for FAPI.
    /// </summary>
    public class FapiAuthenticationRequestData : FapiRequestData
    {
        /// <summary>
        /// Authentication always uses the shared protocol-function identity and carries no value.
        /// </summary>
        public FapiAuthenticationRequestData(AuthenticationMode mode, byte[] requestStream, byte[] answerStream) 
            : base(FapiRequestData.ProtocolFunctionCall, null, requestStream, answerStream)
        {
            Mode = mode;
        }

        /// <summary>
        /// Indicates which mode was use during the processed call.
        /// </summary>
        public AuthenticationMode Mode { get; }

        /// <summary>
        /// The ephemeral public key will be send as binary blob.
        /// </summary>
        public byte[] EphemeralKey { get; set; }
    }
}

/*
 * Pairs a FapiData with the raw request and answer bytes of one exchange. Protocol-level calls use
 * a shared identity that has no service or element.
 */
namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts
{
    /// <summary>
    /// Container to store information regarding processed data during a FAPI request procedure.
    /// </summary>
    public class FapiRequestData : FapiData
    {
        /// <summary>
        /// One instance is shared by every protocol-function record, including
        /// FapiAuthenticationRequestData.
        /// </summary>
        protected static readonly FapiId ProtocolFunctionCall = new FapiId(null, null, FapiRequestMode.ProtocolFunction);

        public FapiRequestData(FapiId identity, FapiValue value, byte[] requestStream, byte[] answerStream) : base(identity, value)
        {
            RequestStream = requestStream;
            AnswerStream = answerStream;
        }

        /// <summary>
        /// The value is null on this path, so readers must not assume a FapiValue is present.
        /// </summary>
        public FapiRequestData(byte[] requestStream, byte[] answerStream) : this(ProtocolFunctionCall, null, requestStream, answerStream)
        {

        }

        public byte[] RequestStream { get; }

        public byte[] AnswerStream { get; }
    }
}

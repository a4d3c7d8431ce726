namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts
{
    /// <summary>
    /// Classifies FapiData by its Identity.Mode; each check compares the mode only.
    /// </summary>
    public static class FapiDataExtension
    {
        /// <summary>
        /// Determines whether fapiData is SetClientInput
        /// </summary>
        /// <param name="data">FapiData to prove</param>
        /// <returns>Bool if data is SetClientInput</returns>
        public static bool IsSetter(this FapiData data)
        {
            return
                data.Identity.Mode == FapiRequestMode.SetClientInput;
        }

        /// <summary>
        /// Determines whether fapiData is GetClientInput or GetClientOutput
        /// </summary>
        /// <param name="data">FapiData to prove</param>
        /// <returns>Bool if data is GetClientInput or GetClientOutput</returns>
        public static bool IsGetter(this FapiData data)
        {
            // Both get modes count as getters, whether reading client input or output.
            return
                data.Identity.Mode == FapiRequestMode.GetClientOutput ||
                data.Identity.Mode == FapiRequestMode.GetClientInput;
        }

        /// <summary>
        /// Determines whether fapiData is Command
        /// </summary>
        /// <param name="data">FapiData to prove</param>
        /// <returns>Bool if data is Command</returns>
        public static bool IsCommand(this FapiData data)
        {
            return data.Identity.Mode == FapiRequestMode.Command;
        }

        /// <summary>
        /// Determines whether fapiData is Protocol Function
        /// </summary>
        /// <param name="data">FapiData to prove</param>
        /// <returns>Bool if data is Protocol Function</returns>
        public static bool IsProtocolFunction(this FapiData data)
        {
            return data.Identity.Mode == FapiRequestMode.ProtocolFunction;
        }

        /// <summary>
        /// Determines whether fapiData is OpenSequence
        /// </summary>
        /// <param name="data">FapiData to prove</param>
        /// <returns>Bool if data is OpenSequence</returns>
        public static bool IsSelectProgram(this FapiData data)
        {
            // Selecting a program is signalled by the sequence open mode.
            return data.Identity.Mode == FapiRequestMode.OpenCloseSequenceOpen;
        }

        /// <summary>
        /// Determines whether fapiData is CloseSequence
        /// </summary>
        /// <param name="data">FapiData to prove</param>
        /// <returns>Bool if data is CloseSequence</returns>
        public static bool IsClose(this FapiData data)
        {
            return data.Identity.Mode == FapiRequestMode.OpenCloseSequenceClose;
        }


        /// <summary>
        /// Determines whether fapiData is Lock or Unlock
        /// </summary>
        /// <param name="data">FapiData to prove</param>
        /// <returns>Bool if data is Lock or Unlock</returns>
        public static bool IsLockUnlock(this FapiData data)
        {
            // Lock and Unlock are grouped together so both are handled by one check.
            return
                data.Identity.Mode == FapiRequestMode.Lock ||
                data.Identity.Mode == FapiRequestMode.Unlock;
        }
    }
}

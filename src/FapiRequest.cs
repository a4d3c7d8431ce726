/*
 * Base for requests that carry data sets per program slot, with a readable text form.
 */
using System.Collections.Generic;
using System.Text;

namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts
{
    public abstract class FapiRequest
    {
        protected FapiRequest(Dictionary<ProgramSlot, FapiDataSet> data)
        {
            Data = data;
        }

        public Dictionary<ProgramSlot, FapiDataSet> Data { get; }

        public override string ToString()
        {
            // Null data gives a fixed message, and an empty dictionary gives an empty string.
            if (Data == null)
            {
                return "FapiRequest has no data";
            }

            var sb = new StringBuilder();
            foreach (var elem in Data)
            {
                // The slot and value text come from the ToString of ProgramSlot and FapiDataSet.
                sb.AppendLine($"Slot {elem.Key}: {elem.Value}");
            }

            return sb.ToString();
        }
    }
}

/*
 * Groups FapiData items with a work mode and program number into one set that compares, hashes and
 * prints as a whole; the order of the items matters for equality and hashing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts
{
    public class FapiDataSet
    {
        public FapiDataSet(IList<FapiData> data, Workmode workingMode, uint programNumber)
        {
            // Keeps the caller's list itself, so later changes to that list show in this set.
            Data = data;
            WorkingMode = workingMode;
            ProgramNumber = programNumber;
        }

        /// <summary>
        /// Copies the request data into a new list; the cast runs while the list is built, so an
        /// element that is not a FapiData fails here.
        /// </summary>
        public FapiDataSet(IList<FapiRequestData> data, Workmode workingMode, uint programNumber):
            this(new List<FapiData>(data.Cast<FapiData>()), workingMode, programNumber)
        {
        }
                
        public Workmode WorkingMode { get; }
        public uint ProgramNumber { get; }
        public IList<FapiData> Data { get; }

        public override string ToString()
        {
            var sb = new StringBuilder();

            sb.AppendLine($"{nameof(Workmode)}: {WorkingMode}, ProgramNumber {ProgramNumber}");

            AppendDataSets(sb, nameof(Data), Data);
            
            
            return sb.ToString();
        }
        
        public override bool Equals(object obj)
        {
            return Equals(obj as FapiDataSet);
        }

        public bool Equals(FapiDataSet other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Items are compared pairwise in order with FapiData.Equals, so the same items in
            // another order are not equal.
            return WorkingMode == other.WorkingMode &&
                   ProgramNumber == other.ProgramNumber &&
                   Data.SequenceEqual(other.Data);

        }

        public override int GetHashCode()
        {
            var hash = (int)WorkingMode;

            hash = hash * 397 ^ (int)ProgramNumber;

            // Example: WorkingMode 1, ProgramNumber 2 and no items give 1*397^2 = 399, then the
            // seed 399*397 = 158403 is returned unchanged.
            hash = Data.Aggregate(hash * 397, (acc, d) => acc * 397 ^ d.GetHashCode());

            return hash;
        }

        private static void AppendDataSets(StringBuilder sb, string label, IEnumerable<FapiData> fapiDatas)
        {
            if (fapiDatas == null)
            {
                return;
            }
            sb.AppendLine(label + ":");
            foreach (var d in fapiDatas)
            {
                sb.AppendLine(d.ToString());
            }
        }
    }
}

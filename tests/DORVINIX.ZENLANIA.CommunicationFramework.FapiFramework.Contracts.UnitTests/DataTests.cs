/*
 * Checks the data contract types on their own: which class each request mode falls into, and the
 * equality and hash codes of identities, values, data, data sets, protocol-function results and
 * service lists. It also checks the XML form of an identity. Equality is by content, so separately
 * built objects with the same fields compare equal and hash alike. Order inside lists matters, and
 * ErrorCode on FapiData is left out.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace DORVINIX.ZENLANIA.CommunicationFramework.FapiFramework.Contracts.UnitTests
{
    public class DataTests
    {
        [Theory]
        [InlineData(FapiRequestMode.SetClientInput, "Setter")]
        [InlineData(FapiRequestMode.GetClientInput, "Getter")]
        [InlineData(FapiRequestMode.GetClientOutput, "Getter")]
        [InlineData(FapiRequestMode.Command, "Command")]
        [InlineData(FapiRequestMode.ProtocolFunction, "ProtocolFunction")]
        [InlineData(FapiRequestMode.OpenCloseSequenceOpen, "SelectProgram")]
        [InlineData(FapiRequestMode.OpenCloseSequenceClose, "Close")]
        [InlineData(FapiRequestMode.Lock, "LockUnlock")]
        [InlineData(FapiRequestMode.Unlock, "LockUnlock")]
        public void EachModeFallsInOneClass(FapiRequestMode mode, string expected)
        {
            // A null value is accepted here, since only the identity's mode decides the class.
            var data = new FapiData(new FapiId(1, 1, mode), null);

            var classes = new Dictionary<string, bool>
            {
                ["Setter"] = data.IsSetter(),
                ["Getter"] = data.IsGetter(),
                ["Command"] = data.IsCommand(),
                ["ProtocolFunction"] = data.IsProtocolFunction(),
                ["SelectProgram"] = data.IsSelectProgram(),
                ["Close"] = data.IsClose(),
                ["LockUnlock"] = data.IsLockUnlock()
            };

            // Exactly one predicate is true for each mode. Both get modes are getters, Lock and
            // Unlock share one class, and the open step of the open-close sequence counts as
            // SelectProgram.
            Assert.Equal(new[] { expected }, classes.Where(c => c.Value).Select(c => c.Key));
        }

        [Fact]
        public void IdentitiesCompareByFieldsAndKind()
        {
            var id = new FapiId(1, 2, FapiRequestMode.Command);
            Assert.Equal(id, new FapiId(1, 2, FapiRequestMode.Command));
            Assert.Equal(id.GetHashCode(), new FapiId(1, 2, FapiRequestMode.Command).GetHashCode());
            // The mode is part of the identity, so the same service and element under another mode
            // differ.
            Assert.NotEqual(id, new FapiId(1, 2, FapiRequestMode.Lock));

            var element = new VectorElementFapiId(1, 2, FapiRequestMode.Command, 0);
            Assert.True(element.Equals(new VectorElementFapiId(1, 2, FapiRequestMode.Command, 0)));
            Assert.Equal(element.GetHashCode(), new VectorElementFapiId(1, 2, FapiRequestMode.Command, 0).GetHashCode());
            // A vector element identity also compares its index.
            Assert.False(element.Equals(new VectorElementFapiId(1, 2, FapiRequestMode.Command, 1)));
            // It never equals a plain FapiId with the same service, element and mode, whether
            // compared typed or as object.
            Assert.False(element.Equals(id));
            Assert.False(element.Equals((object)id));
        }

        [Fact]
        public void ValuesCompareByContentInOrder()
        {
            Assert.Equal(new FapiScalarValue(3, 8), new FapiScalarValue(3, 8));
            Assert.Equal(new FapiScalarValue(3, 8).GetHashCode(), new FapiScalarValue(3, 8).GetHashCode());
            Assert.NotEqual(new FapiScalarValue(3, 8), new FapiScalarValue(3, 16));
            // A scalar does not equal a one-element vector holding the same number and bit count.
            Assert.NotEqual<FapiValue>(new FapiScalarValue(3, 8), new FapiVectorValue(new uint[] { 3 }, 8));

            // Vectors compare by their elements, not by the collection type passed in, so an array
            // and a List holding 1, 2 are equal and hash alike.
            Assert.Equal(new FapiVectorValue(new uint[] { 1, 2 }, 8), new FapiVectorValue(new List<uint> { 1, 2 }, 8));
            Assert.Equal(new FapiVectorValue(new uint[] { 1, 2 }, 8).GetHashCode(), new FapiVectorValue(new List<uint> { 1, 2 }, 8).GetHashCode());
            // Order counts, so 1, 2 does not equal 2, 1.
            Assert.NotEqual(new FapiVectorValue(new uint[] { 1, 2 }, 8), new FapiVectorValue(new uint[] { 2, 1 }, 8));

            var parameters = new FapiCommandParameters(new[] { new FapiCommandDataDescription(5, 8) });
            var same = new FapiCommandParameters(new List<FapiCommandDataDescription> { new FapiCommandDataDescription(5, 8) });
            Assert.Equal(parameters, same);
            Assert.Equal(parameters.GetHashCode(), same.GetHashCode());
            // Command parameters stop being equal when a description's second field differs, 8
            // against 16.
            Assert.NotEqual(parameters, new FapiCommandParameters(new[] { new FapiCommandDataDescription(5, 16) }));
        }

        [Fact]
        public void DataLeavesOutErrorCodeAndDataSetsKeepOrder()
        {
            var first = new FapiData(new FapiId(1, 1, FapiRequestMode.GetClientOutput), new FapiScalarValue(0, 8)) { ErrorCode = 1 };
            var firstAgain = new FapiData(new FapiId(1, 1, FapiRequestMode.GetClientOutput), new FapiScalarValue(0, 8)) { ErrorCode = 2 };
            var second = new FapiData(new FapiId(1, 2, FapiRequestMode.GetClientOutput), new FapiScalarValue(0, 8));
            // ErrorCode 1 against 2 is ignored by both equality and the hash.
            Assert.Equal(first, firstAgain);
            Assert.Equal(first.GetHashCode(), firstAgain.GetHashCode());
            Assert.NotEqual(first, second);

            var dataSet = new FapiDataSet(new List<FapiData> { first, second }, Workmode.Lock, 1);
            var sameDataSet = new FapiDataSet(new List<FapiData> { firstAgain, second }, Workmode.Lock, 1);
            Assert.Equal(dataSet, sameDataSet);
            Assert.Equal(dataSet.GetHashCode(), sameDataSet.GetHashCode());
            // Data sets compare their data in order, and swapping the two items breaks equality;
            // the next line shows that changing the program number from 1 to 2 does as well.
            Assert.NotEqual(dataSet, new FapiDataSet(new List<FapiData> { second, first }, Workmode.Lock, 1));
            Assert.NotEqual(dataSet, new FapiDataSet(new List<FapiData> { first, second }, Workmode.Lock, 2));
        }

        [Fact]
        public void ExchangesBuiltAlikeGiveEqualDataSets()
        {
            FapiDataSet Build() => new FapiExchangeBuilder().WithSlot(ProgramSlot.Slot1)
                .WithSlotBuilder(new FapiSlotBuilder().WithService(1).WithCommand(2).WithParameters(new[] { new FapiCommandDataDescription(5, 8) }).Done())
                .WithLock().WithoutClosing()
                .Build().Data[ProgramSlot.Slot1];

            // A set built separately by the same calls must match by both hash and equality to be
            // found.
            var dataSets = new HashSet<FapiDataSet> { Build() };

            Assert.Contains(Build(), dataSets);
        }

        [Fact]
        public void ProtocolFunctionResultsKeepTheirBytesAndCompare()
        {
            var request = new FapiRequestData(new byte[] { 1 }, new byte[] { 2 });
            var authentication = new FapiAuthenticationRequestData(AuthenticationMode.Generate, new byte[] { 3 }, new byte[] { 4 });

            // A list of request data can fill a data set, and the authentication item is carried
            // in it as FapiRequestData.
            var dataSet = new FapiDataSet(new List<FapiRequestData> { request, authentication }, Workmode.None, 0);

            Assert.All(dataSet.Data, d =>
            {
                Assert.True(d.IsProtocolFunction());
                // Protocol-function results share one identity, with service 0 and element 0, and
                // carry no Value; their content is the byte streams.
                Assert.Equal(new FapiId(0, 0, FapiRequestMode.ProtocolFunction), d.Identity);
                Assert.Null(d.Value);
            });
            // The authentication item keeps its request and answer bytes, which stay readable
            // through the base type.
            Assert.Equal(new byte[] { 3 }, ((FapiRequestData)dataSet.Data[1]).RequestStream);
            Assert.Equal(new byte[] { 4 }, ((FapiRequestData)dataSet.Data[1]).AnswerStream);
            // Request data compares the bytes of two separate arrays by content.
            Assert.Equal(request, new FapiRequestData(new byte[] { 1 }, new byte[] { 2 }));
            // It does not equal plain FapiData that has the same identity.
            Assert.NotEqual(request, new FapiData(new FapiId(0, 0, FapiRequestMode.ProtocolFunction), new FapiScalarValue(0, 0)));
            Assert.Equal(dataSet, new FapiDataSet(new List<FapiRequestData> { request, authentication }, Workmode.None, 0));
        }

        [Fact]
        public void ServiceListsCompareByErrorCodeAndServicesInOrder()
        {
            var services = new[] { new FapiServiceDescriptor(1, 2, 3), new FapiServiceDescriptor(1, 0, 4) };
            var dto = new FapiServiceDto(0, services);
            var same = new FapiServiceDto(0, new List<FapiServiceDescriptor> { new FapiServiceDescriptor(1, 2, 3), new FapiServiceDescriptor(1, 0, 4) });

            Assert.Equal(dto, same);
            Assert.Equal(dto.GetHashCode(), same.GetHashCode());
            // The leading error code takes part in equality.
            Assert.NotEqual(dto, new FapiServiceDto(5, services));
            // Reversing the order of the service list breaks equality.
            Assert.NotEqual(dto, new FapiServiceDto(0, services.Reverse().ToArray()));
            // Each of the three descriptor fields takes part in equality.
            Assert.NotEqual(new FapiServiceDescriptor(1, 2, 3), new FapiServiceDescriptor(2, 2, 3));
            Assert.NotEqual(new FapiServiceDescriptor(1, 2, 3), new FapiServiceDescriptor(1, 3, 3));
            Assert.NotEqual(new FapiServiceDescriptor(1, 2, 3), new FapiServiceDescriptor(1, 2, 4));
        }

        [Fact]
        public void IdentityWritesAsXmlUnderCallersNames()
        {
            var element = new FapiId(3, 4, FapiRequestMode.GetClientOutput).ToXElement("Id", "Element", "Service", "Mode");

            // The first name becomes the tag, and the next three name the element, service and
            // mode attributes. For the identity built from 3 and 4, that gives Element=4 and
            // Service=3, and the mode is written by its enum name.
            Assert.Equal("<Id Element=\"4\" Service=\"3\" Mode=\"GetClientOutput\" />", element.ToString());
        }
    }
}

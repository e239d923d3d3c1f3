/*
 * Checks that CheckAndDecodeData tells a message XML and a delivery-info XML apart, and that an
 * XML with an unrelated root comes back as Unknown instead of throwing.
 */
using System.Text;
using Xunit;
using static Telvovio.Support.DataMessage.GComSupport;

namespace Telvovio.Support.DataMessage.Tests
{
    public class GComSupportTests
    {
        [Fact]
        public void XmlDataIsMessageDeliveryInfoOrUnknown()
        {
            Assert.Equal(TypeOfDataEnum.DMessageXml, CheckAndDecodeData(TestData.MessageXml()));
            Assert.Equal(TypeOfDataEnum.DeliveryXml, CheckAndDecodeData(Encoding.UTF8.GetBytes(TestData.DeliveryXml)));
            Assert.Equal(TypeOfDataEnum.Unknown, CheckAndDecodeData(Encoding.UTF8.GetBytes("<?xml version=\"1.0\"?><jiny/>")));
        }
    }
}

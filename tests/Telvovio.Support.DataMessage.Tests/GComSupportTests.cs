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
            string delivery = "<?xml version=\"1.0\"?><q:GetDeliveryInfoResponse xmlns:q=\"http://isds.czechpoint.cz/v20/delivery\">"
                + "<q:dmDelivery><p:dmDm xmlns:p=\"http://isds.czechpoint.cz/v20\"><p:dmID>1</p:dmID></p:dmDm></q:dmDelivery></q:GetDeliveryInfoResponse>";

            Assert.Equal(TypeOfDataEnum.DMessageXml, CheckAndDecodeData(TestData.MessageXml()));
            Assert.Equal(TypeOfDataEnum.DeliveryXml, CheckAndDecodeData(Encoding.UTF8.GetBytes(delivery)));
            Assert.Equal(TypeOfDataEnum.Unknown, CheckAndDecodeData(Encoding.UTF8.GetBytes("<?xml version=\"1.0\"?><jiny/>")));
        }
    }
}

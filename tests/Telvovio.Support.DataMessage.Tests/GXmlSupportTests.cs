/*
 * Checks the two XML parsers against two message layouts kept in temporary files: GMsgParserV1
 * accepts the older tReturnedMessage form and rejects the v20 form, and GSgnMsgParserV1 does the
 * reverse. On a rejected file CheckXmlFile names the missing section in its error text, and
 * ParseXmlFile throws an Exception about an unknown XML format.
 */
using System;
using System.Text;
using Xunit;

namespace Telvovio.Support.DataMessage.Tests
{
    public class GXmlSupportTests
    {
        /// <summary>
        /// Static fields, so each sample file is written once, when the class is first used, and
        /// both tests share it.
        /// </summary>
        private static readonly string OlderForm = TestData.TempFile(Encoding.UTF8.GetBytes(
            "<?xml version=\"1.0\"?><tReturnedMessage xmlns:tns=\"http://isds.czechpoint.cz\"><tns:dmDm><tns:dmID>77</tns:dmID></tns:dmDm></tReturnedMessage>"));

        private static readonly string V20Form = TestData.TempFile(TestData.MessageXml());

        [Fact]
        public void ParserV1ChecksAndParsesTheOlderForm()
        {
            GMsgParserV1 parser = new GMsgParserV1(false, null);

            Assert.True(parser.CheckXmlFile(OlderForm, out string error));
            Assert.Equal("", error);
            Assert.Equal("77", ((tReturnedMessage)parser.ParseXmlFile(OlderForm)).dmDm.dmID);

            Assert.False(parser.CheckXmlFile(V20Form, out error));
            // The error names the path that GMsgParserV1 looks for and does not find in the v20
            // form.
            Assert.Equal("Nenalezena sekce : tReturnedMessage/tns:dmDm/tns:dmID", error);
            Assert.StartsWith("Neznámý formát XML souboru", Assert.Throws<Exception>(() => parser.ParseXmlFile(V20Form)).Message);
        }

        [Fact]
        public void SignedMessageParserChecksAndParsesTheV20Form()
        {
            GSgnMsgParserV1 parser = new GSgnMsgParserV1(false, null);

            Assert.True(parser.CheckXmlFile(V20Form, out string error));
            Assert.Equal("Jan Novák", ((tReturnedMessage)parser.ParseXmlFile(V20Form)).dmDm.dmRecipient);

            Assert.False(parser.CheckXmlFile(OlderForm, out error));
            Assert.StartsWith("Nenalezena sekce : q:MessageDownloadResponse", error);
            Assert.StartsWith("Neznámý formát XML souboru", Assert.Throws<Exception>(() => parser.ParseXmlFile(OlderForm)).Message);
        }
    }
}

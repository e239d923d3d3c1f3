/*
 * Runs GDataMessageSupport.ParseMessage on a plain v20 message file, on the older tReturnedMessage
 * form passed as bytes, and on a path that does not exist. The checks cover header fields,
 * delivery time, hash algorithm and attachments, whose content ends up as bytes in each file's
 * Item.
 */
using System.IO;
using System.Text;
using System.Xml;
using Xunit;
using static Telvovio.Support.DataMessage.GDataMessageSupport;

namespace Telvovio.Support.DataMessage.Tests
{
    public class ParseMessageTests
    {
        [Fact]
        public void PlainXmlMessageIsParsedWithItsAttachments()
        {
            string path = TestData.TempFile(TestData.MessageXml());

            // An unsigned XML file gives no security info, so security is null; the XmlDocument
            // out is not checked here.
            Assert.True(ParseMessage(path, false, null, out DmFileType type, out tReturnedMessage message, out GMsgSecurityInfo security, out string error, out XmlDocument xml));

            Assert.Equal(DmFileType.XmlFile, type);
            Assert.Null(security);
            Assert.Equal("1234567", message.dmDm.dmID);
            Assert.Equal("Město Testov", message.dmDm.dmSender);
            Assert.Equal(10, message.dmDm.dmSenderType);
            Assert.True(message.dmDm.dmPersonalDelivery);
            Assert.Equal("6", message.dmMessageStatus);
            Assert.Equal(new System.DateTime(2026, 1, 2, 10, 11, 12), message.dmDeliveryTime);
            Assert.Equal("SHA-1", message.dmHash.algorithm);
            Assert.Equal(2, message.dmDm.dmFiles.Length);
            Assert.Equal("dopis.txt", message.dmDm.dmFiles[0].dmFileDescr);
            Assert.Equal(tFilesArrayDmFileDmFileMetaType.main, message.dmDm.dmFiles[0].dmFileMetaType);
            // Attachments of a plain XML are decoded from Base64 into byte arrays in Item.
            Assert.Equal(TestData.Attachment1, Encoding.UTF8.GetString((byte[])message.dmDm.dmFiles[0].Item));
            Assert.Equal(tFilesArrayDmFileDmFileMetaType.enclosure, message.dmDm.dmFiles[1].dmFileMetaType);
            Assert.Equal(TestData.Attachment2, message.dmDm.dmFiles[1].Item);
        }

        [Fact]
        public void OlderReturnedMessageFormIsParsedByParserV1()
        {
            string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><tReturnedMessage xmlns:tns=\"http://isds.czechpoint.cz\">"
                + "<tns:dmDm><tns:dmID>42</tns:dmID><tns:dmSender>Úřad</tns:dmSender><tns:dmSenderType>20</tns:dmSenderType>"
                + "<tns:dmFiles><dmFile dmFileDescr=\"a.txt\" dmFileMetaType=\"enclosure\"><tns:dmEncodedContent>QUJD</tns:dmEncodedContent></dmFile></tns:dmFiles></tns:dmDm>"
                + "<tns:dmDeliveryTime>2025-05-06T07:08:09</tns:dmDeliveryTime></tReturnedMessage>";

            // The byte overload has an extra final out, dmDm, which stays empty for this form.
            Assert.True(ParseMessage(Encoding.UTF8.GetBytes(xml), false, null, out DmFileType type, out tReturnedMessage message, out _, out _, out _, out string dmDm));

            Assert.Equal(DmFileType.XmlFile, type);
            Assert.Equal("", dmDm);
            Assert.Equal("42", message.dmDm.dmID);
            Assert.Equal("Úřad", message.dmDm.dmSender);
            Assert.Equal(20, message.dmDm.dmSenderType);
            Assert.Equal(new System.DateTime(2025, 5, 6, 7, 8, 9), message.dmDeliveryTime);
            Assert.Equal("a.txt", Assert.Single(message.dmDm.dmFiles).dmFileDescr);
            Assert.Equal(tFilesArrayDmFileDmFileMetaType.enclosure, message.dmDm.dmFiles[0].dmFileMetaType);
            // The Base64 text QUJD decodes to the bytes of ABC.
            Assert.Equal(Encoding.ASCII.GetBytes("ABC"), message.dmDm.dmFiles[0].Item);
        }

        [Fact]
        public void MissingFileIsNotFound()
        {
            string path = Path.Combine(Path.GetTempPath(), "no-such-message.zfo");

            // A missing path returns false with type NotFound, a null message and an error text
            // that holds the path in brackets.
            Assert.False(ParseMessage(path, false, null, out DmFileType type, out tReturnedMessage message, out _, out string error, out _));

            Assert.Equal(DmFileType.NotFound, type);
            Assert.Null(message);
            Assert.Equal("Cannot read source file [" + path + "]", error);
        }
    }
}

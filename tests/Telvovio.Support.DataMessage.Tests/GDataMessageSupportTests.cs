/*
 * Exercises the static helpers of GDataMessageSupport on in-memory data: type detection of a
 * zipped message, ParseMessageVODZ on a message stream with and without its VODZ attributes, the
 * headers-only mode, and the lookup texts of MessageStatus and GetSenderType. The VODZ tests leave
 * attachments in temporary files, and FreeTempFile is what deletes them.
 */
using System.IO;
using System.IO.Compression;
using System.Text;
using Xunit;
using static Telvovio.Support.DataMessage.GDataMessageSupport;

namespace Telvovio.Support.DataMessage.Tests
{
    public class GDataMessageSupportTests
    {
        [Fact]
        public void ZippedMessageGivesTheTypeOfTheInnerFile()
        {
            // The archive is disposed before ToArray is read so that its central directory gets
            // written; MemoryStream.ToArray still works after the archive has closed the stream.
            MemoryStream zip = new MemoryStream();
            using (ZipArchive archive = new ZipArchive(zip, ZipArchiveMode.Create))
            using (Stream entry = archive.CreateEntry("zprava.xml").Open())
            {
                byte[] message = TestData.MessageXml();
                entry.Write(message, 0, message.Length);
            }

            // CheckFileType looks inside the ZIP and reports the type of the XML it holds, setting
            // zipped to show that it unpacked it.
            Assert.Equal(DmFileType.XmlFile, CheckFileType(zip.ToArray(), out bool zipped));
            Assert.True(zipped);
        }

        /// <summary>
        /// Runs once with the VODZ attributes on the root element and once without them; both runs
        /// expect the same parsed message, attachments in temporary files included.
        /// </summary>
        [Theory]
        [InlineData(" dmVODZ=\"true\" attsNum=\"2\"")]
        [InlineData("")]
        public void VodzStreamIsParsedWithAttachmentsInTemporaryFiles(string attributes)
        {
            Stream stream = new MemoryStream(TestData.MessageXml(attributes));

            // False for the headers-only flag (compare the headers-only test below), so the
            // attachments are read as well.
            Assert.True(ParseMessageVODZ(stream, false, null, out DmFileType type, out tReturnedMessage message, out GMsgSecurityInfo security, out string error));

            Assert.Equal(DmFileType.XmlFile, type);
            Assert.Equal("1234567", message.dmDm.dmID);
            Assert.Equal("Jan Novák", message.dmDm.dmRecipient);
            Assert.Equal(10, message.dmDm.dmSenderType);
            Assert.True(message.dmDm.dmAllowSubstDelivery);
            Assert.Equal(new System.DateTime(2026, 1, 3, 8, 0, 0), message.dmAcceptanceTime);
            Assert.Equal("6", message.dmMessageStatus);
            Assert.Equal("2", message.dmAttachmentSize);
            Assert.Equal(2, message.dmDm.dmFiles.Length);
            Assert.Equal("priloha.pdf", message.dmDm.dmFiles[1].dmFileDescr);
            Assert.Equal(tFilesArrayDmFileDmFileMetaType.enclosure, message.dmDm.dmFiles[1].dmFileMetaType);
            // Attachments come back as FileStream items on temporary files; each is flushed so the
            // written bytes are on disk before the file is read again by its name.
            FileStream first = (FileStream)message.dmDm.dmFiles[0].Item;
            FileStream second = (FileStream)message.dmDm.dmFiles[1].Item;
            first.Flush();
            second.Flush();
            Assert.Equal(TestData.Attachment1, File.ReadAllText(first.Name, Encoding.UTF8));
            Assert.Equal(TestData.Attachment2, File.ReadAllBytes(second.Name));

            // FreeTempFile deletes the temporary files that parsing created, which the File.Exists
            // checks confirm.
            FreeTempFile();
            Assert.False(File.Exists(first.Name));
            Assert.False(File.Exists(second.Name));
        }

        [Fact]
        public void VodzHeadersOnlyLeaveTheAttachmentsOut()
        {
            // True as the second argument parses only the headers: sender data is filled in, but
            // dmFiles stays null.
            Assert.True(ParseMessageVODZ(new MemoryStream(TestData.MessageXml(" dmVODZ=\"true\" attsNum=\"2\"")), true, null, out _, out tReturnedMessage message, out _, out _));

            Assert.Equal("Město Testov", message.dmDm.dmSender);
            Assert.Null(message.dmDm.dmFiles);
        }

        [Fact]
        public void StatusAndSenderTypeTexts()
        {
            // MessageStatus turns known status codes into Czech texts and gives back other input
            // unchanged, as with "10" and a non-numeric text.
            Assert.Equal("Podána", MessageStatus("1"));
            Assert.Equal("Doručena přihlášením", MessageStatus("6"));
            Assert.Equal("Smazána", MessageStatus("9"));
            Assert.Equal("10", MessageStatus("10"));
            Assert.Equal("neznámý", MessageStatus("neznámý"));

            // GetSenderType names the four main box numbers 10, 20, 30 and 40; 11 is not among
            // them and comes back as its digits.
            Assert.Equal("Orgán veřejné moci", GetSenderType(10));
            Assert.Equal("Právnická osoba", GetSenderType(20));
            Assert.Equal("Podnikající fyzická osoba", GetSenderType(30));
            Assert.Equal("Fyzická osoba", GetSenderType(40));
            Assert.Equal("11", GetSenderType(11));
        }
    }
}

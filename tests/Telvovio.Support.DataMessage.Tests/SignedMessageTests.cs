/*
 * Runs the signed-message entry points of GDataMessageSupport and GComSupport against envelopes
 * that TestData builds from one message body. The tests sign the body in the DER layout that
 * SignedCms writes, in the CER layout with 1000-byte content segments, or in both. They then check
 * the reported file type, the verification result in GMsgSecurityInfo, the parsed tReturnedMessage
 * and the extracted dmDm text. The failure cases flip one bit in the signed content or in the
 * time-stamp token and expect the call to report it. The expected dmDm text is cut from the same
 * body, so it follows any change to TestData.
 */
using System.IO;
using System.Text;
using System.Xml;
using Telvovio.Security.Service;
using Xunit;
using static Telvovio.Support.DataMessage.GDataMessageSupport;

namespace Telvovio.Support.DataMessage.Tests
{
    public class SignedMessageTests
    {
        /// <summary>
        /// A padding of 1200 makes the content longer than 1000 bytes, so SignCer splits it into
        /// more than one segment and the parser must join them.
        /// </summary>
        private static readonly string Body = TestData.MessageBody(padding: 1200);
        private static readonly byte[] Content = Encoding.UTF8.GetBytes(Body);
        /// <summary>
        /// Takes the text from the opening "&lt;p:dmDm" through the closing tag; 9 is the length of
        /// "&lt;/p:dmDm&gt;", so the closing tag is kept.
        /// </summary>
        private static readonly string DmDm = Body.Substring(Body.IndexOf("<p:dmDm"), Body.IndexOf("</p:dmDm>") + 9 - Body.IndexOf("<p:dmDm"));

        [Fact]
        public void SignedZfoIsVerifiedAndParsedWithItsTimeStamp()
        {
            // The token is made over the whole content and attached as an unsigned attribute, so
            // the timestamp asserted below comes from the envelope itself.
            byte[] zfo = TestData.Sign(Content, TestData.TimeStampToken(Content));

            Assert.True(ParseMessage(zfo, false, null, out DmFileType type, out tReturnedMessage message, out GMsgSecurityInfo security, out string error, out XmlDocument xml, out string dmDm));

            Assert.Equal(DmFileType.SignedFile, type);
            Assert.True(security.VerifyStatus);
            Assert.Equal(0, security.ErrorNum);
            Assert.Equal(Content, security.OriginalDocument);
            Assert.Contains("CN=Telvovio Test Signer", Assert.Single(security.Certificates).Certificate.Subject);
            Assert.Equal(GSecServiceCommon.HashAlgEnum.SHA1, security.HashAlgorithm);
            // Pkcs9SigningTime stored StampTime, which is UTC, so the value read back is converted
            // to UTC before the two are compared.
            Assert.Equal(TestData.StampTime, security.SigningTime.ToUniversalTime());
            Assert.Equal(TestData.StampTime, Assert.Single(security.Timestamps).Time);
            Assert.Equal(DmDm, dmDm);
            Assert.Equal("1234567", message.dmDm.dmID);
            Assert.Equal(2, message.dmDm.dmFiles.Length);
            Assert.Equal(TestData.Attachment2, message.dmDm.dmFiles[1].Item);

            // The path overloads are run on a copy written to a temporary file; with the flag
            // true, the parsed message has no dmFiles, as the asserts show.
            string path = TestData.TempFile(zfo);
            Assert.True(ParseMessage(path, true, null, out type, out message, out security, out error, out xml));
            Assert.Equal(DmFileType.SignedFile, type);
            Assert.Equal("Jan Novák", message.dmDm.dmRecipient);
            Assert.Null(message.dmDm.dmFiles);
            Assert.True(ParseMessage(path, false, null, out type, out message, out security, out error, out xml, out dmDm));
            Assert.Equal(DmDm, dmDm);
        }

        [Fact]
        public void ChangedContentFailsTheSignature()
        {
            // Change flips the low bit of the first "1" of the dmID inside the DER envelope (0x31
            // becomes 0x30, "0234567"), so the signed content no longer matches its digest.
            byte[] zfo = TestData.Change(TestData.Sign(Content), "1234567");

            Assert.False(ParseMessage(zfo, false, null, out DmFileType type, out tReturnedMessage message, out GMsgSecurityInfo security, out string error, out _));

            Assert.Equal(DmFileType.SignedFile, type);
            // On a failed signature the call returns no parsed message, even though it still
            // reports the file type.
            Assert.Null(message);
            Assert.False(security.VerifyStatus);
            Assert.NotEqual(0, security.ErrorNum);
            Assert.StartsWith("Nepodařilo se ověřit elektronický podpis", error);
        }

        [Fact]
        public void CerLayoutOfIsdsAndDerEnvelopeAreBothRecognised()
        {
            // The same content is checked in both layouts, so any difference must come from the
            // envelope encoding alone.
            foreach (byte[] zfo in new[] { TestData.SignCer(Content), TestData.Sign(Content) })
            {
                Assert.Equal(DmFileType.SignedFile, CheckFileType(zfo, out bool zipped));
                Assert.False(zipped);
                Assert.True(ParseMessage(zfo, false, null, out _, out tReturnedMessage message, out GMsgSecurityInfo security, out _, out _));
                Assert.Equal(Content, security.OriginalDocument);
                Assert.Equal("Město Testov", message.dmDm.dmSender);
            }
        }

        [Fact]
        public void DecodeSignedMessageAndDecodeSignedVodzGiveTheContent()
        {
            byte[] zfo = TestData.SignCer(Content);

            Assert.True(DecodeSignedMessage(zfo, null, out XmlDocument xml, out GMsgSecurityInfo security, out string error));
            Assert.Equal("q:MessageDownloadResponse", xml.DocumentElement.Name);
            Assert.True(security.VerifyStatus);

            Assert.True(DecodeSignedMessage(zfo, null, out xml, out security, out string dmDm, out error));
            Assert.Equal(DmDm, dmDm);

            MemoryStream output = new MemoryStream();
            // This overload writes the signed content to the given stream rather than keeping it,
            // which is why OriginalDocument is null afterwards.
            Assert.True(DecodeSignedVODZ(new MemoryStream(zfo), null, output, out security, out error));
            Assert.Equal(Content, output.ToArray());
            Assert.Null(security.OriginalDocument);
            Assert.Equal(GSecServiceCommon.HashAlgEnum.SHA1, security.HashAlgorithm);

            // The first "Rozhodnut" in the raw CER bytes is in dmAnnotation; flipping its "R"
            // (0x52 to 0x53) inside a content segment must fail the signature check.
            Assert.False(DecodeSignedVODZ(new MemoryStream(TestData.Change(zfo, "Rozhodnut")), null, new MemoryStream(), out security, out error));
            Assert.StartsWith("Nepodařilo se ověřit elektronický podpis", error);
        }

        [Fact]
        public void SignedVodzStreamIsParsedThroughATemporaryFile()
        {
            Stream stream = new MemoryStream(TestData.SignCer(Content));

            Assert.True(ParseMessageVODZ(stream, false, null, out DmFileType type, out tReturnedMessage message, out GMsgSecurityInfo security, out string error));

            Assert.Equal(DmFileType.SignedFile, type);
            Assert.True(security.VerifyStatus);
            Assert.Equal("1234567", message.dmDm.dmID);
            // Attachments from the stream overload come back as FileStream objects rather than
            // byte arrays, and their length equals the UTF-8 byte count of Attachment1.
            FileStream attachment = Assert.IsType<FileStream>(message.dmDm.dmFiles[0].Item);
            Assert.Equal(Encoding.UTF8.GetBytes(TestData.Attachment1).Length, attachment.Length);
        }

        [Fact]
        public void CheckAndDecodeDataFindsASignedMessage()
        {
            Assert.Equal(GComSupport.TypeOfDataEnum.DMessageSigned, GComSupport.CheckAndDecodeData(TestData.SignCer(Content)));
            // The 1000 added spaces push this short delivery XML past one 1000-byte segment.
            Assert.Equal(GComSupport.TypeOfDataEnum.DeliverySigned,
                GComSupport.CheckAndDecodeData(TestData.SignCer(Encoding.UTF8.GetBytes(TestData.DeliveryXml + new string(' ', 1000)))));
        }

        [Fact]
        public void TimeStampIsReadAndVerifiedAgainstTheDmDmSection()
        {
            // The token is made over the dmDm text alone, which is the section VerifyTimestamp
            // hashes.
            byte[] token = TestData.TimeStampToken(Encoding.UTF8.GetBytes(DmDm));
            tReturnedMessage message = new tReturnedMessage { dmQTimestamp = token };

            Assert.True(ReadTimeStamp(message, out GTimeStampInfo info, out int length));
            Assert.Equal(TestData.StampTime, info.Time);
            // The out length equals the full token length, since the token field holds nothing
            // else.
            Assert.Equal(token.Length, length);
            Assert.True(ReadTimeStamp(message, out info));
            // Three bytes cannot be read as a token, so the call returns false and leaves info
            // null.
            Assert.False(ReadTimeStamp(new tReturnedMessage { dmQTimestamp = new byte[] { 1, 2, 3 } }, out info));
            Assert.Null(info);

            Assert.True(VerifyTimestamp(DmDm, token, out info));
            // Changing the dmID gives a different hash than the imprint in the token, which is
            // reported as DocumentChanged rather than as a signature fault.
            Assert.False(VerifyTimestamp(DmDm.Replace("1234567", "1234568"), token, out info));
            Assert.Equal(GTimeStampInfo.VerifyTSStatusEnum.DocumentChanged, info.VerifStatus);
            byte[] broken = (byte[])token.Clone();
            // The flipped byte lies near the end of the encoding, where the signer's signature
            // value sits in a token with no unsigned attributes, so the hash still matches and
            // only the signature check fails.
            broken[broken.Length - 10] ^= 1;
            Assert.False(VerifyTimestamp(DmDm, broken, out info));
            Assert.Equal(GTimeStampInfo.VerifyTSStatusEnum.SignatureInvalid, info.VerifStatus);
        }
    }
}

/*
 * Builds the inputs the signed-message tests need: a message body with two attachments, DER and
 * CER envelopes signed with the test certificate from test.pfx, and RFC 3161 time-stamp tokens.
 * Sign produces the DER envelope with SignedCms. SignCer re-reads that DER output, keeps its
 * certificates and signerInfos, and wraps the content in segmented indefinite-length form around
 * them. TimeStampToken hashes a document with SHA-256 and signs the TSTInfo with the same
 * certificate, so the tokens and envelopes share one signer. StampTime serves both as the signing
 * time and as the token time, which lets the tests compare both against a single value.
 */
using System;
using System.Formats.Asn1;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Telvovio.Support.DataMessage.Tests
{
    /// <summary>
    /// Messages, envelopes and time-stamp tokens made for the tests from the test certificate
    /// </summary>
    internal static class TestData
    {
        public const string Attachment1 = "Dobrý den, posíláme rozhodnutí.";
        /// <summary>
        /// The tests compare this value byte for byte with the content of the second dmFile after
        /// it has gone through base64 in the body.
        /// </summary>
        public static readonly byte[] Attachment2 = { 0x25, 0x50, 0x44, 0x46, 0x00, 0xFF, 0x10 };
        /// <summary>
        /// The Utc kind keeps the generalized time in tokens and the signing time attribute equal
        /// to this value once converted to UTC.
        /// </summary>
        public static readonly DateTime StampTime = new DateTime(2026, 3, 4, 5, 6, 7, DateTimeKind.Utc);

        /// <summary>
        /// Loaded once from test.pfx in the output folder with its password; every envelope and
        /// token in this class is signed with this key.
        /// </summary>
        private static readonly X509Certificate2 Certificate = new X509Certificate2(
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "test.pfx"), "test", X509KeyStorageFlags.Exportable);

        /// <summary>
        /// MessageDownloadResponse (v20) as ISDS writes it, without the XML declaration
        /// </summary>
        public static string MessageBody(string returnedMessageAttributes = "", byte[] timestamp = null, int padding = 0)
        {
            return "<q:MessageDownloadResponse xmlns:q=\"http://isds.czechpoint.cz/v20/message\">"
                + "<q:dmReturnedMessage" + returnedMessageAttributes + ">"
                + "<p:dmDm xmlns:p=\"http://isds.czechpoint.cz/v20\"><p:dmID>1234567</p:dmID><p:dbIDSender>abc1234</p:dbIDSender>"
                + "<p:dmSender>Město Testov</p:dmSender><p:dmSenderAddress>Náměstí 1, Testov</p:dmSenderAddress>"
                + "<p:dmSenderType>10</p:dmSenderType><p:dmRecipient>Jan Novák</p:dmRecipient>"
                + "<p:dmAmbiguousRecipient>false</p:dmAmbiguousRecipient><p:dmAnnotation>Rozhodnutí " + new string('x', padding) + "</p:dmAnnotation>"
                + "<p:dmPersonalDelivery>true</p:dmPersonalDelivery><p:dmAllowSubstDelivery>true</p:dmAllowSubstDelivery><p:dmFiles>"
                + "<p:dmFile dmMimeType=\"text/plain\" dmFileMetaType=\"main\" dmFileDescr=\"dopis.txt\"><p:dmEncodedContent>"
                + Convert.ToBase64String(Encoding.UTF8.GetBytes(Attachment1)) + "</p:dmEncodedContent></p:dmFile>"
                + "<p:dmFile dmMimeType=\"application/pdf\" dmFileMetaType=\"enclosure\" dmFileDescr=\"priloha.pdf\"><p:dmEncodedContent>"
                + Convert.ToBase64String(Attachment2) + "</p:dmEncodedContent></p:dmFile></p:dmFiles></p:dmDm>"
                + "<q:dmHash algorithm=\"SHA-1\">AAEC</q:dmHash>"
                + (timestamp == null ? "" : "<q:dmQTimestamp>" + Convert.ToBase64String(timestamp) + "</q:dmQTimestamp>")
                + "<q:dmDeliveryTime>2026-01-02T10:11:12</q:dmDeliveryTime><q:dmAcceptanceTime>2026-01-03T08:00:00</q:dmAcceptanceTime>"
                + "<q:dmMessageStatus>6</q:dmMessageStatus><q:dmAttachmentSize>2</q:dmAttachmentSize>"
                + "</q:dmReturnedMessage></q:MessageDownloadResponse>";
        }

        /// <summary>
        /// GetDeliveryInfoResponse (v20) with the smallest dmDm
        /// </summary>
        public const string DeliveryXml = "<?xml version=\"1.0\"?><q:GetDeliveryInfoResponse xmlns:q=\"http://isds.czechpoint.cz/v20/delivery\">"
            + "<q:dmDelivery><p:dmDm xmlns:p=\"http://isds.czechpoint.cz/v20\"><p:dmID>1</p:dmID></p:dmDm></q:dmDelivery></q:GetDeliveryInfoResponse>";

        public static byte[] MessageXml(string returnedMessageAttributes = "")
        {
            return Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>" + MessageBody(returnedMessageAttributes));
        }

        public static string TempFile(byte[] content)
        {
            // GetTempFileName creates an empty file, which is then overwritten; nothing here
            // deletes it afterwards.
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, content);
            return path;
        }

        /// <summary>
        /// DER envelope signed by SignedCms (SHA-1), with the time-stamp token as the signature time stamp
        /// </summary>
        public static byte[] Sign(byte[] content, byte[] timestampToken = null)
        {
            // Passing false as the detached flag embeds the content in the envelope, so the parser
            // can take the document from the signature itself.
            SignedCms cms = new SignedCms(new ContentInfo(content), false);
            CmsSigner signer = new CmsSigner(SubjectIdentifierType.IssuerAndSerialNumber, Certificate);
            // Sets the digest algorithm to the one named in the summary, the SHA-1 that the tests
            // read back as HashAlgorithm.
            signer.DigestAlgorithm = new Oid("1.3.14.3.2.26");
            // The signing time is a signed attribute, so it is covered by the signature.
            signer.SignedAttributes.Add(new Pkcs9SigningTime(StampTime));
            if (timestampToken != null)
            {
                // The token goes in as an unsigned attribute because it is added beside the
                // signature and is not covered by it.
                signer.UnsignedAttributes.Add(new AsnEncodedData(new Oid("1.2.840.113549.1.9.16.2.14"), timestampToken));
            }
            // The true argument signs silently, with no prompt for the key.
            cms.ComputeSignature(signer, true);
            return cms.Encode();
        }

        /// <summary>
        /// The CER layout that ISDS writes: indefinite lengths, the content in 1000-byte segments,
        /// around the certificates and signerInfos that SignedCms encoded
        /// </summary>
        public static byte[] SignCer(byte[] content)
        {
            // Reads the DER ContentInfo from Sign, skips its content type and the explicit [0]
            // wrapper, and steps into SignedData.
            AsnReader signedData = new AsnReader(Sign(content), AsnEncodingRules.DER).ReadSequence();
            signedData.ReadObjectIdentifier();
            signedData = signedData.ReadSequence(new Asn1Tag(TagClass.ContextSpecific, 0)).ReadSequence();
            // Skips the version, the digest algorithms and the encapsulated content, leaving the
            // reader on the certificates and the signerInfos.
            signedData.ReadInteger();
            signedData.ReadEncodedValue();
            signedData.ReadEncodedValue();
            MemoryStream cer = new MemoryStream();
            // A fixed header written as is; the zero bytes after the content close the
            // indefinite-length layers it opens.
            Write(cer, Hex("308006092A864886F70D010702A0803080020101310B300906052B0E03021A0500308006092A864886F70D010701A0802480"));
            // Content of 2500 bytes gives segments of 1000, 1000 and 500 bytes; empty content
            // gives no segment at all.
            for (int i = 0; i < content.Length; i += 1000)
            {
                int length = Math.Min(1000, content.Length - i);
                // Each segment is a primitive octet string with a two-byte length: 1000 is written
                // as 0x03 0xE8, 500 as 0x01 0xF4.
                Write(cer, new byte[] { 0x04, 0x82, (byte)(length >> 8), (byte)length });
                cer.Write(content, i, length);
            }
            // Six zero bytes are three end-of-contents markers, closing the layers around the
            // segmented content.
            Write(cer, new byte[6]);
            // Copies the certificates and then the signerInfos in the encoding SignedCms gave
            // them, so the signature still verifies over the same content.
            Write(cer, signedData.ReadEncodedValue().ToArray());
            Write(cer, signedData.ReadEncodedValue().ToArray());
            // Closes the remaining indefinite-length layers of SignedData and ContentInfo.
            Write(cer, new byte[6]);
            return cer.ToArray();
        }

        /// <summary>
        /// RFC 3161 token: SignedCms over a TSTInfo whose imprint is the SHA-256 hash of the document
        /// </summary>
        public static byte[] TimeStampToken(byte[] document)
        {
            // Fields are written in TSTInfo order: version, policy, message imprint, serial number
            // and generation time.
            AsnWriter tstInfo = new AsnWriter(AsnEncodingRules.DER);
            using (tstInfo.PushSequence())
            {
                tstInfo.WriteInteger(1);
                tstInfo.WriteObjectIdentifier("1.2.3.4.1");
                using (tstInfo.PushSequence())
                {
                    using (tstInfo.PushSequence())
                    {
                        // The imprint algorithm identifier carries the SHA-256 OID with null
                        // parameters, matching the hash written next.
                        tstInfo.WriteObjectIdentifier("2.16.840.1.101.3.4.2.1");
                        tstInfo.WriteNull();
                    }
                    tstInfo.WriteOctetString(SHA256.Create().ComputeHash(document));
                }
                tstInfo.WriteInteger(42);
                tstInfo.WriteGeneralizedTime(StampTime);
            }
            // The TSTInfo is wrapped as the content of the token with its own content type, and
            // the content is embedded rather than detached.
            SignedCms cms = new SignedCms(new ContentInfo(new Oid("1.2.840.113549.1.9.16.1.4"), tstInfo.Encode()), false);
            cms.ComputeSignature(new CmsSigner(SubjectIdentifierType.IssuerAndSerialNumber, Certificate), true);
            return cms.Encode();
        }

        /// <summary>
        /// Copy with the first byte of the text changed
        /// </summary>
        public static byte[] Change(byte[] data, string text)
        {
            byte[] changed = (byte[])data.Clone();
            // ASCII maps each byte to one character, so the index of the text in the string is
            // also its offset in the byte array.
            string ascii = Encoding.ASCII.GetString(data);
            // Only the first occurrence is changed; the text must occur in the data, because an
            // index of -1 would throw.
            changed[ascii.IndexOf(text, StringComparison.Ordinal)] ^= 1;
            return changed;
        }

        private static void Write(Stream stream, byte[] bytes)
        {
            stream.Write(bytes, 0, bytes.Length);
        }

        private static byte[] Hex(string hex)
        {
            // Each pair of hex digits becomes one byte, for example "A0" gives 160; an odd
            // trailing digit is ignored.
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16);
            }
            return bytes;
        }
    }
}

// Stand-in for the Telvovio.Security.Service assembly: CMS signatures on SignedCms of System.Security
// and RFC 3161 time-stamp tokens read with System.Formats.Asn1; only the members that Telvovio.Support.DataMessage calls.
using System;
using System.Collections.Generic;
using System.Formats.Asn1;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;

namespace Telvovio.Security.Service
{
    public class GSecServiceCommon
    {
        public enum HashAlgEnum
        {
            SHA1,
            SHA256,
            SHA384,
            SHA512
        }
    }

    public class GCertificate
    {
        public GCertificate(X509Certificate2 certificate)
        {
            Certificate = certificate;
        }

        public X509Certificate2 Certificate { get; }
    }

    public class GTimeStampInfo
    {
        public enum VerifyTSStatusEnum
        {
            NotVerified,
            SignatureValidWithoutDocument,
            SignatureInvalid,
            DocumentChanged
        }

        /// <summary>
        /// Time of the stamp (genTime of TSTInfo), UTC
        /// </summary>
        public DateTime Time { get; set; }

        public VerifyTSStatusEnum VerifStatus { get; set; }
    }

    public class GCheckFile
    {
        public enum SignatureFileTypeEnumX
        {
            UNKNOWN,
            SIGNATURE_DOCUMENT,
            CMSTypedData = SIGNATURE_DOCUMENT
        }

        /// <summary>
        /// SIGNATURE_DOCUMENT for a CMS SignedData carrying its document
        /// </summary>
        public static SignatureFileTypeEnumX SignatureFileType(byte[] data)
        {
            byte[] content = null;
            if (new GSignature().ExtractEnvelopedData(data, ref content) && content.Length > 0)
            {
                return SignatureFileTypeEnumX.SIGNATURE_DOCUMENT;
            }
            return SignatureFileTypeEnumX.UNKNOWN;
        }
    }

    public class GSignature
    {
        /// <summary>
        /// The envelope does not decode as CMS SignedData
        /// </summary>
        public const int ErrorDecode = 1;

        /// <summary>
        /// The signature does not check
        /// </summary>
        public const int ErrorSignature = 2;

        private const string SignatureTimeStampOid = "1.2.840.113549.1.9.16.2.14";

        /// <summary>
        /// Content of a CMS SignedData, without verifying
        /// </summary>
        public bool ExtractEnvelopedData(byte[] envelope, ref byte[] content)
        {
            try
            {
                SignedCms cms = new SignedCms();
                cms.Decode(envelope);
                content = cms.ContentInfo.Content;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool Verify(byte[] envelope, byte[] detachedContent, bool signatureOnly, out byte[] originalDocument, out GCertificate[] certificates, out GTimeStampInfo[] timestamps, out GSecServiceCommon.HashAlgEnum hashAlgorithm, out DateTime signingTime, out int errorNum)
        {
            originalDocument = null;
            certificates = null;
            timestamps = null;
            hashAlgorithm = GSecServiceCommon.HashAlgEnum.SHA1;
            signingTime = DateTime.MinValue;

            SignedCms cms = detachedContent == null ? new SignedCms() : new SignedCms(new ContentInfo(detachedContent), true);
            try
            {
                cms.Decode(envelope);
            }
            catch (Exception)
            {
                errorNum = ErrorDecode;
                return false;
            }
            try
            {
                cms.CheckSignature(signatureOnly);
            }
            catch (Exception)
            {
                errorNum = ErrorSignature;
                return false;
            }

            SignerInfo signer = cms.SignerInfos[0];
            originalDocument = cms.ContentInfo.Content;
            certificates = cms.Certificates.Cast<X509Certificate2>().Select(c => new GCertificate(c)).ToArray();
            hashAlgorithm = (GSecServiceCommon.HashAlgEnum)Enum.Parse(typeof(GSecServiceCommon.HashAlgEnum), signer.DigestAlgorithm.FriendlyName, true);
            foreach (CryptographicAttributeObject attribute in signer.SignedAttributes)
            {
                if (attribute.Values[0] is Pkcs9SigningTime time)
                {
                    signingTime = time.SigningTime;
                }
            }
            List<GTimeStampInfo> stamps = new List<GTimeStampInfo>();
            foreach (CryptographicAttributeObject attribute in signer.UnsignedAttributes)
            {
                if (attribute.Oid.Value == SignatureTimeStampOid)
                {
                    foreach (AsnEncodedData value in attribute.Values)
                    {
                        stamps.Add(new GTStamp().ReadTimeStampInfo(value.RawData));
                    }
                }
            }
            timestamps = stamps.ToArray();
            errorNum = 0;
            return true;
        }

        /// <summary>
        /// Verify of an envelope read from a stream, the content written to output
        /// </summary>
        public bool Verify(Stream envelope, byte[] detachedContent, bool signatureOnly, bool writeContent, Stream output, out GCertificate[] certificates, out GTimeStampInfo[] timestamps, out GSecServiceCommon.HashAlgEnum hashAlgorithm, out DateTime signingTime, out int errorNum)
        {
            MemoryStream buffer = new MemoryStream();
            envelope.CopyTo(buffer);
            bool result = Verify(buffer.ToArray(), detachedContent, signatureOnly, out byte[] content, out certificates, out timestamps, out hashAlgorithm, out signingTime, out errorNum);
            if (result && writeContent)
            {
                output.Write(content, 0, content.Length);
            }
            return result;
        }
    }

    /// <summary>
    /// RFC 3161 time-stamp tokens
    /// </summary>
    public class GTStamp
    {
        private const string TSTInfoOid = "1.2.840.113549.1.9.16.1.4";

        public GTimeStampInfo ReadTimeStampInfo(byte[] token)
        {
            return Read(token, out _, out _, out _);
        }

        /// <summary>
        /// Checks the token's signature and that its message imprint is the document's hash
        /// </summary>
        public GTimeStampInfo Verify(byte[] token, byte[] document)
        {
            GTimeStampInfo info = Read(token, out SignedCms cms, out string imprintAlgorithm, out byte[] imprint);
            try
            {
                cms.CheckSignature(true);
            }
            catch (Exception)
            {
                info.VerifStatus = GTimeStampInfo.VerifyTSStatusEnum.SignatureInvalid;
                return info;
            }
            using (HashAlgorithm hash = HashAlgorithm.Create(new Oid(imprintAlgorithm).FriendlyName))
            {
                info.VerifStatus = hash.ComputeHash(document).SequenceEqual(imprint)
                    ? GTimeStampInfo.VerifyTSStatusEnum.SignatureValidWithoutDocument
                    : GTimeStampInfo.VerifyTSStatusEnum.DocumentChanged;
            }
            return info;
        }

        private static GTimeStampInfo Read(byte[] token, out SignedCms cms, out string imprintAlgorithm, out byte[] imprint)
        {
            cms = new SignedCms();
            cms.Decode(token);
            if (cms.ContentInfo.ContentType.Value != TSTInfoOid)
            {
                throw new CryptographicException("Not a time-stamp token: " + cms.ContentInfo.ContentType.Value);
            }
            // TSTInfo ::= SEQUENCE { version, policy, messageImprint, serialNumber, genTime, ... }
            AsnReader tstInfo = new AsnReader(cms.ContentInfo.Content, AsnEncodingRules.BER).ReadSequence();
            tstInfo.ReadInteger();
            tstInfo.ReadObjectIdentifier();
            AsnReader messageImprint = tstInfo.ReadSequence();
            imprintAlgorithm = messageImprint.ReadSequence().ReadObjectIdentifier();
            imprint = messageImprint.ReadOctetString();
            tstInfo.ReadInteger();
            return new GTimeStampInfo { Time = tstInfo.ReadGeneralizedTime().UtcDateTime };
        }
    }
}

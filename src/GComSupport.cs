/*
 * Sorts a byte buffer into one of the TypeOfDataEnum kinds by looking at its content.
 * CheckAndDecodeData first looks for an XML declaration, then parses the document to see whether
 * it is a message download response or a delivery-info response. Otherwise it checks for a fixed
 * signed-container prefix, confirms the type through GCheckFile, extracts the enveloped content
 * with GSignature and runs the same two XML checks on it. Any failed step leaves the result
 * Unknown, and nothing is kept between calls.
 */
#region

using System;
using System.IO;
using System.Text;
using System.Xml;
using Telvovio.Security.Service;

#endregion

namespace Telvovio.Support.DataMessage {
    public class GComSupport {
        public enum TypeOfDataEnum {
            Unknown,
            DMessageSigned,
            DMessageXml,
            DeliverySigned,
            DeliveryXml,
            S602Form,
            ZipArchive
        }

        /// <summary>
        /// Input must be non-null, because IsXmlFile reads its Length. S602Form and ZipArchive are
        /// never returned here.
        /// </summary>
        public static TypeOfDataEnum CheckAndDecodeData(byte[] sourcedata) {
            var toe = TypeOfDataEnum.Unknown;
            if (IsXmlFile(sourcedata)) {
                if (IsDataMessageXml(sourcedata))
                    toe = TypeOfDataEnum.DMessageXml;
                // Runs after the message check, so the delivery type would win if both matched.
                // The absolute XPath roots differ, so at most one can match.
                if (IsDeliveryXML(sourcedata))
                    toe = TypeOfDataEnum.DeliveryXml;
            }
            else
            if (IsSignedFile(sourcedata)) {
                if (SignedFileDecodeTest(sourcedata)) {
                    byte[] orgdec = null;
                    var gs = new GSignature();
                    // orgdec is filled through the ref parameter. When this returns false, the
                    // result stays Unknown.
                    if (gs.ExtractEnvelopedData(sourcedata, ref orgdec)) {
                        if (IsDataMessageXml(orgdec))
                            toe = TypeOfDataEnum.DMessageSigned;
                        if (IsDeliveryXML(orgdec))
                            toe = TypeOfDataEnum.DeliverySigned;
                    }
                }
            }
            return toe;
        }

        private static bool IsSignedFile(byte[] filecontent) {
            var rslt = false;
            var offset = new byte[] {
                0x30,
                0x80,
                0x06,
                0x09,
                0x2A,
                0x86,
                0x48,
                0x86,
                0xF7,
                0x0D,
                0x01,
                0x07,
                0x02,
                0xA0,
                0x80,
                0x30,
                0x80,
                0x02,
                0x01,
                0x01,
                0x31,
                0x0B,
                0x30,
                0x09,
                0x06,
                0x05,
                0x2B,
                0x0E,
                0x03,
                0x02,
                0x1A,
                0x05,
                0x00,
                0x30,
                0x80,
                0x06,
                0x09,
                0x2A,
                0x86,
                0x48,
                0x86,
                0xF7,
                0x0D,
                0x01,
                0x07,
                0x01,
                0xA0,
                0x80,
                0x24,
                0x80,
                0x04,
                0x82,
                0x03,
                0xE8,
            };
            // Short inputs are rejected first. The prefix table is shorter than 100 bytes, so the
            // loop below never indexes past the end of filecontent.
            if (filecontent.Length < 100)
                rslt = false;
            else {
                // This is an exact byte-for-byte prefix match, so one differing byte rejects the
                // file.
                rslt = true;
                for (var i = 0; i < offset.Length; i++) { // obal CMS po hlavicku prvniho segmentu obsahu; zprava ci dorucenka se rozlisi az podle obsahu
                    if (offset[i] != filecontent[i]) {
                        rslt = false;
                        break;
                    }
                }
            }
            return rslt;
        }

        private static bool IsXmlFile(byte[] filecontent) {
            // At most the first 200 bytes are decoded, and case is ignored, so "<?xml" passes but
            // leading whitespace fails. An empty array yields false.
            var firstc = Encoding.UTF8.GetString(filecontent, 0, Math.Min(200, filecontent.Length));
            return firstc.ToUpper().StartsWith("<?XML");
        }

        private static bool IsZippedFile(byte[] filecontent) {
            return (filecontent[0] == 0x50) && (filecontent[1] == 0x4B);
        }

        private static bool IsS602File(byte[] filecontent) {
            try {
                var xdoc = new XmlDocument();
                xdoc.LoadXml(Encoding.UTF8.GetString(filecontent));
                return xdoc.DocumentElement.Name.ToUpper() == "DSIG:SIGNATURE";
            }
            catch {
                return false;
            }
        }

        private static bool SignedFileDecodeTest(byte[] signedDocument) {
            return GCheckFile.SignatureFileType(signedDocument)
                   == GCheckFile.SignatureFileTypeEnumX.SIGNATURE_DOCUMENT;
        }

        /// <summary>
        /// Any load or XPath failure is swallowed and reported as false.
        /// </summary>
        private static bool IsDeliveryXML(byte[] filecontent) {
            try {
                var xdoc = new XmlDocument();

                using (var ms = new MemoryStream(filecontent)) {
                    xdoc.Load(ms);
                }
                // The prefixes p and q exist only for the XPath. The document may use any prefixes
                // as long as the namespace URIs match.
                var nsmgr = new XmlNamespaceManager(xdoc.NameTable);
                nsmgr.AddNamespace("p", "http://isds.czechpoint.cz/v20");
                nsmgr.AddNamespace("q", "http://isds.czechpoint.cz/v20/delivery");

                // The path is absolute, so the root element itself must be
                // GetDeliveryInfoResponse.
                var n1 = xdoc.DocumentElement.SelectSingleNode(
                    "/q:GetDeliveryInfoResponse/q:dmDelivery/p:dmDm", nsmgr);
                return (n1 != null);
            }

            catch {
                return false;
            }
        }

        /// <summary>
        /// Works like IsDeliveryXML but expects a MessageDownloadResponse root in the message
        /// namespace.
        /// </summary>
        private static bool IsDataMessageXml(byte[] filecontent) {
            try {
                var xdoc = new XmlDocument();

                using (var ms = new MemoryStream(filecontent)) {
                    xdoc.Load(ms);
                }
                var nsmgr = new XmlNamespaceManager(xdoc.NameTable);
                nsmgr.AddNamespace("p", "http://isds.czechpoint.cz/v20");
                nsmgr.AddNamespace("q", "http://isds.czechpoint.cz/v20/message");

                var n1 = xdoc.DocumentElement.SelectSingleNode(
                    "/q:MessageDownloadResponse/q:dmReturnedMessage/p:dmDm", nsmgr);
                return (n1 != null);
            }

            catch {
                return false;
            }
        }
    }
}

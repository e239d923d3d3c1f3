/*
 * Turns a returned data-message XML document into a tReturnedMessage object that becomes the parse
 * result of the GXmlSupport base. GetNameSpaceManager supplies the prefixes that every XPath here
 * relies on. CheckXml accepts a document only when a message ID element is present. ParseXml then
 * fills the header fields, and unless only headers are wanted, also the timestamp, the hash and
 * the attached files. GetFileType turns each file's meta-type attribute text into an enum value.
 */
using Telvovio.General.ApplicationInterface;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Telvovio.Support.DataMessage
{

    public class GMsgParserV1 : GXmlSupport
    {

        /// <summary>
        /// Only passes the node-not-found flag and the log engine to the base class and writes a
        /// trace line. It sets no state of its own.
        /// </summary>
        public GMsgParserV1(bool bCheckNodeNotFound, IGLogEngine moLogEngine)
            : base(bCheckNodeNotFound, moLogEngine)
        {
            GTrace.OutLn(this.moLogEngine, "[GMsgParserV1] - constructor");
        }

        /// <summary>
        /// Builds the manager on the document's own name table. The tns prefix is the one every
        /// path in CheckXml and ParseXml uses below the root. The root step tReturnedMessage
        /// carries no prefix, so it is matched by its plain name.
        /// </summary>
        protected override XmlNamespaceManager GetNameSpaceManager(XmlDocument xmldoc)
        {
            GTrace.OutLn(moLogEngine, "[GMsgParserV1] - GetNameSpaceManager(XmlDocument xmldoc)");
            XmlNamespaceManager nsm = new XmlNamespaceManager(xmldoc.NameTable);
            nsm.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");
            nsm.AddNamespace("xsd", "http://www.w3.org/2001/XMLSchema");
            nsm.AddNamespace("tns", "http://isds.czechpoint.cz");
            return nsm;
        }

        private tFilesArrayDmFileDmFileMetaType GetFileType(string s)
        {
            GTrace.OutLn(moLogEngine, "[GMsgParserV1] - GetFileType(string s) : " + s);
            // The text is trimmed and upper-cased before matching, so " Enclosure " becomes
            // "ENCLOSURE" and maps to enclosure.
            s = s.Trim().ToUpper();
            if (s == "MAIN")
            {
                return tFilesArrayDmFileDmFileMetaType.main;
            }
            if (s == "ENCLOSURE")
            {
                return tFilesArrayDmFileDmFileMetaType.enclosure;
            }
            if (s == "SIGNATURE")
            {
                return tFilesArrayDmFileDmFileMetaType.signature;
            }
            if (s == "META")
            {
                return tFilesArrayDmFileDmFileMetaType.meta;
            }
            // Any value outside the four known names falls back to main. For example, "xyz" and an
            // empty string both give main.
            return tFilesArrayDmFileDmFileMetaType.main;
        }

        protected override bool CheckXml(XmlDocument xmldoc, out string errorstr)
        {
            GTrace.OutLn(moLogEngine, "[GMsgParserV1] - CheckXml(XmlDocument xmldoc, out string errorstr)");
            // This is the only check made. A document counts as valid exactly when the message ID
            // path resolves.
            if (PathExists("tReturnedMessage/tns:dmDm/tns:dmID"))
            {
                errorstr = "";
                GTrace.OutLn(moLogEngine, "                  - CheckXml : OK ");
                return true;
            }
            // The out parameter is set on both branches, as C# requires. The message names the
            // missing path.
            errorstr = "Nenalezena sekce : tReturnedMessage/tns:dmDm/tns:dmID";
            GTrace.OutLn(moLogEngine, "                  - CheckXml : ERROR - Nenalezena sekce : tReturnedMessage/tns:dmDm/tns:dmID");
            return false;
        }

        protected override void ParseXml(XmlDocument xmldoc, bool headersonly)
        {

            GTrace.OutLn(moLogEngine, "[GMsgParserV1] - ParseXml(XmlDocument xmldoc, bool headersonly)");

            tReturnedMessage msg = new tReturnedMessage();
            // The result is published before any field is read, so the base object already refers
            // to this message while the fields are still being filled.
            moParseResult = msg;

            GTrace.OutLn(moLogEngine, "                  - ParseXml : 1");

            msg.dmDm = new tReturnedMessageDmDm();
            // The hash object is created even in headers-only mode. In that mode its algorithm and
            // value stay unset.
            msg.dmHash = new tHash();

            GTrace.OutLn(moLogEngine, "                  - ParseXml : 2");

            msg.dmDeliveryTime = GetDat("tReturnedMessage/tns:dmDeliveryTime");
            msg.dmAcceptanceTime = GetDat("tReturnedMessage/tns:dmAcceptanceTime");

            GTrace.OutLn(moLogEngine, "                  - ParseXml : 3");


            msg.dmDm.dmID = GetString("tReturnedMessage/tns:dmDm/tns:dmID");
            msg.dmDm.dmSender = GetString("tReturnedMessage/tns:dmDm/tns:dmSender");
            msg.dmDm.dmSenderAddress = GetString("tReturnedMessage/tns:dmDm/tns:dmSenderAddress");
            msg.dmDm.dbIDSender = GetString("tReturnedMessage/tns:dmDm/tns:dbIDSender");

            GTrace.OutLn(moLogEngine, "                  - ParseXml : 4");

            // The sender type is read as an integer with 0 as the default value.
            msg.dmDm.dmSenderType = GetIntX("tReturnedMessage/tns:dmDm/tns:dmSenderType", 0);
            msg.dmDm.dmAmbiguousRecipient = GetBool("tReturnedMessage/tns:dmDm/tns:dmAmbiguousRecipient");

            GTrace.OutLn(moLogEngine, "                  - ParseXml : 5");

            msg.dmDm.dmRecipient = GetString("tReturnedMessage/tns:dmDm/tns:dmRecipient");
            msg.dmDm.dmRecipientAddress = GetString("tReturnedMessage/tns:dmDm/tns:dmRecipientAddress");

            msg.dmDm.dmSenderOrgUnit = GetString("tReturnedMessage/tns:dmDm/tns:dmSenderOrgUnit");
            msg.dmDm.dmSenderOrgUnitNum = GetString("tReturnedMessage/tns:dmDm/tns:dmSenderOrgUnitNum");
            msg.dmDm.dbIDRecipient = GetString("tReturnedMessage/tns:dmDm/tns:dbIDRecipient");
            msg.dmDm.dmRecipientOrgUnit = GetString("tReturnedMessage/tns:dmDm/tns:dmRecipientOrgUnit");
            msg.dmDm.dmRecipientOrgUnitNum = GetString("tReturnedMessage/tns:dmDm/tns:dmRecipientOrgUnitNum");
            msg.dmDm.dmToHands = GetString("tReturnedMessage/tns:dmDm/tns:dmToHands");
            msg.dmDm.dmAnnotation = GetString("tReturnedMessage/tns:dmDm/tns:dmAnnotation");
            msg.dmDm.dmRecipientRefNumber = GetString("tReturnedMessage/tns:dmDm/tns:dmRecipientRefNumber");
            msg.dmDm.dmSenderRefNumber = GetString("tReturnedMessage/tns:dmDm/tns:dmSenderRefNumber");
            msg.dmDm.dmRecipientIdent = GetString("tReturnedMessage/tns:dmDm/tns:dmRecipientIdent");
            msg.dmDm.dmSenderIdent = GetString("tReturnedMessage/tns:dmDm/tns:dmSenderIdent");
            msg.dmDm.dmLegalTitleLaw = GetString("tReturnedMessage/tns:dmDm/tns:dmLegalTitleLaw");
            msg.dmDm.dmLegalTitleYear = GetString("tReturnedMessage/tns:dmDm/tns:dmLegalTitleYear");
            msg.dmDm.dmLegalTitleSect = GetString("tReturnedMessage/tns:dmDm/tns:dmLegalTitleSect");
            msg.dmDm.dmLegalTitlePar = GetString("tReturnedMessage/tns:dmDm/tns:dmLegalTitlePar");
            msg.dmDm.dmLegalTitlePoint = GetString("tReturnedMessage/tns:dmDm/tns:dmLegalTitlePoint");
            msg.dmDm.dmPersonalDelivery = GetBool("tReturnedMessage/tns:dmDm/tns:dmPersonalDelivery");
            msg.dmDm.dmAllowSubstDelivery = GetBool("tReturnedMessage/tns:dmDm/tns:dmAllowSubstDelivery");

            GTrace.OutLn(moLogEngine, "                  - ParseXml : 7");

            // In headers-only mode the timestamp, hash and files are skipped, and dmFiles is never
            // assigned by this method.
            if (headersonly)
            {
                GTrace.OutLn(moLogEngine, "                  - ParseXml : headersonly ");
            }
            else
            {

                GTrace.OutLn(moLogEngine, "                  - ParseXml : NOT headersonly (parse attachements)");

                msg.dmQTimestamp = GetBinData("tReturnedMessage/tns:dmQTimestamp");
                msg.dmHash.algorithm = GetAtString("tReturnedMessage/tns:dmHash", "algorithm");
                // The algorithm is read from an attribute of the dmHash element, and the hash
                // bytes from that same element's content.
                msg.dmHash.Value = GetBinData("tReturnedMessage/tns:dmHash");

                GTrace.OutLn(moLogEngine, "                  - ParseXml : 8");

                // The int keys of the returned dictionary are not used. Only its Values are walked
                // below.
                Dictionary<int, XmlNode> nodesset = GetChildNodes("tReturnedMessage/tns:dmDm/tns:dmFiles", "dmFile");

                GTrace.OutLn(moLogEngine, "                  - ParseXml : nodesset.Count = " + nodesset.Count.ToString());

                // When no dmFile children are found, dmFiles is left as it was rather than set to
                // an empty array.
                if (nodesset.Count > 0)
                {
                    msg.dmDm.dmFiles = new tFilesArrayDmFile[nodesset.Count];
                    int i = 0;

                    // Array positions follow the enumeration order of the dictionary's Values. The
                    // counter i goes 0, 1, 2 and so on, and ends equal to nodesset.Count, so the
                    // array is filled exactly.
                    foreach (XmlNode node in nodesset.Values)
                    {
                        GTrace.OutLn(moLogEngine, "                     -> read attachement [ " + i.ToString() + " ]");
                        msg.dmDm.dmFiles[i] = new tFilesArrayDmFile();
                        msg.dmDm.dmFiles[i].dmFileDescr = GetAttrValue(node, "dmFileDescr");
                        msg.dmDm.dmFiles[i].dmFileGuid = GetAttrValue(node, "dmFileGuid");
                        msg.dmDm.dmFiles[i].dmUpFileGuid = GetAttrValue(node, "dmUpFileGuid");
                        // The raw attribute text goes through GetFileType, so an unknown or
                        // missing type ends up as main.
                        msg.dmDm.dmFiles[i].dmFileMetaType = GetFileType(GetAttrValue(node, "dmFileMetaType"));
                        msg.dmDm.dmFiles[i].dmFormat = GetAttrValue(node, "dmFormat");
                        msg.dmDm.dmFiles[i].dmMimeType = GetAttrValue(node, "dmMimeType");
                        // The file bytes come from the tns:dmEncodedContent child, read relative
                        // to the current dmFile node rather than from the document root.
                        msg.dmDm.dmFiles[i].Item = GetBinData(node, "tns:dmEncodedContent");
                        i++;
                    }

                }
            }
            GTrace.OutLn(moLogEngine, "                  - ParseXml : end");
        }

    }

}

/*
 * Turns a downloaded data-message response document into a tReturnedMessage by plugging into the
 * check-then-parse sequence of GXmlSupport. The base first calls GetNameSpaceManager, which maps
 * the q and p prefixes from declarations found in the document or falls back to fixed URIs.
 * CheckXml then accepts the document only if the dmID path exists. ParseXml reads header fields
 * through fixed XPaths rooted at q:MessageDownloadResponse. Unless only headers are wanted, it
 * also reads the timestamp, the hash and every attached file from base64 text, then leaves the
 * result in moParseResult for the base to return.
 */
using Telvovio.General.ApplicationInterface;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Telvovio.Support.DataMessage
{

    public class GSgnMsgParserV1 : GXmlSupport
    {

        public GSgnMsgParserV1(bool bCheckNodeNotFound, IGLogEngine LogEngine)
            : base(bCheckNodeNotFound, LogEngine)
        {
            GTrace.OutLn(moLogEngine, "[GSgnMsgParserV1] - constructor");
        }

        /// <summary>
        /// Static and public, so the same prefix mappings can be built without a parser instance.
        /// The returned manager maps xsi, q and p in every path through the method.
        /// </summary>
        public static XmlNamespaceManager GetNSMngr(XmlDocument xmldoc, IGLogEngine LogEngine)
        {

            GTrace.OutLn(LogEngine, "[GSgnMsgParserV1] - static : GetNSMngr");
            // These flags record whether q and p came from the document, so the fixed defaults
            // below are added only for prefixes the document did not declare.
            bool nsq = false;
            bool nsp = false;

            // The manager is built on the document's own name table, so the document must be
            // non-null here; the test below guards only DocumentElement.
            XmlNamespaceManager nsm = new XmlNamespaceManager(xmldoc.NameTable);

            nsm.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");

            if ((xmldoc != null) && (xmldoc.DocumentElement != null))
            {
                if (xmldoc.DocumentElement.Attributes.Count > 0)
                {
                    foreach (XmlAttribute xa in xmldoc.DocumentElement.Attributes)
                    {
                        // The qualified attribute name is trimmed and upper-cased, so "xmlns:q"
                        // and "XMLNS:Q" both match; the attribute's LocalName, "q", becomes the
                        // prefix.
                        if (xa.Name.ToUpper().Trim() == "XMLNS:Q")
                        {
                            nsm.AddNamespace(xa.LocalName, xa.Value);
                            nsq = true;
                            // Only the first matching declaration on the root is used.
                            break;
                        }
                    }
                }

                // GetElementsByTagName matches the literal qualified name across all descendants,
                // so this finds the element only when the document spells the prefixes exactly as
                // "q:" and "p:"; the first match is taken.
                XmlNodeList xnlgq = xmldoc.DocumentElement.GetElementsByTagName("q:dmReturnedMessage");
                if ((xnlgq != null) && (xnlgq.Count > 0))
                {
                    XmlElement xe = xnlgq[0] as XmlElement;
                    if (xe != null)
                    {
                        // The p declaration is looked for on the dmDm element inside the returned
                        // message rather than on the root.
                        XmlNodeList xnlgp = xe.GetElementsByTagName("p:dmDm");
                        if ((xnlgp != null) && (xnlgp.Count > 0))
                        {
                            XmlElement xep = xnlgp[0] as XmlElement;
                            if (xep != null)
                            {
                                foreach (XmlAttribute xa2 in xep.Attributes)
                                {
                                    if (xa2.Name.ToUpper().Trim() == "XMLNS:P")
                                    {
                                        nsm.AddNamespace(xa2.LocalName, xa2.Value);
                                        nsp = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Fallbacks apply only when the document gave no declaration, so a URI declared in the
            // document always takes precedence over these.
            if (!nsq)
            {
                nsm.AddNamespace("q", "http://isds.czechpoint.cz/message");
            }
            if (!nsp)
            {
                nsm.AddNamespace("p", "http://isds.czechpoint.cz");
            }
            return nsm;
        }

        /// <summary>
        /// Hooks the static builder into the base pipeline, which stores the manager for every
        /// later XPath lookup.
        /// </summary>
        protected override XmlNamespaceManager GetNameSpaceManager(XmlDocument xmldoc)
        {
            GTrace.OutLn(moLogEngine, "[GSgnMsgParserV1] - GetNameSpaceManager(XmlDocument xmldoc)");
            return GetNSMngr(xmldoc, moLogEngine);
        }

        /// <summary>
        /// Maps a file meta-type attribute case-insensitively after trimming; for example "
        /// enclosure " gives enclosure, while an empty or unrecognised value falls back to main.
        /// </summary>
        private tFilesArrayDmFileDmFileMetaType GetFileType(string s)
        {
            GTrace.OutLn(moLogEngine, "[GSgnMsgParserV1] - GetFileType(string s) : " + s);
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
            return tFilesArrayDmFileDmFileMetaType.main;
        }

        /// <summary>
        /// Ignores its parameter and tests the document and manager that the base stored before
        /// this call. PathExists never throws on a missing node, so the outcome is a plain true or
        /// false.
        /// </summary>
        protected override bool CheckXml(XmlDocument xmldoc, out string errorstr)
        {
            GTrace.OutLn(moLogEngine, "[GSgnMsgParserV1] - CheckXml(XmlDocument xmldoc, out string errorstr)");
            if (PathExists("q:MessageDownloadResponse/q:dmReturnedMessage/p:dmDm/p:dmID"))
            {
                errorstr = "";
                GTrace.OutLn(moLogEngine, "                  - CheckXml : OK ");
                return true;
            }
            // This text goes back to the base, which places it inside the exception it throws for
            // an unknown format.
            errorstr = "Nenalezena sekce : q:MessageDownloadResponse/q:dmReturnedMessage/p:dmDm/p:dmID";
            GTrace.OutLn(moLogEngine, "                  - CheckXml : ERROR - Nenalezena sekce : q:MessageDownloadResponse/q:dmReturnedMessage/p:dmDm/p:dmID");
            return false;
        }

        /// <summary>
        /// Called by the base only after CheckXml succeeds, so the dmID path is known to exist,
        /// though the other fields may be absent.
        /// </summary>
        protected override void ParseXml(XmlDocument xmldoc, bool headersonly)
        {

            GTrace.OutLn(moLogEngine, "[GSgnMsgParserV1] - ParseXml(XmlDocument xmldoc, bool headersonly)");

            tReturnedMessage msg = new tReturnedMessage();
            // Published before the fields are filled; the base returns this same object once the
            // method finishes.
            moParseResult = msg;

            GTrace.OutLn(moLogEngine, "                  - ParseXml : 1");

            // The nested objects are created first so the member assignments below never run on
            // null. In headers-only mode the hash object stays with its members unassigned.
            msg.dmDm = new tReturnedMessageDmDm();
            msg.dmHash = new tHash();

            GTrace.OutLn(moLogEngine, "                  - ParseXml : 2");

            // A missing date or one that DateTime.Parse rejects becomes null rather than an error.
            msg.dmDeliveryTime = GetDat("q:MessageDownloadResponse/q:dmReturnedMessage/q:dmDeliveryTime");
            msg.dmAcceptanceTime = GetDat("q:MessageDownloadResponse/q:dmReturnedMessage/q:dmAcceptanceTime");

            GTrace.OutLn(moLogEngine, "                  - ParseXml : 3");

            msg.dmMessageStatus = GetString("q:MessageDownloadResponse/q:dmReturnedMessage/q:dmMessageStatus");

            GTrace.OutLn(moLogEngine, "                  - ParseXml : 4");

            // GetString returns "" for a missing node, so any absent text field ends up as an
            // empty string, never null.
            msg.dmDm.dmID = GetString("q:MessageDownloadResponse/q:dmReturnedMessage/p:dmDm/p:dmID");
            msg.dmDm.dbIDSender = GetString("q:MessageDownloadResponse/q:dmReturnedMessage/p:dmDm/p:dbIDSender");
            msg.dmDm.dmSender = GetString("q:MessageDownloadResponse/q:dmReturnedMessage/p:dmDm/p:dmSender");
            msg.dmDm.dmSenderAddress = GetString("q:MessageDownloadResponse/q:dmReturnedMessage/p:dmDm/p:dmSenderAddress");

            GTrace.OutLn(moLogEngine, "                  - ParseXml : 5");

            // A missing or non-numeric sender type becomes 0.
            msg.dmDm.dmSenderType = GetIntX("q:MessageDownloadResponse/q:dmReturnedMessage/p:dmDm/p:dmSenderType", 0);
            // True only when the trimmed text equals "true" in any case; a missing node, "1" or
            // "false" all give false.
            msg.dmDm.dmAmbiguousRecipient = GetBool("q:MessageDownloadResponse/q:dmReturnedMessage/p:dmDm/p:dmAmbiguousRecipient");

            GTrace.OutLn(moLogEngine, "                  - ParseXml : 6");

            msg.dmDm.dmRecipient = GetString("q:MessageDownloadResponse/q:dmReturnedMessage/p:dmDm/p:dmRecipient");
            msg.dmDm.dmRecipientAddress = GetString("q:MessageDownloadResponse/q:dmReturnedMessage/p:dmDm/p:dmRecipientAddress");

            msg.dmDm.dmSenderOrgUnit = GetString("q:MessageDownloadResponse/q:dmReturnedMessage/p:dmDm/p:dmSenderOrgUnit");
            msg.dmDm.dmSenderOrgUnitNum = GetString("q:MessageDownloadResponse/q:dmReturnedMessage/p:dmDm/p:dmSenderOrgUnitNum");
            msg.dmDm.dbIDRecipient = GetString("q:MessageDownloadResponse/q:dmReturnedMessage/p:dmDm/p:dbIDRecipient");
            msg.dmDm.dmRecipientOrgUnit = GetString("q:MessageDownloadResponse/q:dmReturnedMessage/p:dmDm/p:dmRecipientOrgUnit");
            msg.dmDm.dmRecipientOrgUnitNum = GetString("q:MessageDownloadResponse/q:dmReturnedMessage/p:dmDm/p:dmRecipientOrgUnitNum");
            msg.dmDm.dmToHands = GetString("q:MessageDownloadResponse/q:dmReturnedMessage/p:dmDm/p:dmToHands");
            msg.dmDm.dmAnnotation = GetString("q:MessageDownloadResponse/q:dmReturnedMessage/p:dmDm/p:dmAnnotation");
            msg.dmDm.dmRecipientRefNumber = GetString("q:MessageDownloadResponse/q:dmReturnedMessage/p:dmDm/p:dmRecipientRefNumber");
            msg.dmDm.dmSenderRefNumber = GetString("q:MessageDownloadResponse/q:dmReturnedMessage/p:dmDm/p:dmSenderRefNumber");
            msg.dmDm.dmRecipientIdent = GetString("q:MessageDownloadResponse/q:dmReturnedMessage/p:dmDm/p:dmRecipientIdent");
            msg.dmDm.dmSenderIdent = GetString("q:MessageDownloadResponse/q:dmReturnedMessage/p:dmDm/p:dmSenderIdent");
            msg.dmDm.dmLegalTitleLaw = GetString("q:MessageDownloadResponse/q:dmReturnedMessage/p:dmDm/p:dmLegalTitleLaw");
            msg.dmDm.dmLegalTitleYear = GetString("q:MessageDownloadResponse/q:dmReturnedMessage/p:dmDm/p:dmLegalTitleYear");
            msg.dmDm.dmLegalTitleSect = GetString("q:MessageDownloadResponse/q:dmReturnedMessage/p:dmDm/p:dmLegalTitleSect");
            msg.dmDm.dmLegalTitlePar = GetString("q:MessageDownloadResponse/q:dmReturnedMessage/p:dmDm/p:dmLegalTitlePar");
            msg.dmDm.dmLegalTitlePoint = GetString("q:MessageDownloadResponse/q:dmReturnedMessage/p:dmDm/p:dmLegalTitlePoint");
            msg.dmDm.dmPersonalDelivery = GetBool("q:MessageDownloadResponse/q:dmReturnedMessage/p:dmDm/p:dmPersonalDelivery");
            msg.dmDm.dmAllowSubstDelivery = GetBool("q:MessageDownloadResponse/q:dmReturnedMessage/p:dmDm/p:dmAllowSubstDelivery");

            GTrace.OutLn(moLogEngine, "                  - ParseXml : 7");

            // Headers-only mode skips every binary part: the timestamp, the hash and the files.
            if (headersonly)
            {
                GTrace.OutLn(moLogEngine, "                  - ParseXml : headersonly ");
            }
            else
            {

                GTrace.OutLn(moLogEngine, "                  - ParseXml : NOT headersonly (parse attachements)");

                // GetBinData yields null when the node is missing or its text is not valid base64.
                msg.dmQTimestamp = GetBinData("q:MessageDownloadResponse/q:dmReturnedMessage/q:dmQTimestamp");
                // The algorithm name is an attribute on the same dmHash element whose text carries
                // the hash bytes.
                msg.dmHash.algorithm = GetAtString("q:MessageDownloadResponse/q:dmReturnedMessage/q:dmHash", "algorithm");
                msg.dmHash.Value = GetBinData("q:MessageDownloadResponse/q:dmReturnedMessage/q:dmHash");

                GTrace.OutLn(moLogEngine, "                  - ParseXml : 8");

                // Collects the direct children of dmFiles whose qualified name equals "p:dmFile"
                // ignoring case, keyed 0, 1, 2 in document order; a missing dmFiles gives an empty
                // dictionary.
                Dictionary<int, XmlNode> nodesset = GetChildNodes("q:MessageDownloadResponse/q:dmReturnedMessage/p:dmDm/p:dmFiles", "p:dmFile");

                GTrace.OutLn(moLogEngine, "                  - ParseXml : nodesset.Count = " + nodesset.Count.ToString());

                // With no files, dmFiles is never assigned and keeps whatever value
                // tReturnedMessageDmDm gives it.
                if (nodesset.Count > 0)
                {
                    msg.dmDm.dmFiles = new tFilesArrayDmFile[nodesset.Count];
                    // i is the array slot. Slots are filled in the order the dictionary yields its
                    // values, and the array length equals the dictionary count.
                    int i = 0;

                    foreach (XmlNode node in nodesset.Values)
                    {
                        GTrace.OutLn(moLogEngine, "                     -> read attachement [ " + i.ToString() + " ]");
                        msg.dmDm.dmFiles[i] = new tFilesArrayDmFile();
                        // A missing attribute gives "" through GetAttrValue, so each string member
                        // is non-null.
                        msg.dmDm.dmFiles[i].dmFileDescr = GetAttrValue(node, "dmFileDescr");
                        msg.dmDm.dmFiles[i].dmFileGuid = GetAttrValue(node, "dmFileGuid");
                        msg.dmDm.dmFiles[i].dmUpFileGuid = GetAttrValue(node, "dmUpFileGuid");
                        // A missing meta type reaches GetFileType as "" and becomes main.
                        msg.dmDm.dmFiles[i].dmFileMetaType = GetFileType(GetAttrValue(node, "dmFileMetaType"));
                        msg.dmDm.dmFiles[i].dmFormat = GetAttrValue(node, "dmFormat");
                        msg.dmDm.dmFiles[i].dmMimeType = GetAttrValue(node, "dmMimeType");
                        // The content is taken from the file node's own p:dmEncodedContent child
                        // and decoded from base64; it is null when absent or malformed.
                        msg.dmDm.dmFiles[i].Item = GetBinData(node, "p:dmEncodedContent");
                        i++;
                    }

                }
            }
            GTrace.OutLn(moLogEngine, "                  - ParseXml : end");
        }

    }

}

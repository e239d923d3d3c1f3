/*
 * Serves as a base for parsers that check and read an XmlDocument through XPath. ParseXmlDocument
 * stores the document, gets a namespace manager from the subclass and runs CheckXmlDocument. It
 * then calls ParseXml and returns whatever the subclass put in moParseResult; a failed check
 * throws. The XPath helpers read the stored document and manager and turn missing or unparsable
 * values into "", null, false or a given default. So the document must be set through DefineXml,
 * CheckXmlDocument or ParseXmlDocument before the single-argument overloads are used.
 */
using Telvovio.General.ApplicationInterface;

using System;
using System.Collections.Generic;
using System.Xml;

namespace Telvovio.Support.DataMessage
{
    public class GXmlSupport
    {

        protected IGLogEngine moLogEngine;
        /// <summary>
        /// Read by every overload that takes no root node; replaced by DefineXml, CheckXmlDocument
        /// and ParseXmlDocument.
        /// </summary>
        private XmlDocument moXmlDoc;
        /// <summary>
        /// When null, XPath runs with no prefix mappings; it is set from GetNameSpaceManager or
        /// through NSManager.
        /// </summary>
        private XmlNamespaceManager moNSManager;
        /// <summary>
        /// The subclass assigns this in ParseXml, and ParseXmlDocument returns it.
        /// </summary>
        protected Object moParseResult;
        /// <summary>
        /// When true, GetNode(string) throws on a missing node; no other helper reads this flag.
        /// </summary>
        protected bool mbCheckNodeNotFount;

        public GXmlSupport(bool bCheckNodeNotFound, IGLogEngine LogEngine)
        {
            moLogEngine = LogEngine;
            GTrace.OutLn(moLogEngine, "[GXmlSupport] - constructor");
            mbCheckNodeNotFount = bCheckNodeNotFound;
        }

        #region  abstraktni funkce v predkovi

        /// <summary>
        /// Returning null means lookups run without a manager, so any prefixed XPath makes
        /// SelectSingleNode throw; subclasses override this to supply prefixes.
        /// </summary>
        protected virtual XmlNamespaceManager GetNameSpaceManager(XmlDocument xmldoc)
        {
            return null;
        }

        /// <summary>
        /// By default every document passes with an empty error text.
        /// </summary>
        protected virtual bool CheckXml(XmlDocument xmldoc, out string errorstr)
        {
            errorstr = "";
            return true;
        }

        /// <summary>
        /// By default nothing is parsed and moParseResult is left as it was.
        /// </summary>
        protected virtual void ParseXml(XmlDocument xmldoc, bool headersonly)
        {
        }

        #endregion


        #region  funkce pro vyhledavani URI

        public XmlNode GetNode(XmlNode rootnode, string XPath)
        {
            if (moNSManager != null)
            {
                return rootnode.SelectSingleNode(XPath, moNSManager);
            }
            return rootnode.SelectSingleNode(XPath);
        }

        /// <summary>
        /// The only lookup that can throw for a missing node, and only while the check flag is set.
        /// </summary>
        public XmlNode GetNode(string XPath)
        {
            XmlNode mynode = GetNode(moXmlDoc, XPath);
            if ((mynode == null) && (mbCheckNodeNotFount))
            {
                throw new System.Exception("XmlNode not found [" + XPath + "]");
            }
            return mynode;
        }

        public bool PathExists(XmlNode rootnode, string XPath)
        {
            return (GetNode(rootnode, XPath) != null);
        }

        /// <summary>
        /// Uses the root-node overload, so it returns false instead of throwing even when the check
        /// flag is set.
        /// </summary>
        public bool PathExists(string XPath)
        {
            return (GetNode(moXmlDoc, XPath) != null);
        }

        /// <summary>
        /// InnerText joins the text of all descendants; a missing node gives "", never null.
        /// </summary>
        public string GetString(XmlNode rootnode, string XPath)
        {
            XmlNode node = GetNode(rootnode, XPath);
            if (node == null)
            {
                return "";
            }
            return node.InnerText;
        }

        public string GetString(string XPath)
        {
            return GetString(moXmlDoc, XPath);
        }

        /// <summary>
        /// " True " gives true; anything other than "TRUE" after trimming and upper-casing,
        /// including a missing node, gives false.
        /// </summary>
        public bool GetBool(XmlNode rootnode, string XPath)
        {
            string s = GetString(rootnode, XPath).Trim().ToUpper();
            return s == "TRUE";
        } 

        public bool GetBool(string XPath)
        {
            return GetBool(moXmlDoc, XPath);
        } 

        /// <summary>
        /// "" gives null and "42" gives 42; text that Convert.ToInt32 rejects, such as "abc" or
        /// "2147483648", also gives null.
        /// </summary>
        public int? GetInt(XmlNode rootnode, string XPath)
        {
            string s = GetString(rootnode, XPath);
            if (s == "")
            {
                return null;
            }
            return StrToInt(s);
        }

        public int? GetInt(string XPath)
        {
            return GetInt(moXmlDoc, XPath);
        }


        /// <summary>
        /// For example, a missing node with defaultvalue 0 gives 0, and "7" gives 7.
        /// </summary>
        public int GetIntX(string XPath, int defaultvalue)
        {
            int? i = GetInt(XPath);
            if (i != null)
            {
                return i.Value;
            }
            return defaultvalue;
        }

        /// <summary>
        /// An empty or missing value gives null without calling DateTime.Parse, which reads the
        /// text by the current culture.
        /// </summary>
        public DateTime? GetDat(XmlNode rootnode, string XPath)
        {
            string s = GetString(rootnode, XPath);
            if (s == "")
            {
                return null;
            }
            return StrToDat(s);
        }

        public DateTime? GetDat(string XPath)
        {
            return GetDat(moXmlDoc, XPath);
        } 


        /// <summary>
        /// Looks the attribute up by its name on the node; an absent attribute gives "".
        /// </summary>
        public string GetAttrValue(XmlNode node, string AttrName)
        {
            XmlAttribute atr = node.Attributes[AttrName];
            if (atr == null)
            {
                return "";
            }
            return atr.Value;
        }

        /// <summary>
        /// Returns "" when either the node or the attribute is missing.
        /// </summary>
        public string GetAtString(XmlNode rootnode, string XPath, string AttrName)
        {
            XmlNode node = GetNode(rootnode, XPath);
            if (node == null)
            {
                return "";
            }
            return GetAttrValue(node, AttrName);
        }

        public string GetAtString(string XPath, string AttrName)
        {
            return GetAtString(moXmlDoc, XPath, AttrName); 
        }


        /// <summary>
        /// Empty text, a missing node or invalid base64 all give null; a conversion error is caught
        /// and never reaches the caller.
        /// </summary>
        public byte[] GetBinData(XmlNode rootnode, string XPath)
        {
            string s = GetString(rootnode, XPath);
            if (s == "")
            {
                return null;
            }
            try
            {
                return System.Convert.FromBase64String(s);
            }
            catch
            {
                return null;
            }
        }

        public byte[] GetBinData(string XPath)
        {
            return GetBinData(moXmlDoc, XPath);
        } 


        /// <summary>
        /// Only direct children of the located node are examined. A null or blank name takes every
        /// child; otherwise the node's qualified Name is compared ignoring case, so the prefix must
        /// match the document's own spelling and is not resolved through the manager. Keys run 0,
        /// 1, 2 in the order children are added.
        /// </summary>
        public Dictionary<int, XmlNode> GetChildNodes(XmlNode rootnode, string XPath, string ChildNodeName)
        {
            Dictionary<int, XmlNode> idc = new Dictionary<int, XmlNode>();
            XmlNode node = GetNode(rootnode, XPath);
            if (node != null)
            {
                foreach (XmlNode n in node.ChildNodes)
                {
                    if ((ChildNodeName == null) || (ChildNodeName.Trim().Length == 0))
                    {
                        idc.Add(idc.Count, n);
                    }
                    else
                    {
                        if (ChildNodeName.Trim().ToUpper() == n.Name.Trim().ToUpper())
                        {
                            idc.Add(idc.Count, n);
                        }
                    }
                }
            }
            return idc;
        }

        public Dictionary<int, XmlNode> GetChildNodes(string XPath, string ChildNodeName)
        {
            return GetChildNodes(moXmlDoc, XPath, ChildNodeName); 
        } 

        #endregion


        #region provedeni konverzí

        /// <summary>
        /// Any conversion failure, whether format or overflow, is caught and turned into null.
        /// </summary>
        private int? StrToInt(string s)
        {
            try
            {
                return Convert.ToInt32(s);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Text that DateTime.Parse cannot read becomes null instead of an exception.
        /// </summary>
        private DateTime? StrToDat(string s)
        {
            try
            {
                return DateTime.Parse(s);
            }
            catch
            {
                return null;
            }
        }

        #endregion


        #region procedury pro test rozeznani struktury a casti dat 

        /// <summary>
        /// Sets only the document; the namespace manager stays as it was unless NSManager is set
        /// separately.
        /// </summary>
        public void DefineXml(XmlDocument xmldoc)
        {
            moXmlDoc = xmldoc;
        } 

        /// <summary>
        /// Load exceptions, such as a missing file or malformed XML, reach the caller unchanged.
        /// </summary>
        public object ParseXmlFile(string filename)
        {
            GTrace.OutLn(moLogEngine, "[GXmlSupport] - ParseXmlFile(string filename)");
            XmlDocument xmldoc = new XmlDocument();
            GTrace.OutLn(moLogEngine, " - xmldoc.Load(filename);");
            xmldoc.Load(filename);
            GTrace.OutLn(moLogEngine, " - ParseXmlDocument(xmldoc);");
            return ParseXmlDocument(xmldoc);
        }

        public bool CheckXmlFile(string filename, out string errorstr)
        {
            GTrace.OutLn(moLogEngine, "[GXmlSupport] - CheckXmlFile(string filename, out string errorstr)");
            XmlDocument xmldoc = new XmlDocument();
            GTrace.OutLn(moLogEngine, " - xmldoc.Load(filename);");
            xmldoc.Load(filename);
            GTrace.OutLn(moLogEngine, " - CheckXml(xmldoc, out errorstr)");
            return CheckXmlDocument(xmldoc, out errorstr);
        }

        /// <summary>
        /// Replaces both the stored document and the manager before running the subclass check, so
        /// later helper calls use this document.
        /// </summary>
        public bool CheckXmlDocument(XmlDocument xmldoc, out string errorstr)
        {
            GTrace.OutLn(moLogEngine, "[GXmlSupport] - CheckXmlDocument(XmlDocument xmldoc, out string errorstr)");
            moXmlDoc = xmldoc;
            GTrace.OutLn(moLogEngine, " - GetNameSpaceManager(moXmlDoc);");
            moNSManager = GetNameSpaceManager(moXmlDoc);
            GTrace.OutLn(moLogEngine, " - CheckXml(moXmlDoc, out errorstr);");
            return CheckXml(moXmlDoc, out errorstr);
        }

        public Object ParseXmlDocument(XmlDocument xmldoc)
        {
            GTrace.OutLn(moLogEngine, "[GXmlSupport] - ParseXmlDocument(XmlDocument xmldoc)");
            return ParseXmlDocument(xmldoc, false);
        }

        /// <summary>
        /// On success returns moParseResult as ParseXml left it. When the check fails it throws,
        /// placing the subclass's error text inside the message.
        /// </summary>
        public Object ParseXmlDocument(XmlDocument xmldoc, bool headersonly)
        {
            GTrace.OutLn(moLogEngine, "[GXmlSupport] - ParseXmlDocument(XmlDocument xmldoc, bool headersonly)");
            string errorstr = "";
            moXmlDoc = xmldoc;
            GTrace.OutLn(moLogEngine, " - GetNameSpaceManager(moXmlDoc);");
            moNSManager = GetNameSpaceManager(moXmlDoc);
            GTrace.OutLn(moLogEngine, " - CheckXmlDocument(moXmlDoc, out errorstr);");
            if (CheckXmlDocument(moXmlDoc, out errorstr))
            {
                GTrace.OutLn(moLogEngine, " - ParseXml(moXmlDoc, headersonly);");
                ParseXml(moXmlDoc, headersonly);
                return moParseResult;
            }
            GTrace.OutLn(moLogEngine, " - EXCEPTION - Neznámý formát XML souboru");
            throw new System.Exception("Neznámý formát XML souboru [" + errorstr + "]");

        } 

        #endregion

        #region properties

        public bool CheckNodeNotFount
        {
            get { return mbCheckNodeNotFount; }
            set { mbCheckNodeNotFount = value; }
        }

        /// <summary>
        /// A manager set here is replaced the next time CheckXmlDocument or ParseXmlDocument runs.
        /// </summary>
        public XmlNamespaceManager NSManager
        {
            get { return moNSManager; }
            set { moNSManager = value; }
        }

        #endregion       

    }

}

/*
 * Detects what kind of data-message content a byte array, stream or file holds, and turns it into
 * a tReturnedMessage, verifying a signed envelope first when there is one. The ParseMessage
 * overloads read a named file into memory and classify the bytes with CheckFileType. Plain XML is
 * loaded into a DOM and handed to the version-1 parsers, simple first and signed as fallback,
 * while a signed envelope is verified through GSignature and its recovered document goes to the
 * signed parser. ParseMessageVODZ does the same for streams, classifying from the first 20 bytes
 * and parsing with a forward-only XmlReader that writes each base64 file body to a temporary file
 * recorded in the shared static m_TempFiles list until FreeTempFile deletes it. The other public
 * helpers cut out the dmDm section text, read or verify timestamps, and map status and sender
 * codes to fixed labels.
 */
using Telvovio.General;
using Telvovio.General.ApplicationInterface;
using Telvovio.Security.Service;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;
using static Telvovio.Security.Service.GTimeStampInfo;

namespace Telvovio.Support.DataMessage
{
    /// <summary>
    /// GDataMessageSupport
    /// </summary>
    public class GDataMessageSupport
    {
        /// <summary>
        /// Doc file types
        /// </summary>
        public enum DmFileType
        {
            /// <summary>
            /// Xml file
            /// </summary>
            XmlFile = 0,

            /// <summary>
            /// file signed by czech cert
            /// </summary>
            SignedFile = 1,

            /// <summary>
            /// file is zipped
            /// </summary>
            ZippedDoc = 2,

            /// <summary>
            /// xml String 602Xml
            /// </summary>
            S602XmlForm = 3,

            /// <summary>
            /// unknown file type
            /// </summary>
            Unknown = 4,

            /// <summary>
            /// Source file not found
            /// </summary>
            NotFound = 5,

            /// <summary>
            /// ERROR
            /// </summary>
            Error = 6
        }

        #region private consts
        /// <summary>
        /// true - check return value from XmlDocument method GetElementByTagName as not null in parsers GMsgParserV1 and GSgnMsgParserV1
        /// </summary>
        private const bool ParsersCheckNodeNotFound = false;
        #endregion private consts

        /// <summary>
        /// registered temporary files created by the library
        /// </summary>
        private static List<string> m_TempFiles = new List<string>();

        #region file type control metods
        /// <summary>
        /// signed document test
        /// </summary>
        /// <param name="filecontent"></param>
        /// <returns></returns>
        private static bool IsSignedFile(byte[] filecontent)
        {
            // Returns true only when the content is at least as long as the fixed prefix below and
            // matches it byte for byte from the start.
            bool Result = false;

            // Fixed 20-byte prefix compared position by position with the start of the content.
            // The length check and the loop bound both assume exactly 20 bytes, so all three must
            // change together.
            byte[] key = { 0x30, 0x80, 6, 9, 42, 0x86, 0x48, 0x86, 0xF7, 13, 1, 7, 2, 160, 0x80, 0x30, 0x80, 2, 1, 1 };

            // Content shorter than the prefix cannot match and is rejected here, before the loop,
            // which would otherwise index past the end of the array and throw.
            if (filecontent.Length < 20)
                Result = false;
            else
            {
                // Assume a match and clear it at the first differing byte; the break stops at that
                // first mismatch, so content differing at position 0 costs a single comparison.
                Result = true;
                for (int i = 0; i < 20; i++)
                {
                    if (key[i] != filecontent[i])
                    {
                        Result = false;
                        break;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// XmlDocument loaded from string test
        /// </summary>
        /// <param name="filecontent"></param>
        /// <returns></returns>
        private static bool IsXmlFile(byte[] filecontent)
        {
            // Decodes at most the first 200 bytes as UTF-8, upper-cases them and checks for a
            // leading '<?XML', so '<?xml version=...' matches in any letter case. Nothing may come
            // before the declaration: leading whitespace, or a byte-order mark, which GetString
            // keeps as a character, makes the test fail. An empty array decodes to an empty string
            // and gives false.
            return Encoding.UTF8.GetString(filecontent, 0, Math.Min(200, filecontent.Length)).ToUpper().StartsWith("<?XML");

        }

        /// <summary>
        /// simple test on zipped data
        /// </summary>
        /// <param name="filecontent"></param>
        /// <returns></returns>
        private static bool IsZippedFile(byte[] filecontent)
        {
            // Looks only at the first two bytes for the letters 'P' and 'K'. Content shorter than
            // two bytes makes the indexing throw; inside CheckFileType that exception is caught
            // and the content is reported as DmFileType.Error.
            return filecontent[0] == 'P' && filecontent[1] == 'K';
        }

        /// <summary>
        /// 602 XML form test
        /// </summary>
        /// <param name="filecontent"></param>
        /// <returns></returns>
        private static bool IsS602File(byte[] filecontent)
        {
            try
            {
                XmlDocument testxml = new XmlDocument();
                // Parses the entire content as UTF-8 text into a DOM, then compares the root
                // element's qualified name, prefix included, with 'DSIG:SIGNATURE' ignoring case,
                // so a root named Signature without that prefix does not match.
                testxml.LoadXml(Encoding.UTF8.GetString(filecontent));
                return testxml.DocumentElement.Name.ToUpper() == "DSIG:SIGNATURE";
            }
            catch
            {
                // Any parse error, or a document without a root element, ends up here as false, so
                // CheckFileType classes such content as XmlFile instead.
                return false;
            }
        }

        /// <summary>
        /// SignedFileDecodeTest
        /// </summary>
        /// <param name="signedDocument"></param>
        /// <returns></returns>
        private static bool SignedFileDecodeTest(byte[] signedDocument)
        {
            // Last-resort test: GCheckFile inspects the bytes and the content counts as signed
            // only when it reports CMSTypedData. This gives content that failed the 20-byte prefix
            // test in IsSignedFile a second chance to be classed as SignedFile.
            return GCheckFile.SignatureFileType(signedDocument) == GCheckFile.SignatureFileTypeEnumX.CMSTypedData;
        }
        #endregion file type control metods

        /// <summary>
        /// Returns message version from XmlDocument
        /// </summary>
        /// <param name="xmldoc"></param>
        /// <returns></returns>
        public static int GetSignedMsgVersion(XmlDocument xmldoc)
        {
            // v 1.0 do not contain info about version
            return 1;
        }

        /// <summary>
        /// Returns message version from XmlDocument
        /// </summary>
        /// <param name="xmldoc"></param>
        /// <returns></returns>
        public static int GetMsgVersion(XmlDocument xmldoc)
        {
            // v 1.0 do not contain info about version
            return 1;
        }

        /// <summary>
        /// return type of <b>SIGNED FILE</b> or <b>XML FILE</b>
        /// </summary>
        /// <param name="FileContent"></param>
        /// <param name="ZippedSource"></param>
        /// <returns></returns>
        public static DmFileType CheckFileType(byte[] doccontent, out bool ZippedSource)
        {
            // Both branches below overwrite this value, so Unknown is only a starting point.
            DmFileType Result = DmFileType.Unknown;

            // Find doc content type
            string ErrorTxt = "";
            // First pass classifies the raw bytes with the private overload. Its error text is
            // discarded here, so a caller of this overload sees DmFileType.Error without the
            // reason.
            DmFileType rtn = CheckFileType(doccontent, out ErrorTxt);
            // Zipped content is unpacked and classified once more. Only the first archive entry is
            // used, and a zip inside the zip comes back as ZippedDoc because there is no further
            // unpacking. UnzipDoc runs outside any try block, so content that starts with 'PK' but
            // is not a readable archive, or an archive with no entries, throws out of this method
            // instead of giving Error.
            if (rtn == DmFileType.ZippedDoc)
            {
                // unpack source
                ZippedSource = true;
                Result = CheckFileType(UnzipDoc(doccontent), out ErrorTxt);
            }
            else
            {
                // ZippedSource is set on both branches because it is an out parameter; it tells
                // the caller that the returned type describes the unpacked first entry rather than
                // the bytes passed in.
                ZippedSource = false;
                Result = rtn;
            }
            return Result;
        }

        /// <summary>
        /// zip unpaking
        /// </summary>
        /// <param name="doccontent"></param>
        /// <returns></returns>
        private static byte[] UnzipDoc(byte[] doccontent)
        {
            // Opens the bytes as a zip archive over a MemoryStream in the default read mode and
            // copies the decompressed first entry into a second MemoryStream, whose array is
            // returned; any later entries are ignored.
            using (System.IO.Compression.ZipArchive archive = new System.IO.Compression.ZipArchive(new MemoryStream(doccontent)))
            using (MemoryStream content = new MemoryStream())
            {
                // Entries[0] throws ArgumentOutOfRangeException for an archive without entries.
                archive.Entries[0].Open().CopyTo(content);
                return content.ToArray();
            }
        }

        /// <summary>
        /// Detects type of document content
        /// </summary>
        /// <param name="doccontent"></param>
        /// <param name="ErrorText"></param>
        /// <returns></returns>
        private static DmFileType CheckFileType(byte[] doccontent, out string ErrorText)
        {
            // ErrorText is filled only when one of the detection steps throws; every other
            // outcome, including a null array, leaves it empty.
            ErrorText = string.Empty;

            DmFileType Result = DmFileType.Unknown;
            // A null array is reported as Error at once, without raising or catching an exception.
            if (doccontent == null)
            {
                return DmFileType.Error;
            }

            // The tests run in a fixed order and each runs only while Result is still Unknown, so
            // the first match wins. The signature prefix comes before the 'PK' check, the 'PK'
            // check before the XML test, and the GCheckFile test runs only for content none of the
            // earlier tests recognised. Reordering them changes how content that matches several
            // tests is classified.
            try
            {
                // test if is
                if (Result == DmFileType.Unknown && IsSignedFile(doccontent)) { Result = DmFileType.SignedFile; }

                // Example: content beginning with the two letters 'PK' fails the 20-byte prefix
                // test, matches here and becomes ZippedDoc; only the public overload goes on to
                // unpack it.
                if (Result == DmFileType.Unknown && IsZippedFile(doccontent)) { Result = DmFileType.ZippedDoc; }

                // Content that starts with an XML declaration is split by its root element: a root
                // named dsig:Signature in any case gives S602XmlForm, anything else gives XmlFile,
                // including text that begins like XML but does not parse.
                if (Result == DmFileType.Unknown && IsXmlFile(doccontent))
                {
                    if (IsS602File(doccontent))
                        Result = DmFileType.S602XmlForm;
                    else
                        Result = DmFileType.XmlFile;
                }

                // If GCheckFile does not report CMSTypedData either, Result stays Unknown and the
                // caller gets that value.
                if (Result == DmFileType.Unknown && SignedFileDecodeTest(doccontent)) { Result = DmFileType.SignedFile; }

            }
            catch (Exception ex)
            {
                // Any exception from a test, such as the index error on content shorter than two
                // bytes, turns the whole result into Error. Message and stack trace are joined
                // with a CRLF so the caller can log both in one string.
                Result = DmFileType.Error;
                ErrorText = ex.Message + "\r\n" + ex.StackTrace;
            }

            return Result;
        }

        /// <summary>
        /// Return file content as buffer
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        private static byte[] FileToBuffer(string filename)
        {
            // Returns null both for a missing file and for an empty one, so callers test a single
            // condition. The filename overloads of ParseMessage report either case as
            // DmFileType.NotFound.
            byte[] Result = null;

            if (File.Exists(filename))
            {
                // The file is opened for reading only, and the using block disposes the stream
                // before the buffer is returned.
                using (FileStream src = File.Open(filename, FileMode.Open, FileAccess.Read))
                {
                    // load body
                    if (src.Length > 0)
                    {
                        // The buffer is sized from the stream's Length and filled by one Read call
                        // over that whole length.
                        Result = new byte[src.Length];
                        src.Read(Result, 0, (int)src.Length);
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Pasre simple XmlDocument and convert result to tReturnedMessage
        /// </summary>
        /// <param name="MessageXml"></param>
        /// <param name="message">Output</param>
        /// <param name="headersonly"></param>
        /// <param name="Result"></param>
        /// <returns></returns>
        private static bool ParseSimpleXml(XmlDocument MessageXml, out tReturnedMessage message, bool headersonly, IGLogEngine moLogEngine, out string strErrorText)
        {
            // Picks a parser from the message version and returns true only when that parser
            // produced a non-null tReturnedMessage. GetMsgVersion returns 1 for every document, so
            // the GMsgParserV1 branch is the one taken. Exceptions are caught and reported through
            // strErrorText and a false return, never thrown to the caller.
            GTrace.OutLn(moLogEngine, "[GDataMessageSupport.ParseSimpleXml]");

            // Both out values are set before the try, so they have a defined value on every return
            // path, the catch included.
            message = null;
            strErrorText = "";
            try
            {
                GTrace.OutLn(moLogEngine, "   Calling - GetMsgVersion");
                int iVer = GetMsgVersion(MessageXml);
                GTrace.OutLn(moLogEngine, "        - version is : " + iVer);
                if (iVer == 1)
                {
                    GTrace.OutLn(moLogEngine, "   Calling - constructor of GMsgParserV1");
                    // The parser gets the class-wide ParsersCheckNodeNotFound flag and the log
                    // engine. ParseSignedXml passes the same flag to GSgnMsgParserV1, so changing
                    // the constant affects both parsers at once.
                    GMsgParserV1 myparser = new GMsgParserV1(ParsersCheckNodeNotFound, moLogEngine);
                    GTrace.OutLn(moLogEngine, "   Calling - ParseXmlDocument");
                    // The parser result is cast to tReturnedMessage; an object of another type
                    // makes the cast throw, which the catch below turns into a false return with
                    // the exception message.
                    message = (tReturnedMessage)myparser.ParseXmlDocument(MessageXml, headersonly);
                }
                else if (iVer == 2)
                {
                    GTrace.OutLn(moLogEngine, "   Unsupported version [2]");
                }
                else
                {
                    GTrace.OutLn(moLogEngine, "   Unsupported version !! ");
                }

            }
            catch (Exception ex)
            {
                // The exception text goes to the trace and to strErrorText, and message is forced
                // back to null so the return below reports failure.
                GTrace.OutLn(moLogEngine, "   EXCEPTION IN METHOD  [ParseSimpleXml] - " + ex.Message);
                strErrorText = ex.Message;
                message = null;
            }

            // Success is measured only by a non-null message, so a parser that returns null
            // without throwing also yields false, with strErrorText left empty.
            return message != null;
        }

        /// <summary>
        /// Parse signed xml document
        /// </summary>
        /// <param name="MessageXml"></param>
        /// <param name="headersonly"></param>
        /// <param name="moLogEngine"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        private static bool ParseSignedXml(XmlDocument MessageXml, bool headersonly, IGLogEngine moLogEngine, out tReturnedMessage message, out string strErrorText)
        {
            // Same flow as ParseSimpleXml but with GetSignedMsgVersion and GSgnMsgParserV1, and
            // with the out parameters in a different order. ParseMessage calls it for the document
            // recovered from a verified envelope and also as the fallback when the simple parser
            // gives nothing for plain XML.
            GTrace.OutLn(moLogEngine, "[GDataMessageSupport.ParseSignedXml]");

            message = null;
            // As in ParseSimpleXml, the outputs get defined values before the try so every return
            // path, the catch included, leaves them set.
            strErrorText = "";

            try
            {
                GTrace.OutLn(moLogEngine, "   Calling - GetSignedMsgVersion");
                int iVer = GetSignedMsgVersion(MessageXml);
                GTrace.OutLn(moLogEngine, "        - version is : " + iVer);
                if (iVer == 1)
                {
                    GTrace.OutLn(moLogEngine, "   Calling - constructor of GSgnMsgParserV1");
                    // Same ParsersCheckNodeNotFound flag and log engine as the simple parser, so
                    // the two parsers always run with the same node-checking mode.
                    GSgnMsgParserV1 myparser = new GSgnMsgParserV1(ParsersCheckNodeNotFound, moLogEngine);

                    GTrace.OutLn(moLogEngine, "   Calling - ParseXmlDocument");
                    // Same cast and null-means-failure rule as in ParseSimpleXml.
                    message = (tReturnedMessage)myparser.ParseXmlDocument(MessageXml, headersonly);
                }
                else if (iVer == 2)
                {
                    GTrace.OutLn(moLogEngine, "   Unsupported version [2]");
                }
                else
                {
                    GTrace.OutLn(moLogEngine, "   Unsupported version !! ");
                }

            }
            catch (Exception ex)
            {
                GTrace.OutLn(moLogEngine, "   EXCEPTION IN METHOD  [ParseSignedXml] - " + ex.Message);
                // The exception message is kept for the caller while message is reset to null, so
                // the return below is false.
                strErrorText = ex.Message;
                message = null;
            }

            return message != null;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private static string GetString(XmlReader reader, IGLogEngine moLogEngine)
        {
            // Advances the reader one node, from the element start onto its first child, and
            // returns that node's Value. For an element holding only text this is the text itself;
            // if the first child is another element, Value is empty. ParseDZXml skips self-closing
            // elements before calling, so this Read never steps from an empty element onto its
            // next sibling. The text node consumed here is not seen again by the outer loop.
            reader.Read();
            GTrace.OutLn(moLogEngine, "Hodnota: " + reader.Value);
            return reader.Value;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private static System.Nullable<Int32> StrToInt(string s)
        {
            try
            {
                // Convert.ToInt32 throws for text that is not a plain integer or that lies outside
                // the Int32 range; both cases map to null. Example: '42' gives 42, while '4.2' and
                // '3000000000' give null.
                return System.Convert.ToInt32(s);
            }
            catch
            {
                // Every conversion failure is swallowed, so a null result cannot tell the caller
                // which kind of bad text it was.
                return null;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private static DateTime? StrToDat(string s)
        {
            try
            {
                // DateTime.Parse follows the current culture's date formats, so numeric day and
                // month orders are read according to the machine's regional settings; any text it
                // rejects gives null.
                return DateTime.Parse(s);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private static Int32? GetInt(XmlReader reader, IGLogEngine moLogEngine)
        {
            // Reads the next node's value the same way as GetString. An empty value gives null at
            // once and non-numeric text gives null through StrToInt, so callers cannot tell the
            // two cases apart.
            reader.Read();
            GTrace.OutLn(moLogEngine, "Hodnota: " + reader.Value);
            string s = reader.Value;
            // The dmSenderType case in ParseDZXml calls .Value on this result, so both null cases
            // throw there and end the parse.
            if (s == "")
                return null;
            else
                return StrToInt(s);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private static bool GetBool(XmlReader reader, IGLogEngine moLogEngine)
        {
            // Only the text 'true', ignoring case and surrounding whitespace, yields true. '1',
            // 'yes' or an empty value all yield false, and unexpected text never raises an
            // exception.
            reader.Read();
            GTrace.OutLn(moLogEngine, "Hodnota: " + reader.Value);
            return reader.Value.Trim().ToUpper() == "TRUE";
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private static DateTime? GetDateTime(XmlReader reader, IGLogEngine moLogEngine)
        {
            // Same pattern as GetInt: empty text gives null without parsing; otherwise StrToDat
            // parses and turns any failure into null.
            reader.Read();
            GTrace.OutLn(moLogEngine, "Hodnota: " + reader.Value);
            string s = reader.Value;
            if (s == "")
                return null;
            else
                return StrToDat(s);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private static FileStream CreateTemporaryFileStream()
        {
            // Asks GTempFiles for a registered .tmp file name in its temp directory and opens it
            // read-write, creating the file if it does not exist yet.
            string sTmpFileName = Telvovio.General.GTempFiles.CreateRegisteredTempFile(Telvovio.General.GTempFiles.GetTempDirectory(), ".tmp");
            FileStream target = new FileStream(sTmpFileName, FileMode.OpenOrCreate, FileAccess.ReadWrite);
            // The name is also recorded in m_TempFiles under a lock, so concurrent additions and
            // the snapshot-and-clear in FreeTempFile do not interleave.
            lock (m_TempFiles) { m_TempFiles.Add(sTmpFileName); }

            // The caller owns the returned stream and is responsible for disposing it; the file
            // name stays in m_TempFiles until FreeTempFile runs.
            return target;
        }

        /// <summary>
        /// metoda odstrani tmp soubory vytvorene knihovnou (couva tak krok u metody CreateTemporaryFileStream)
        /// </summary>
        public static void FreeTempFile()
        {
            // The emptiness test is made without the lock; the real work copies and clears the
            // list inside the lock, then deletes outside it, so deleting files never holds the
            // lock CreateTemporaryFileStream needs.
            if (m_TempFiles != null && m_TempFiles.Count > 0)
            {
                string[] aTempFiles; // odstranene soubory se ze seznamu vyradi
                // Copying and clearing happen together under one lock, so a name added by another
                // thread either lands in this snapshot or stays for the next call, and is never
                // lost in between.
                lock (m_TempFiles) { aTempFiles = m_TempFiles.ToArray(); m_TempFiles.Clear(); }
                // Each name is deleted through GTempFiles. An exception for one file is swallowed
                // without stopping the rest, and because the list was already cleared, a file that
                // could not be deleted is not tried again by a later call.
                foreach (string sTmp in aTempFiles)
                {
                    try
                    {
                        if (!String.IsNullOrEmpty(sTmp))
                        {
                            Telvovio.General.GTempFiles.DeleteRegisteredTempFile(sTmp);
                        }
                    }
                    catch
                    {

                    }
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private static FileStream GetBinData(XmlReader reader, IGLogEngine moLogEngine)
        {
            // Decodes the base64 content of the element the reader is on into a new registered
            // temp file, in chunks of 4096 bytes, so an attachment never has to sit in memory as a
            // whole.
            FileStream Result = CreateTemporaryFileStream();

            Int32 Count;
            byte[] buffer = new byte[4096];
            // ReadElementContentAsBase64 returns 0 once the element's content is used up and
            // leaves the reader on the node after the element's end tag; ParseDZXml relies on that
            // position when it reads on to the next file.
            while ((Count = reader.ReadElementContentAsBase64(buffer, 0, buffer.Length)) > 0)
            {
                // Only the Count bytes actually decoded in this round are written; the tail of the
                // buffer may still hold data from an earlier round.
                Result.Write(buffer, 0, Count);
            }

            GTrace.OutLn(moLogEngine, "TMP Soubor byl úspěšně uložen.");
            // The stream is returned open, with its position at the end of the written data, so
            // whoever reads the body has to seek back to the start first.
            return Result;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private static tFilesArrayDmFileDmFileMetaType GetFileType(string s)
        {
            // Compares the trimmed, upper-cased value with the four known names, so ' Enclosure '
            // gives enclosure.
            string Value = s.Trim().ToUpper();

            if (Value == "MAIN")
                return tFilesArrayDmFileDmFileMetaType.main;
            if (Value == "ENCLOSURE")
                return tFilesArrayDmFileDmFileMetaType.enclosure;
            if (Value == "SIGNATURE")
                return tFilesArrayDmFileDmFileMetaType.signature;
            if (Value == "META")
                return tFilesArrayDmFileDmFileMetaType.meta;

            // Any other text, such as 'attachment', falls through to main, so an unknown file type
            // is never rejected and never throws.
            return tFilesArrayDmFileDmFileMetaType.main;
        }

        /// <summary>
        /// parser pro zkoušky
        /// </summary>
        /// <param name="MessageXml"></param>
        /// <param name="message">Output</param>
        /// <param name="headersonly"></param>
        /// <param name="Result"></param>
        /// <returns></returns>
        private static bool ParseDZXml(System.IO.Stream MessageXml, out tReturnedMessage message, bool headersonly, IGLogEngine moLogEngine, out string strErrorText)
        {
            // Walks the stream with a forward-only XmlReader and fills a tReturnedMessage field by
            // field from elements whose local names it recognises, without building a DOM, so file
            // bodies go straight into temporary files. The returned message is null, and the
            // result false, only when an exception was caught; then strErrorText holds its
            // message.
            GTrace.OutLn(moLogEngine, "[GDataMessageSupport.ParseDZXml]");

            // message, dmDm and dmHash exist before parsing so the element cases below can assign
            // into them without null checks; only the catch replaces message with null.
            message = new tReturnedMessage();
            message.dmDm = new tReturnedMessageDmDm();
            message.dmHash = new tHash();

            strErrorText = "";
            try
            {
                // Ns lists the accepted element prefixes. Only its keys are looked up, so a node
                // is accepted by its prefix alone, whatever namespace URI that prefix is bound to
                // in the document.
                Dictionary<string, string> Ns = new Dictionary<string, string>();
                List<tFilesArrayDmFile> Files = new List<tFilesArrayDmFile>();
                tFilesArrayDmFile FileTmp;
                // att and attNum are taken from the dmReturnedMessage attributes and decide how
                // dmFiles is read, so that element has to come before dmFiles in the document for
                // its values to apply.
                bool att = false;
                Int32 attNum = 0;

                Ns.Add("q", "http://isds.czechpoint.cz/v20/message");
                Ns.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");
                Ns.Add("p", "http://isds.czechpoint.cz/v20");
                // The stream is rewound because callers pass streams that were already used:
                // ParseMessageVODZ has read the first 20 bytes for type detection, and
                // DecodeSignedVODZ has written the decoded document into the temporary stream.
                MessageXml.Position = 0;
                MessageXml.Seek(0, System.IO.SeekOrigin.Begin);
                System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
                // Whitespace, comments and processing instructions are dropped by the reader, so
                // the single Read calls below that step to the next node land on elements and text
                // instead of on formatting whitespace.
                settings.IgnoreWhitespace = true;
                settings.IgnoreComments = true;
                settings.IgnoreProcessingInstructions = true;
                // CloseInput is left at its default of false, so disposing the reader at the end
                // of this block leaves the caller's stream open.
                using (XmlReader reader = XmlReader.Create(MessageXml, settings))
                {
                    while (reader.Read())
                    {
                        string prefix = reader.Prefix;
                        // An unprefixed node gets the placeholder ' ', which is not a key in Ns,
                        // so nodes without a prefix are only traced as an unknown namespace and
                        // never handled by the switch.
                        if (prefix.Trim() == "")
                            prefix = " ";
                        if (Ns.ContainsKey(prefix))
                        {
                            XmlNodeType nType = reader.NodeType;
                            switch (nType)
                            {
                                case XmlNodeType.Element:
                                    {
                                        // Empty elements have no content, and the Get helpers
                                        // would otherwise step onto the next sibling and take its
                                        // value instead.
                                        if (reader.IsEmptyElement)
                                        {
                                            GTrace.OutLn(moLogEngine, "Prázdný element XML - " + reader.LocalName);
                                            continue;
                                        }
                                        GTrace.OutLn(moLogEngine, "Element XML - " + reader.LocalName);
                                        // Dispatch is by local name only. Every handled case ends
                                        // with continue so the outer Read moves on, and names not
                                        // listed reach the continue after the switch.
                                        switch (reader.LocalName)
                                        {
                                            // Container elements need no handling: the next outer
                                            // Read descends into their children.
                                            case "MessageDownloadResponse":
                                                continue;
                                            case "dmDm":
                                                continue;
                                            case "dmXMLContent":
                                            case "dmQTimestamp":
                                            case "dmHash":
                                                // These elements step one node into their content,
                                                // so the outer Read then moves past that first
                                                // child. Their content is not stored, and
                                                // message.dmHash keeps the empty object created at
                                                // the start.
                                                reader.Read();
                                                continue;
                                            case "dmReturnedMessage":
                                                // Header-only mode skips this element, and dmFiles
                                                // below checks the same flag, so neither the
                                                // attachment count nor any file body is read.
                                                if (headersonly) continue;
                                                // MoveToNextAttribute leaves the reader on an
                                                // attribute; the outer Read then continues with the
                                                // element's first child as usual.
                                                while (reader.MoveToNextAttribute())
                                                {
                                                    if (reader.NodeType == XmlNodeType.Attribute)
                                                    {
                                                        switch (reader.LocalName)
                                                        {
                                                            case "attsNum":
                                                                GTrace.OutLn(moLogEngine, "Hodnota počet příloh - attsNum:" + reader.Value);
                                                                // An empty attsNum means zero attachments;
                                                                // non-numeric text makes Convert.ToInt32 throw, and
                                                                // the outer catch then fails the whole parse.
                                                                if (reader.Value != "")
                                                                    attNum = System.Convert.ToInt32(reader.Value);
                                                                else
                                                                    attNum = 0;
                                                                break;
                                                            case "dmVODZ":
                                                                GTrace.OutLn(moLogEngine, "Hodnota počet příloh - dmVODZ:" + reader.Value);
                                                                // Convert.ToBoolean accepts only 'true' or 'false'
                                                                // in any letter case; a value such as '1' throws and
                                                                // fails the whole parse through the outer catch.
                                                                if (reader.Value != "")
                                                                    att = System.Convert.ToBoolean(reader.Value);
                                                                else
                                                                    att = false;
                                                                break;
                                                        }
                                                    }
                                                }
                                                continue;
                                            case "dmFiles":
                                                // Two layouts are read. When dmVODZ was true, the
                                                // attsNum count bounds the loop; otherwise every
                                                // consecutive dmFile element is read until some
                                                // other node appears.
                                                if (headersonly) continue;
                                                if (att)
                                                {
                                                    // With attNum 0 nothing is read here, and the dmFile
                                                    // children are met later by the outer loop, where
                                                    // 'dmFile' has no case and is ignored.
                                                    if (attNum > 0)
                                                    {
                                                        List<tFilesArrayDmFile> AttFiles = new List<tFilesArrayDmFile>();
                                                        // Runs at most attNum times and also stops once the
                                                        // reader reaches end of input.
                                                        for (int i = 0; i < attNum && !reader.EOF; i++)
                                                        {
                                                            tFilesArrayDmFile AttFile = null;
                                                            // Moves from the dmFiles start tag, or from the
                                                            // previous file's end tag where GetBinData left the
                                                            // reader, onto the next node, expected to be a
                                                            // dmFile start tag.
                                                            reader.Read();
                                                            if (reader.LocalName == "dmFile")
                                                            {
                                                                AttFile = new tFilesArrayDmFile();
                                                                // Every string field starts empty, so an attribute
                                                                // missing from the document leaves an empty string
                                                                // instead of null.
                                                                AttFile.dmFileDescr = string.Empty;
                                                                AttFile.dmFileGuid = string.Empty;
                                                                AttFile.dmUpFileGuid = string.Empty;
                                                                AttFile.dmFormat = string.Empty;
                                                                AttFile.dmMimeType = string.Empty;
                                                                while (reader.MoveToNextAttribute())
                                                                { // Read the attributes.
                                                                    if (reader.NodeType == XmlNodeType.Attribute)
                                                                    {
                                                                        switch (reader.LocalName)
                                                                        {
                                                                            case "dmFileDescr":
                                                                                GTrace.OutLn(moLogEngine, "Hodnota - dmFileDescr:" + reader.Value);
                                                                                if (reader.Value == "")
                                                                                    AttFile.dmFileDescr = string.Empty;
                                                                                else
                                                                                    AttFile.dmFileDescr = reader.Value;
                                                                                break;
                                                                            case "dmFileGuid":
                                                                                GTrace.OutLn(moLogEngine, "Hodnota - dmFileGuid:" + reader.Value);
                                                                                if (reader.Value == "")
                                                                                    AttFile.dmFileGuid = string.Empty;
                                                                                else
                                                                                    AttFile.dmFileGuid = reader.Value;
                                                                                break;
                                                                            case "dmUpFileGuid":
                                                                                GTrace.OutLn(moLogEngine, "Hodnota - dmUpFileGuid:" + reader.Value);
                                                                                if (reader.Value == "")
                                                                                    AttFile.dmUpFileGuid = string.Empty;
                                                                                else
                                                                                    AttFile.dmUpFileGuid = reader.Value;
                                                                                break;
                                                                            case "dmFileMetaType":
                                                                                GTrace.OutLn(moLogEngine, "Hodnota - dmFileMetaType:" + reader.Value);
                                                                                // An empty dmFileMetaType becomes meta, while
                                                                                // unknown non-empty text becomes main through
                                                                                // GetFileType.
                                                                                if (reader.Value == "")
                                                                                    AttFile.dmFileMetaType = tFilesArrayDmFileDmFileMetaType.meta;
                                                                                else
                                                                                    AttFile.dmFileMetaType = GetFileType(reader.Value);
                                                                                GTrace.OutLn(moLogEngine, "Hodnota string - dmFileMetaType:" + AttFile.dmFileMetaType.ToString());
                                                                                break;
                                                                            case "dmFormat":
                                                                                GTrace.OutLn(moLogEngine, "Hodnota - dmFormat:" + reader.Value);
                                                                                if (reader.Value == "")
                                                                                    AttFile.dmFormat = string.Empty;
                                                                                else
                                                                                    AttFile.dmFormat = reader.Value;
                                                                                break;
                                                                            case "dmMimeType":
                                                                                GTrace.OutLn(moLogEngine, "Hodnota - dmMimeType:" + reader.Value);
                                                                                if (reader.Value == "")
                                                                                    AttFile.dmMimeType = string.Empty;
                                                                                else
                                                                                    AttFile.dmMimeType = reader.Value;
                                                                                break;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            // After the attributes, this Read moves to the first
                                                            // child of dmFile; only when that child is
                                                            // dmEncodedContent is the body written to a temp
                                                            // file stream and stored in Item.
                                                            reader.Read();
                                                            if (reader.LocalName == "dmEncodedContent")
                                                            {
                                                                // body - base64
                                                                AttFile.Item = GetBinData(reader, moLogEngine);
                                                            }
                                                            // Each iteration adds one entry, so AttFiles ends
                                                            // with as many entries as iterations that ran.
                                                            AttFiles.Add(AttFile);
                                                        }

                                                        // If no files array exists yet, the parsed entries
                                                        // become it; otherwise they overwrite the existing
                                                        // array from index 0.
                                                        if (message.dmDm.dmFiles == null)
                                                            message.dmDm.dmFiles = AttFiles.ToArray();
                                                        else
                                                        {
                                                            for (int i = 0; i < AttFiles.Count; i++)
                                                            {
                                                                message.dmDm.dmFiles[i] = AttFiles[i];
                                                            }
                                                        }
                                                    }
                                                    // This continue is reached whenever att is true, so
                                                    // the general dmFile loop below runs only when
                                                    // dmVODZ was false or absent.
                                                    continue;
                                                }

                                                // extended files
                                                reader.Read();
                                                // Reads sibling dmFile elements one after another;
                                                // the loop ends at the first node with another local
                                                // name, normally the dmFiles end tag.
                                                while (reader.LocalName == "dmFile")
                                                {
                                                    // Each file starts with empty string fields, the
                                                    // same defaults as in the counted branch above.
                                                    FileTmp = new tFilesArrayDmFile();
                                                    FileTmp.dmFileDescr = string.Empty;
                                                    FileTmp.dmFileGuid = string.Empty;
                                                    FileTmp.dmUpFileGuid = string.Empty;
                                                    FileTmp.dmFormat = string.Empty;
                                                    FileTmp.dmMimeType = string.Empty;
                                                    while (reader.MoveToNextAttribute())
                                                    { // Read the attributes.
                                                        if (reader.NodeType == XmlNodeType.Attribute)
                                                        {
                                                            switch (reader.LocalName)
                                                            {
                                                                case "dmFileDescr":
                                                                    GTrace.OutLn(moLogEngine, "Hodnota - dmFileDescr:" + reader.Value);
                                                                    if (reader.Value == "")
                                                                        FileTmp.dmFileDescr = string.Empty;
                                                                    else
                                                                        FileTmp.dmFileDescr = reader.Value;
                                                                    break;
                                                                case "dmFileGuid":
                                                                    GTrace.OutLn(moLogEngine, "Hodnota - dmFileGuid:" + reader.Value);
                                                                    if (reader.Value == "")
                                                                        FileTmp.dmFileGuid = string.Empty;
                                                                    else
                                                                        FileTmp.dmFileGuid = reader.Value;
                                                                    break;
                                                                case "dmUpFileGuid":
                                                                    GTrace.OutLn(moLogEngine, "Hodnota - dmUpFileGuid:" + reader.Value);
                                                                    if (reader.Value == "")
                                                                        FileTmp.dmUpFileGuid = string.Empty;
                                                                    else
                                                                        FileTmp.dmUpFileGuid = reader.Value;
                                                                    break;
                                                                case "dmFileMetaType":
                                                                    GTrace.OutLn(moLogEngine, "Hodnota - dmFileMetaType:" + reader.Value);
                                                                    if (reader.Value == "")
                                                                        FileTmp.dmFileMetaType = tFilesArrayDmFileDmFileMetaType.meta;
                                                                    else
                                                                        FileTmp.dmFileMetaType = GetFileType(reader.Value);
                                                                    GTrace.OutLn(moLogEngine, "Hodnota string - dmFileMetaType:" + FileTmp.dmFileMetaType.ToString());
                                                                    break;
                                                                case "dmFormat":
                                                                    GTrace.OutLn(moLogEngine, "Hodnota - dmFormat:" + reader.Value);
                                                                    if (reader.Value == "")
                                                                        FileTmp.dmFormat = string.Empty;
                                                                    else
                                                                        FileTmp.dmFormat = reader.Value;
                                                                    break;
                                                                case "dmMimeType":
                                                                    GTrace.OutLn(moLogEngine, "Hodnota - dmMimeType:" + reader.Value);
                                                                    if (reader.Value == "")
                                                                        FileTmp.dmMimeType = string.Empty;
                                                                    else
                                                                        FileTmp.dmMimeType = reader.Value;
                                                                    break;
                                                            }
                                                        }
                                                    }
                                                    // Moves from the last attribute onto the first child
                                                    // of dmFile, which has to be dmEncodedContent for a
                                                    // body to be read.
                                                    reader.Read();

                                                    if (reader.LocalName == "dmEncodedContent")
                                                    {
                                                        // body - base64
                                                        FileTmp.Item = GetBinData(reader, moLogEngine);
                                                    }

                                                    Files.Add(FileTmp);
                                                    // After GetBinData the reader sits on the dmFile end
                                                    // tag, so this Read steps onto the next dmFile start
                                                    // tag or onto the closing tag that ends the loop.
                                                    reader.Read();
                                                }

                                                // A new array of exactly Files.Count entries is
                                                // created only when none exists; otherwise the
                                                // existing array is filled from index 0.
                                                if (Files.Count > 0)
                                                {
                                                    if (message.dmDm.dmFiles == null)
                                                        message.dmDm.dmFiles = new tFilesArrayDmFile[Files.Count];
                                                    for (int i = 0; i < Files.Count; i++)
                                                    {
                                                        // Entries are copied by index, so the array order
                                                        // matches the order of the dmFile elements in the
                                                        // document.
                                                        message.dmDm.dmFiles[i] = Files[i];
                                                    }
                                                }
                                                continue;
                                            case "dmID":
                                                // Plain text header fields take the text of their
                                                // element through GetString and are stored as
                                                // strings without any check.
                                                message.dmDm.dmID = GetString(reader, moLogEngine);
                                                continue;
                                            case "dbIDSender":
                                                message.dmDm.dbIDSender = GetString(reader, moLogEngine);
                                                continue;
                                            case "dmSender":
                                                message.dmDm.dmSender = GetString(reader, moLogEngine);
                                                continue;
                                            case "dmSenderAddress":
                                                message.dmDm.dmSenderAddress = GetString(reader, moLogEngine);
                                                continue;
                                            case "dmSenderType":
                                                try
                                                {
                                                    // dmSenderType is the one numeric field read
                                                    // strictly: .Value on a null from GetInt, caused by
                                                    // empty or non-numeric text, throws, the error is
                                                    // traced and rethrown, and the outer catch fails the
                                                    // whole parse.
                                                    message.dmDm.dmSenderType = GetInt(reader, moLogEngine).Value;
                                                    continue;
                                                }
                                                catch (Exception exs)
                                                {
                                                    GTrace.OutLn(moLogEngine, "CHYBA struktury XML hodnota elementu dmSenderType [" + exs.Message + "]");
                                                    throw;
                                                }
                                            case "dmRecipient":
                                                message.dmDm.dmRecipient = GetString(reader, moLogEngine);
                                                continue;
                                            case "dmRecipientAddress":
                                                message.dmDm.dmRecipientAddress = GetString(reader, moLogEngine);
                                                continue;
                                            case "dmAmbiguousRecipient":
                                                // Flags use GetBool, so anything except 'true' is
                                                // stored as false.
                                                message.dmDm.dmAmbiguousRecipient = GetBool(reader, moLogEngine);
                                                continue;
                                            case "dmSenderOrgUnit":
                                                message.dmDm.dmSenderOrgUnit = GetString(reader, moLogEngine);
                                                continue;
                                            case "dmSenderOrgUnitNum":
                                                message.dmDm.dmSenderOrgUnitNum = GetString(reader, moLogEngine);
                                                continue;
                                            case "dbIDRecipient":
                                                message.dmDm.dbIDRecipient = GetString(reader, moLogEngine);
                                                continue;
                                            case "dmRecipientOrgUnit":
                                                message.dmDm.dmRecipientOrgUnit = GetString(reader, moLogEngine);
                                                continue;
                                            case "dmRecipientOrgUnitNum":
                                                message.dmDm.dmRecipientOrgUnitNum = GetString(reader, moLogEngine);
                                                continue;
                                            case "dmToHands":
                                                message.dmDm.dmToHands = GetString(reader, moLogEngine);
                                                continue;
                                            case "dmAnnotation":
                                                message.dmDm.dmAnnotation = GetString(reader, moLogEngine);
                                                continue;
                                            case "dmRecipientRefNumber":
                                                message.dmDm.dmRecipientRefNumber = GetString(reader, moLogEngine);
                                                continue;
                                            case "dmSenderRefNumber":
                                                message.dmDm.dmSenderRefNumber = GetString(reader, moLogEngine);
                                                continue;
                                            case "dmRecipientIdent":
                                                message.dmDm.dmRecipientIdent = GetString(reader, moLogEngine);
                                                continue;
                                            case "dmSenderIdent":
                                                message.dmDm.dmSenderIdent = GetString(reader, moLogEngine);
                                                continue;
                                            case "dmLegalTitleLaw":
                                                message.dmDm.dmLegalTitleLaw = GetString(reader, moLogEngine);
                                                continue;
                                            case "dmLegalTitleYear":
                                                message.dmDm.dmLegalTitleYear = GetString(reader, moLogEngine);
                                                continue;
                                            case "dmLegalTitleSect":
                                                message.dmDm.dmLegalTitleSect = GetString(reader, moLogEngine);
                                                continue;
                                            case "dmLegalTitlePar":
                                                message.dmDm.dmLegalTitlePar = GetString(reader, moLogEngine);
                                                continue;
                                            case "dmLegalTitlePoint":
                                                message.dmDm.dmLegalTitlePoint = GetString(reader, moLogEngine);
                                                continue;
                                            case "dmPersonalDelivery":
                                                message.dmDm.dmPersonalDelivery = GetBool(reader, moLogEngine);
                                                continue;
                                            case "dmAllowSubstDelivery":
                                                message.dmDm.dmAllowSubstDelivery = GetBool(reader, moLogEngine);
                                                continue;
                                            case "dmDeliveryTime":
                                                // The two times go to message-level fields rather
                                                // than to dmDm; empty or unparsable text leaves them
                                                // null.
                                                message.dmDeliveryTime = GetDateTime(reader, moLogEngine);
                                                continue;
                                            case "dmAcceptanceTime":
                                                message.dmAcceptanceTime = GetDateTime(reader, moLogEngine);
                                                continue;
                                            case "dmMessageStatus":
                                                // Status and attachment size are kept as raw
                                                // strings; MessageStatus can turn the status code
                                                // into a label later.
                                                message.dmMessageStatus = GetString(reader, moLogEngine);
                                                continue;
                                            case "dmAttachmentSize":
                                                message.dmAttachmentSize = GetString(reader, moLogEngine);
                                                continue;
                                        }
                                        // Element names without a case are ignored.
                                        continue;
                                    }
                                case XmlNodeType.XmlDeclaration:
                                    {
                                        // The node types from here on are only written to the
                                        // trace; none of them changes the message.
                                        GTrace.OutLn(moLogEngine, "XmlDeclaration XML - " + reader.LocalName);
                                        continue;
                                    }
                                case XmlNodeType.Attribute:
                                    {
                                        GTrace.OutLn(moLogEngine, "Attribute XML - " + reader.LocalName);
                                        continue;
                                    }
                                case XmlNodeType.Text:
                                    {
                                        GTrace.OutLn(moLogEngine, "Text XML - " + reader.LocalName + " [value:" + reader.Value + "]");
                                        continue;
                                    }
                                case XmlNodeType.EndElement:
                                    {
                                        GTrace.OutLn(moLogEngine, "EndElement XML - " + reader.LocalName);
                                        continue;
                                    }
                                case XmlNodeType.Comment:
                                    {
                                        GTrace.OutLn(moLogEngine, "Comment XML - " + reader.LocalName);
                                        continue;
                                    }
                                case XmlNodeType.Whitespace:
                                    {
                                        GTrace.OutLn(moLogEngine, "Whitespace XML - " + reader.LocalName);
                                        continue;
                                    }
                                case XmlNodeType.SignificantWhitespace:
                                case XmlNodeType.EndEntity:
                                default:
                                    // Any other node type is traced and left alone; break leaves
                                    // the switch and the loop reads the next node.
                                    GTrace.OutLn(moLogEngine, String.Format("Sem by to nemelo jít {0} - {1}", reader.NodeType, reader.Name));
                                    break;

                            }
                        }
                        else
                        {
                            // Nodes with a prefix outside Ns, and every unprefixed node, end up
                            // here and are only traced; they do not make the parse fail.
                            GTrace.OutLn(moLogEngine, "Chyba struktury XML neznámý namespace- " + prefix);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, whether from the reader, an attribute conversion or the
                // dmSenderType check, discards the partly filled message. Temp files already
                // created for bodies stay registered until FreeTempFile.
                GTrace.OutLn(moLogEngine, "   EXCEPTION IN METHOD  [ParseDZXml] - " + ex.Message);
                strErrorText = ex.Message;
                message = null;
            }

            return message != null;
        }

        /// <summary>
        /// Cuts the dmDm section out of a document by plain text search: it takes everything from
        /// the first '&lt;p:dmDm' up to, but not including, the first '&lt;/p:dmDm&gt;', then
        /// appends that closing tag again. Example:
        /// '&lt;r&gt;&lt;p:dmDm&gt;A&lt;/p:dmDm&gt;&lt;/r&gt;' gives i = 3 and j = 12, Substring(3,
        /// 9) = '&lt;p:dmDm&gt;A', returned as '&lt;p:dmDm&gt;A&lt;/p:dmDm&gt;'.
        /// </summary>
        private static string GetdmDmFromData(byte[] data)
        {
            string s = "";
            try
            {
                string strDoc = new System.Text.UTF8Encoding().GetString(data);
                int i = strDoc.IndexOf("<p:dmDm");
                int j = strDoc.IndexOf("</p:dmDm>");
                // A start tag at index 0 is not accepted, nor a missing tag (-1) or an end tag
                // before the start tag; in those cases s stays empty.
                if (i > 0 && j > 0 && j > i)
                    s = strDoc.Substring(i, j - i);

            }
            catch
            {
                // A null array makes GetString throw, and the exception ends here with an empty
                // result. The dmDm overload of ParseMessage reaches this for plain XML input,
                // where no OriginalDocument exists.
                s = "";
            }
            // An empty string means no section was found; only a found section gets the closing
            // tag appended.
            if (s.Length > 0)
                return s + "</p:dmDm>";
            else return "";
        }

        #region DecodeSignedMessage
        /// <summary>
        /// 
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="xmldocument"></param>
        /// <returns></returns>
        public static bool DecodeSignedMessage(byte[] envelope, IGLogEngine moLogEngine, out XmlDocument xmldocument, out GMsgSecurityInfo MsgSecurityInfo, out string errorText)
        {
            // Verifies a signed envelope with GSignature.Verify, copies every verification output
            // into a new GMsgSecurityInfo and, when verification succeeds, loads the recovered
            // document as XML. A false return means the signature did not verify, with errorText
            // carrying the error number; exceptions are rethrown wrapped, after errorText is set.
            errorText = "";
            GTrace.OutLn(moLogEngine, "[GDataMessageSupport.DecodeSignedMessage]");

            xmldocument = null;
            GSignature mySignature = new Telvovio.Security.Service.GSignature();

            // MsgSecurityInfo is created before the try, so it is non-null even when verification
            // fails; the dmDm overload relies on that when it reads OriginalDocument.
            MsgSecurityInfo = new GMsgSecurityInfo();

            bool res;
            try
            {
                GSecServiceCommon.HashAlgEnum HashAlgorithm;
                DateTime SigningTime;

                int iError;
                GTrace.OutLn(moLogEngine, "    -----------------------------------------:-(");
                GTrace.OutLn(moLogEngine, "    - Calling - Signature.Verify");
                // Verify gets the envelope bytes and returns the signed content, certificates,
                // timestamps, hash algorithm, signing time and an error number through its out
                // parameters.
                res = mySignature.Verify(envelope, null, true,
                    out byte[] OriginalDocument,
                    out Telvovio.Security.Service.GCertificate[] Certificates,
                    out Telvovio.Security.Service.GTimeStampInfo[] Timestamps,
                    out HashAlgorithm,
                    out SigningTime,
                    out iError);

                GTrace.OutLn(moLogEngine, "              - Verified : " + res.ToString());
                GTrace.OutLn(moLogEngine, "              - OriginalDocument (length) : " + ((OriginalDocument == null) ? "<null>" : OriginalDocument.Length.ToString()));
                GTrace.OutLn(moLogEngine, "              - Certificates (count) : " + ((Certificates == null) ? "<null>" : Certificates.Length.ToString()));
                GTrace.OutLn(moLogEngine, "              - Timestamps (count) : " + ((Timestamps == null) ? "<null>" : Timestamps.Length.ToString()));
                GTrace.OutLn(moLogEngine, "              - HashAlgorithm : " + HashAlgorithm.ToString());
                GTrace.OutLn(moLogEngine, "              - SigningTime : " + SigningTime.ToString());
                GTrace.OutLn(moLogEngine, "              - ErrorNum : " + iError.ToString());
                GTrace.OutLn(moLogEngine, "    -----------------------------------------");

                // The security info is filled whether or not verification succeeded, so a caller
                // can still inspect certificates and the error number of a failed check.
                MsgSecurityInfo.VerifyStatus = res;
                MsgSecurityInfo.OriginalDocument = OriginalDocument;
                MsgSecurityInfo.Certificates = Certificates;
                MsgSecurityInfo.Timestamps = Timestamps;
                MsgSecurityInfo.HashAlgorithm = HashAlgorithm;
                MsgSecurityInfo.SigningTime = SigningTime;
                MsgSecurityInfo.ErrorNum = iError;

                if (res)
                {
                    GTrace.OutLn(moLogEngine, "    - Document data to XML document-start");

                    // The recovered content is decoded as UTF-8 before it is handed to the XML
                    // parser.
                    string OrigDoc = Encoding.UTF8.GetString(OriginalDocument);
                    GTrace.OutLn(moLogEngine, "    - Document data to XML document-end");
                    xmldocument = new XmlDocument();
                    // An XML declaration naming utf-8 is placed in front of the text, and trailing
                    // NUL characters are trimmed, because NUL is not a legal XML character and
                    // LoadXml would reject it.
                    string tmp = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + OrigDoc.TrimEnd(new char[] { '\0' });

                    xmldocument.LoadXml(tmp);
                }
                else
                {
                    // A failed verification is not an exception: the method returns false with
                    // this message and the numeric error code, and xmldocument stays null.
                    errorText = "Nepodařilo se ověřit elektronický podpis [chyba : " + iError.ToString() + "]";
                    GTrace.OutLn(moLogEngine, "    - Cannot create XML file - signature is not valid");
                }
            }
            catch (Exception ex)
            {
                errorText = "exception : " + ex.Message;
                GTrace.OutLn(moLogEngine, "    - Exception in [DecodeSignedMessage] [" + ex.Message + "]");
                // Exceptions are traced and rethrown wrapped with the method name, keeping the
                // original as InnerException.
                throw new Exception("Exception in [DecodeSignedMessage] [" + ex.Message + "]", ex);
            }

            return res;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="xmldocument"></param>
        /// <returns></returns>
        public static bool DecodeSignedVODZ(System.IO.Stream envelope, IGLogEngine moLogEngine, System.IO.Stream xmldocument, out GMsgSecurityInfo MsgSecurityInfo, out string errorText)
        {
            // Stream variant of DecodeSignedMessage: Verify is given the caller's xmldocument
            // stream as the target for the signed content instead of returning a byte array, so no
            // XmlDocument is built here. ParseMessageVODZ later parses that same stream with
            // ParseDZXml.
            errorText = "";
            GTrace.OutLn(moLogEngine, "[GDataMessageSupport.DecodeSignedVODZ]");

            GSignature mySignature = new Telvovio.Security.Service.GSignature();

            MsgSecurityInfo = new GMsgSecurityInfo();

            bool res;
            try
            {
                GSecServiceCommon.HashAlgEnum HashAlgorithm;
                DateTime SigningTime;

                int iError;
                GTrace.OutLn(moLogEngine, "    -----------------------------------------:-(");
                GTrace.OutLn(moLogEngine, "    - Calling - Signature.Verify");
                // The envelope is rewound because ParseMessageVODZ has already read its first 20
                // bytes for type detection.
                envelope.Position = 0;
                envelope.Seek(0, System.IO.SeekOrigin.Begin);
                GCertificate[] Certificates;
                GTimeStampInfo[] Timestamps;
                res = mySignature.Verify(envelope, null, true, true,
                    xmldocument,
                    out Certificates,
                    out Timestamps,
                    out HashAlgorithm,
                    out SigningTime,
                    out iError);

                GTrace.OutLn(moLogEngine, "              - Verified : " + res.ToString());
                // The length of the target stream after Verify shows how much content went into
                // it.
                GTrace.OutLn(moLogEngine, "              - Originalxmldocument (length) : " + ((xmldocument == null) ? "<null>" : xmldocument.Length.ToString()));
                GTrace.OutLn(moLogEngine, "              - Certificates (count) : " + ((Certificates == null) ? "<null>" : Certificates.Length.ToString()));
                GTrace.OutLn(moLogEngine, "              - Timestamps (count) : " + ((Timestamps == null) ? "<null>" : Timestamps.Length.ToString()));
                GTrace.OutLn(moLogEngine, "              - HashAlgorithm : " + HashAlgorithm.ToString());
                GTrace.OutLn(moLogEngine, "              - SigningTime : " + SigningTime.ToString());
                GTrace.OutLn(moLogEngine, "              - ErrorNum : " + iError.ToString());
                GTrace.OutLn(moLogEngine, "    -----------------------------------------");

                MsgSecurityInfo.VerifyStatus = res;
                // OriginalDocument stays null in this variant, so the dmDm text cannot be cut out
                // of the result the way the byte-array overload does.
                MsgSecurityInfo.OriginalDocument = null;
                MsgSecurityInfo.Certificates = Certificates;
                MsgSecurityInfo.Timestamps = Timestamps;
                MsgSecurityInfo.HashAlgorithm = HashAlgorithm;
                MsgSecurityInfo.SigningTime = SigningTime;
                MsgSecurityInfo.ErrorNum = iError;

                // As in the byte-array variant, a failed check gives false with an error text
                // instead of throwing.
                if (!res)
                {
                    errorText = "Nepodařilo se ověřit elektronický podpis [chyba : " + iError.ToString() + "]";
                    GTrace.OutLn(moLogEngine, "    - Cannot create XML file - signature is not valid");
                }
            }
            catch (Exception ex)
            {
                errorText = "exception : " + ex.Message;
                GTrace.OutLn(moLogEngine, "    - Exception in [DecodeSignedVODZ] [" + ex.Message + "]");
                // Exceptions are traced and rethrown wrapped with the method name, with the
                // original as InnerException.
                throw new Exception("Exception in [DecodeSignedVODZ] [" + ex.Message + "]", ex);
            }

            return res;
        }
        #endregion DecodeSignedMessage

        #region DecodeSignedMessage with dmDm
        /// <summary>
        /// 
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="xmldocument"></param>
        /// <param name="MsgSecurityInfo"></param>
        /// <param name="errorText"></param>
        /// <returns></returns>
        public static bool DecodeSignedMessage(byte[] envelope, IGLogEngine logEngine, out XmlDocument xmlDocument, out GMsgSecurityInfo securityInfo, out string dmDmContent, out string errorText)
        {
            try
            {
                // Runs the DecodeSignedMessage overload without dmDm output, then cuts the dmDm
                // section text out of the document recovered from the envelope.
                bool result = DecodeSignedMessage(envelope, logEngine, out xmlDocument, out securityInfo, out errorText);

                GTrace.OutLn(logEngine, "    - Load dmDm section from document-start");
                // securityInfo is never null once the inner call returns; GetdmDmFromData gives an
                // empty string when OriginalDocument is null or lacks the section.
                dmDmContent = GetdmDmFromData(securityInfo.OriginalDocument);
                GTrace.OutLn(logEngine, "    - Load dmDm section from document-end");

                return result;
            }
            catch (Exception ex)
            {
                errorText = "exception : " + ex.Message;
                GTrace.OutLn(logEngine, "    - Exception in [DecodeSignedMessage] [" + ex.Message + "]");
                // Every exception, including the one already wrapped by the inner call, is
                // replaced by a GException built from two fixed codes, with the original as inner
                // exception.
                throw new GException(29500001, 29550041, ex);
            }
        }
        #endregion DecodeSignedMessage with dmDm

        #region ParseMessageVODZ
        /// <summary>
        /// 
        /// </summary>
        /// <param name="documentContent"></param>
        /// <param name="headersonly"></param>
        /// <param name="moLogEngine"></param>
        /// <param name="dmFileType"></param>
        /// <param name="message"></param>
        /// <param name="MsgSecurityInfo"></param>
        /// <param name="ErrorTxt"></param>
        /// <returns></returns>
        public static bool ParseMessageVODZ(System.IO.Stream documentContent, bool headersonly, IGLogEngine moLogEngine, out DmFileType dmFileType, out tReturnedMessage message, out GMsgSecurityInfo MsgSecurityInfo, out string ErrorTxt)
        {
            // Stream counterpart of ParseMessage. It classifies the stream from its first 20 bytes
            // and parses plain XML directly with ParseDZXml; a signed envelope is first verified
            // into a temporary file, which is then parsed. Every other type, zipped content
            // included, gives false, with dmFileType saying what was found.
            GTrace.OutLn(moLogEngine, "[GDataMessageSupport.ParseMessageVODZ] ");
            GTrace.OutLn(moLogEngine, "   - documentcontent (stream) : " + ((documentContent == null) ? "<NULL>" : documentContent.Length.ToString()));
            GTrace.OutLn(moLogEngine, "   - headersonly : " + headersonly.ToString());

            try
            {
                // A null or empty stream throws ArgumentNullException, which the catch below
                // rewraps, so callers receive a plain Exception whose inner exception is the
                // ArgumentNullException.
                if (documentContent == null || documentContent.Length == 0)
                {
                    throw new ArgumentNullException("(stream documentcontent) is null or empty");
                }

                // The out values get their defaults only after the argument check, on the path
                // that can still return normally.
                dmFileType = DmFileType.Error;
                message = null;
                MsgSecurityInfo = null;
                ErrorTxt = string.Empty;

                // Only the first 20 bytes are read for detection, exactly the length IsSignedFile
                // compares. If the stream holds fewer, the rest of the buffer stays zero. The
                // stream position is left after these bytes, which is why ParseDZXml and
                // DecodeSignedVODZ rewind it.
                byte[] ContentOfFile = new byte[20];
                documentContent.Read(ContentOfFile, 0, 20);
                // Find doc content type
                GTrace.OutLn(moLogEngine, "   CheckFileType");
                dmFileType = CheckFileType(ContentOfFile, out ErrorTxt);
                GTrace.OutLn(moLogEngine, "     - result is : " + dmFileType.ToString());
                GTrace.OutLn(moLogEngine, "     - ErrorTxt : " + ErrorTxt);

                if (dmFileType == DmFileType.XmlFile)
                {
                    GTrace.OutLn(moLogEngine, "   Calling - ParseDZXml");
                    // Plain XML is parsed from the same stream; a false return means ParseDZXml
                    // caught an exception and ErrorTxt holds its message.
                    if (ParseDZXml(documentContent, out message, headersonly, moLogEngine, out ErrorTxt))
                    {
                        // message returned
                        return true;
                    }
                    else
                    {
                        // unsupported version
                        GTrace.OutLn(moLogEngine, "   ParseDZXml return false");
                        return false;
                    }
                }

                // Signed envelopes are verified into a registered temp file. The using block
                // closes that stream after parsing, while the file name stays in m_TempFiles until
                // FreeTempFile. File bodies in the message go to further temp file streams that
                // ParseDZXml leaves open in the Item fields.
                if (dmFileType == DmFileType.SignedFile)
                {
                    // Decode envelope
                    using (FileStream xmldoc = CreateTemporaryFileStream())
                    {
                        GTrace.OutLn(moLogEngine, "   DmFileType is SignedFile - calling ParseMessageVODZ");
                        // Verification writes into xmldoc, and ParseDZXml rewinds xmldoc before
                        // reading it, so no seek is needed between the two calls.
                        if (DecodeSignedVODZ(documentContent, moLogEngine, xmldoc, out MsgSecurityInfo, out ErrorTxt))
                        {
                            GTrace.OutLn(moLogEngine, "     - calling and return ParseDZXml");
                            // message to ReturnedMessage
                            return ParseDZXml(xmldoc, out message, headersonly, moLogEngine, out ErrorTxt);
                        }
                        else
                        {
                            // A failed verification gives false, with ErrorTxt from
                            // DecodeSignedVODZ and the security info still filled in.
                            return false;
                        }
                    }
                }

                // not XML and not signed documents
                GTrace.OutLn(moLogEngine, "   DmFileType is : " + dmFileType.ToString() + " method returns false");
                // ZippedDoc, S602XmlForm, Unknown and Error all end here; dmFileType tells the
                // caller which one it was.
                return false;
            }
            catch (Exception ex)
            {
                GTrace.OutLn(moLogEngine, "   Exception in method [ParseMessageVODZ] : " + ex.Message);
                // Exceptions from any step are rewrapped with this method's name; one thrown
                // inside DecodeSignedVODZ therefore arrives with two levels of inner exceptions.
                throw new Exception("Exception in method [ParseMessageVODZ] : " + ex.Message, ex);
            }
        }
        #endregion ParseMessageVODZ

        #region ParseMessage
        /// <summary>
        /// 
        /// </summary>
        /// <param name="documentContent"></param>
        /// <param name="messageXml"></param>
        /// <param name="headersOnly"></param>
        /// <param name="documentType">1-CZSIGNED1,  2-CZXMLDOCUMENT</param>
        /// <param name="message"></param>
        /// <param name="securityInfo"></param>
        /// <returns></returns>
        public static bool ParseMessage(byte[] documentContent, bool headersonly, IGLogEngine moLogEngine, out DmFileType dmFileType, out tReturnedMessage message, out GMsgSecurityInfo MsgSecurityInfo, out string ErrorTxt, out XmlDocument MessageXml)
        {
            // Byte-array entry point. Plain XML is loaded into MessageXml and tried with the
            // simple parser, then with the signed parser if the first gave nothing. A signed
            // envelope is verified, and the recovered XML replaces MessageXml before the signed
            // parser runs. Zipped content is not unpacked on this path, so ZippedDoc, like
            // S602XmlForm, Unknown and Error, returns false with MessageXml set to null.
            GTrace.OutLn(moLogEngine, "[GDataMessageSupport.ParseMessage] ");
            GTrace.OutLn(moLogEngine, "   - documentcontent : " + ((documentContent == null) ? "<NULL>" : documentContent.Length.ToString()));
            GTrace.OutLn(moLogEngine, "   - headersonly : " + headersonly.ToString());
            try
            {
                // Same argument rule as ParseMessageVODZ: null or empty input throws, and the
                // catch below rewraps it.
                if (documentContent == null || documentContent.Length == 0)
                {
                    throw new ArgumentNullException("(byte[] documentcontent) is null or empty");
                }

                dmFileType = DmFileType.Error;
                message = null;
                MsgSecurityInfo = null;
                ErrorTxt = string.Empty;

                // An empty document is created up front so MessageXml has a value before the
                // type-specific branches load or replace it.
                MessageXml = new XmlDocument();
                // Find doc content type
                GTrace.OutLn(moLogEngine, "   CheckFileType");
                // The full buffer is classified here, so IsS602File sees the whole document and
                // S602XmlForm can be reported; that type still reaches the false return below.
                dmFileType = CheckFileType(documentContent, out ErrorTxt);
                GTrace.OutLn(moLogEngine, "     - result is : " + dmFileType.ToString());
                GTrace.OutLn(moLogEngine, "     - ErrorTxt : " + ErrorTxt);

                if (dmFileType == DmFileType.XmlFile)
                {
                    // XmlDocument loads from memory, doubles memory usage - need to create MemoryStream
                    GTrace.OutLn(moLogEngine, "   DmFileType is XmlFile, load XML from buffer");
                    using (MemoryStream buffer = new MemoryStream(documentContent))
                    {
                        // Load can still throw on malformed XML even though detection saw an XML
                        // declaration; that exception reaches the catch and is rethrown wrapped.
                        MessageXml.Load(buffer);
                    }

                    GTrace.OutLn(moLogEngine, "   Calling - ParseSimpleXml");
                    if (ParseSimpleXml(MessageXml, out message, headersonly, moLogEngine, out ErrorTxt))
                    {
                        // message returned
                        return true;
                    }
                    else
                    {
                        // not signed file v1.0
                        GTrace.OutLn(moLogEngine, "   ParseSimpleXml return false - Calling ParseSignedXml");
                        // This fallback runs when the simple parser returned null or threw; its
                        // ErrorTxt replaces the one from the first attempt.
                        return ParseSignedXml(MessageXml, headersonly, moLogEngine, out message, out ErrorTxt);
                    }
                }

                if (dmFileType == DmFileType.SignedFile)
                {
                    // DecodeSignedMessage replaces the empty document created above with the
                    // verified content, or with null when verification fails, so MessageXml is
                    // null on that false return.
                    GTrace.OutLn(moLogEngine, "   DmFileType is SignedFile - calling DecodeSignedMessage");
                    // Decode envelope
                    if (DecodeSignedMessage(documentContent, moLogEngine, out MessageXml, out MsgSecurityInfo, out ErrorTxt))
                    {
                        GTrace.OutLn(moLogEngine, "     - calling and return ParseSignedXml");
                        // message to ReturnedMessage
                        return ParseSignedXml(MessageXml, headersonly, moLogEngine, out message, out ErrorTxt);
                    }
                    else
                    {
                        return false;
                    }
                }

                // not XML and not signed documents
                GTrace.OutLn(moLogEngine, "   DmFileType is : " + dmFileType.ToString() + " method returns false");
                // For every other type MessageXml is cleared, so the caller gets null rather than
                // the empty document created above.
                MessageXml = null;
                return false;
            }
            catch (Exception ex)
            {
                GTrace.OutLn(moLogEngine, "   Exception in method [ParseMessage] : " + ex.Message);
                // Any exception, from argument check, loading, parsing or verification, is
                // rethrown wrapped with the method name.
                throw new Exception("Exception in method [ParseMessage] : " + ex.Message, ex);
            }
        }
        #endregion ParseMessage

        #region ParseMessage with dmDm
        /// <summary>
        /// 
        /// </summary>
        /// <param name="documentContent"></param>
        /// <param name="messageXml"></param>
        /// <param name="headersOnly"></param>
        /// <param name="documentType">1-CZSIGNED1,  2-CZXMLDOCUMENT</param>
        /// <param name="message"></param>
        /// <param name="securityInfo"></param>
        /// <returns></returns>
        public static bool ParseMessage(byte[] documentContent, bool headersOnly, IGLogEngine logEngine, out DmFileType dmFileType, out tReturnedMessage message, out GMsgSecurityInfo securityInfo, out string errorTxt, out XmlDocument messageXml, out string dmDmContent)
        {
            try
            {
                // Runs the ParseMessage overload without dmDm output, then extracts the dmDm text
                // from the recovered original document.
                bool result = ParseMessage(documentContent, headersOnly, logEngine, out dmFileType, out message, out securityInfo, out errorTxt, out messageXml);

                GTrace.OutLn(logEngine, "    - Load dmDm section from document-start");
                // For plain XML input securityInfo stays null, and the null-conditional passes
                // null on, which GetdmDmFromData turns into an empty string. dmDmContent can
                // therefore be non-empty only for a signed envelope whose document contains the
                // section.
                dmDmContent = GetdmDmFromData(securityInfo?.OriginalDocument);
                GTrace.OutLn(logEngine, "    - Load dmDm section from document-end");

                return result;
            }
            catch (Exception ex)
            {

                GTrace.OutLn(logEngine, "   Exception in method [ParseMessage] : " + ex.Message);
                // All exceptions, including the wrapped one from the inner call, become a
                // GException with two fixed codes and the original as inner exception.
                throw new GException(29500002, 29550042, ex);
            }
        }
        #endregion ParseMessage with dmDm

        #region ParseMessage with send filename
        /// <summary>
        /// 
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="documentContent"></param>
        /// <param name="messageXml"></param>
        /// <param name="headersOnly"></param>
        /// <param name="documentType">1-CZSIGNED1,  2-CZXMLDOCUMENT</param>
        /// <param name="message"></param>
        /// <param name="securityInfo"></param>
        /// <returns></returns>
        public static bool ParseMessage(string filename, bool headersonly, IGLogEngine moLogEngine, out DmFileType dmFileType, out tReturnedMessage message, out GMsgSecurityInfo MsgSecurityInfo, out string ErrorTxt, out XmlDocument MessageXml, out string dmDmContent)
        {

            // Reads the whole file into memory first. A missing or empty file gives false with
            // DmFileType.NotFound and every output set, without calling the parser and without any
            // trace output.
            byte[] documentContent = FileToBuffer(filename);
            if (documentContent != null && documentContent.Length > 0)
            {
                return ParseMessage(documentContent, headersonly, moLogEngine, out dmFileType, out message, out MsgSecurityInfo, out ErrorTxt, out MessageXml, out dmDmContent);
            }
            else
            {
                dmFileType = DmFileType.NotFound;
                message = null;
                MsgSecurityInfo = null;
                // The file name goes into the error text, the only explanation the caller gets,
                // since nothing is thrown.
                ErrorTxt = "Cannot read source file [" + filename + "]";
                MessageXml = null;
                dmDmContent = "";
                return false;
            }
        }
        #endregion ParseMessage with send filename

        #region ParseMessage with  send filename
        /// <summary>
        /// 
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="documentContent"></param>
        /// <param name="messageXml"></param>
        /// <param name="headersonly"></param>
        /// <param name="documentType">1-CZSIGNED1,  2-CZXMLDOCUMENT</param>
        /// <param name="message"></param>
        /// <param name="securityInfo"></param>
        /// <returns></returns>
        public static bool ParseMessage(string filename, bool headersonly, IGLogEngine moLogEngine, out DmFileType dmFileType, out tReturnedMessage message, out GMsgSecurityInfo MsgSecurityInfo, out string ErrorTxt, out XmlDocument MessageXml)
        {
            // Same as the overload above but without dmDm extraction; it delegates to the
            // eight-output byte-array ParseMessage.
            byte[] documentContent = FileToBuffer(filename);
            if (documentContent != null && documentContent.Length > 0)
            {
                return ParseMessage(documentContent, headersonly, moLogEngine, out dmFileType, out message, out MsgSecurityInfo, out ErrorTxt, out MessageXml);
            }
            else
            {
                dmFileType = DmFileType.NotFound;
                message = null;
                MsgSecurityInfo = null;
                ErrorTxt = "Cannot read source file [" + filename + "]";
                MessageXml = null;
                return false;
            }
        }
        #endregion ParseMessage with send filename


        #region HELP METHODS

        #region ReadTimeStamp
        /// <summary>
        /// 
        /// </summary>
        /// <param name="message"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public static bool ReadTimeStamp(tReturnedMessage message, out Telvovio.Security.Service.GTimeStampInfo info)
        {
            int tsLen=0;
            // Convenience overload that throws away the timestamp length.
            return ReadTimeStamp(message, out info, out tsLen);
        }
        #endregion ReadTimeStamp

        #region ReadTimeStamp v2
        /// <summary>
        /// 
        /// </summary>
        /// <param name="message"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public static bool ReadTimeStamp(tReturnedMessage message, out Telvovio.Security.Service.GTimeStampInfo info, out int tsLen)
        {
            // tsLen reports the raw length of message.dmQTimestamp even when decoding fails, so a
            // caller can tell a missing timestamp (0) from an unreadable one (length above 0 with
            // a false result).
            tsLen = 0;
            info = null;
            if (message != null)
            {
                byte[] timestamp = message.dmQTimestamp;
                if (timestamp != null && timestamp.Length > 0)
                {
                    tsLen = timestamp.Length;
                    Telvovio.Security.Service.GTStamp tester = new Telvovio.Security.Service.GTStamp();
                    try
                    {
                        // Decoding errors from GTStamp are swallowed; the result reflects only
                        // whether an info object came back.
                        info = tester.ReadTimeStampInfo(timestamp);
                    }
                    catch
                    {
                        info = null;
                    }
                }
            }
            // A null message, an empty timestamp and a decoding failure all give false.
            return info != null;
        }
        #endregion ReadTimeStamp v2

        #region Timestamp verification
        /// <summary>
        /// 
        /// </summary>
        /// <param name="dmDmContent"></param>
        /// <param name="timestamp"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public static bool VerifyTimestamp(string dmDmContent, byte[] timestamp, out Telvovio.Security.Service.GTimeStampInfo info)
        {
            // Checks the timestamp against the UTF-8 bytes of the given dmDm text with
            // GTStamp.Verify. It returns true only when Verify yields info whose VerifStatus
            // equals SignatureValidWithoutDocument; any other status gives false, while info still
            // carries the result for inspection.
            info = null;
            byte[] doccontent = null;
            Telvovio.Security.Service.GTStamp tester = new Telvovio.Security.Service.GTStamp();
            try
            {
                // A null dmDmContent makes GetBytes throw, and the catch turns that into a false
                // result with null info.
                doccontent = System.Text.Encoding.UTF8.GetBytes(dmDmContent);
                info = tester.Verify(timestamp, doccontent);
            }
            catch
            {
                // Any exception from encoding or from Verify leaves info null, which the check
                // below reports as false.
                info = null;
            }
            if (info == null)
                return false;
            else
            {
                return info.VerifStatus == VerifyTSStatusEnum.SignatureValidWithoutDocument;
            }

        }
        #endregion Timestamp verification

        #region MessageStatus
        /// <summary>
        /// 
        /// </summary>
        /// <param name="strstat"></param>
        /// <returns></returns>
        public static string MessageStatus(string strstat)
        {
            // Maps the numeric status codes 1 to 9 to fixed texts and returns the input unchanged
            // for anything else. Example: '7' gives the text of the iStatus == 7 branch, while
            // 'abc', '0' or '10' return the original string.
            string Result = strstat;
            Int32 iStatus = -1;

            try
            {
                // Convert.ToInt16 is used, so a value such as '70000', outside the Int16 range,
                // throws and is treated like text that is not a number; a null input converts to 0
                // and so returns null.
                iStatus = System.Convert.ToInt16(strstat);
            }
            catch
            {
                iStatus = -1;
            }

            if (iStatus == 1) { Result = "Podána"; }
            else if (iStatus == 2) { Result = "Kontrolní součet, čas. razítko"; }
            else if (iStatus == 3) { Result = "Neprošla antivirovou kontrolou"; }
            else if (iStatus == 4) { Result = "Dodána do ISDS"; }
            else if (iStatus == 5) { Result = "Doručena fikcí"; }
            else if (iStatus == 6) { Result = "Doručena přihlášením"; }
            else if (iStatus == 7) { Result = "Přečtena"; }
            else if (iStatus == 8) { Result = "Označena jako nedoručitelná"; }
            else if (iStatus == 9) { Result = "Smazána"; }
            else { }
            // Result still holds the original input whenever no branch matched.
            return Result;
        }
        #endregion MessageStatus

        #region GetSenderType
        /// <summary>
        /// 
        /// </summary>
        /// <param name="numType"></param>
        /// <returns></returns>
        public static string GetSenderType(int numType)
        {
            // Maps the four sender type codes 10, 20, 30 and 40 to fixed labels; any other value,
            // such as 50 or 0, comes back as its decimal text.
            if (numType == 10)
                return "Orgán veřejné moci";
            else if (numType == 20)
                return "Právnická osoba";
            else if (numType == 30)
                return "Podnikající fyzická osoba";
            else if (numType == 40)
                return "Fyzická osoba";
            else
                return numType.ToString();
        }
        #endregion GetSenderType

        #endregion HELP METHODS

    }
}

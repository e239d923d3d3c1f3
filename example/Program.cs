/*
 * Command-line tool that hands one file path to GDataMessageSupport.ParseMessage and prints the
 * result. File type and signature status print before the parse result is checked. Message fields
 * print only on success.
 */
using System;
using System.IO;
using System.Xml;
using Telvovio.Support.DataMessage;

namespace Telvovio.Support.DataMessage.Example
{
    /// <summary>
    /// Reads one data message (plain XML or signed .zfo) and prints what it holds
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: Telvovio.Support.DataMessage.Example <message file>");
                // Exit code 2 marks a usage error, apart from 1 for a failed parse and 0 for
                // success.
                return 2;
            }

            bool parsed = GDataMessageSupport.ParseMessage(args[0], false, null,
                out GDataMessageSupport.DmFileType fileType, out tReturnedMessage message,
                out GMsgSecurityInfo securityInfo, out string errorText, out XmlDocument messageXml);

            Console.WriteLine("File type: " + fileType);
            // securityInfo is checked on its own, so signature status still prints when parsing
            // failed.
            if (securityInfo != null)
            {
                Console.WriteLine("Signature verified: " + securityInfo.VerifyStatus);
            }
            if (!parsed)
            {
                Console.WriteLine("Error: " + errorText);
                return 1;
            }

            Console.WriteLine("dmID: " + message.dmDm.dmID);
            Console.WriteLine("Sender: " + message.dmDm.dmSender + " (" + GDataMessageSupport.GetSenderType(message.dmDm.dmSenderType) + ")");
            Console.WriteLine("Recipient: " + message.dmDm.dmRecipient);
            Console.WriteLine("Annotation: " + message.dmDm.dmAnnotation);
            Console.WriteLine("Delivery time: " + message.dmDeliveryTime);
            Console.WriteLine("Status: " + GDataMessageSupport.MessageStatus(message.dmMessageStatus));
            // A null dmFiles becomes an empty array, so no attachments means no lines instead of a
            // NullReferenceException.
            foreach (tFilesArrayDmFile file in message.dmDm.dmFiles ?? new tFilesArrayDmFile[0])
            {
                // Size is Item's length as a byte array; an Item of another type makes the cast
                // throw.
                Console.WriteLine("Attachment: " + file.dmFileDescr + ", " + ((byte[])file.Item).Length + " bytes");
            }
            return 0;
        }
    }
}

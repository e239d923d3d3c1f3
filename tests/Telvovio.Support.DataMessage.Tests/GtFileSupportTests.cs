/*
 * Covers the GtFileSupport helpers for message attachments: building tFilesArrayDmFile entries and
 * adding and finding them in a message, saving byte-array and FileStream items to files and
 * reading them back, writing raw and Base64 bytes, and looking up MIME types and extensions in the
 * Windows registry. The registry test creates its own keys under HKEY_CLASSES_ROOT and removes
 * them in finally, so it needs write access there.
 */
using System;
using System.IO;
using System.Text;
using Microsoft.Win32;
using Xunit;

namespace Telvovio.Support.DataMessage.Tests
{
    public class GtFileSupportTests
    {
        private static readonly byte[] Data = Encoding.UTF8.GetBytes("obsah přílohy");

        [Fact]
        public void FilesAreCreatedAddedAndFound()
        {
            // Given a file path, CreateFile loads the file's bytes into Item, as the check on
            // main.Item shows; the main file gets no parent id.
            tFilesArrayDmFile main = GtFileSupport.CreateFile("dopis.txt", null, tFilesArrayDmFileDmFileMetaType.main, "txt", "text/plain", TestData.TempFile(Data));
            // The signature points at main by giving main's dmFileGuid as its parent id.
            tFilesArrayDmFile signature = GtFileSupport.CreateFile("podpis.p7s", main.dmFileGuid, tFilesArrayDmFileDmFileMetaType.signature, null, null, (object)new byte[] { 1 });
            tReturnedMessage message = new tReturnedMessage { dmDm = new tReturnedMessageDmDm() };

            // AddFile accepts a null array and returns a new array with the file appended, so the
            // two calls give main, then signature, in that order.
            message.dmDm.dmFiles = GtFileSupport.AddFile(GtFileSupport.AddFile(null, main), signature);

            Assert.Equal(Data, main.Item);
            Assert.Equal(new[] { main, signature }, message.dmDm.dmFiles);
            Assert.Same(signature, GtFileSupport.GetFileById(message, signature.dmFileGuid));
            Assert.Same(signature, GtFileSupport.GetFileByParentId(message, main.dmFileGuid));
            Assert.Null(GtFileSupport.GetFileById(message, Guid.NewGuid().ToString()));
            // An empty parent id matches nothing, even though main's parent id is null.
            Assert.Null(GtFileSupport.GetFileByParentId(message, ""));
        }

        [Fact]
        public void ByteAndFileStreamItemsAreSavedToFiles()
        {
            string source = TestData.TempFile(Data);
            // GetTempFileName creates an empty file, so each save here overwrites an existing
            // target.
            string target = Path.GetTempFileName();
            tFilesArrayDmFile file = new tFilesArrayDmFile { Item = Data };

            Assert.True(GtFileSupport.SaveBinaryFile(file, target));
            Assert.Equal(Data, GtFileSupport.LodaFileContent(target));

            // The same content, now as a FileStream item, which CanSaveToBinaryFile accepts.
            file.Item = new FileStream(source, FileMode.Open, FileAccess.Read);
            Assert.True(GtFileSupport.CanSaveToBinaryFile(file));
            Assert.True(GtFileSupport.SaveBinaryFile(file, target));
            Assert.Equal(Data, GtFileSupport.FileToArray(target));
            // The second save from the same stream item is expected to write all the bytes again,
            // not only what is left after the first read.
            Assert.True(GtFileSupport.SaveBinaryFile(file, target + ".2"));
            Assert.Equal(Data, GtFileSupport.FileToArray(target + ".2"));

            // An empty byte array counts as not savable, and an entry with no Item makes
            // SaveBinaryFile return false instead of throwing.
            Assert.False(GtFileSupport.CanSaveToBinaryFile(new tFilesArrayDmFile { Item = new byte[0] }));
            Assert.False(GtFileSupport.SaveBinaryFile(new tFilesArrayDmFile(), target));
            // Loading a file that does not exist gives null.
            Assert.Null(GtFileSupport.LodaFileContent(target + ".none"));
        }

        [Fact]
        public void BytesAndBase64AreWrittenToFiles()
        {
            string target = Path.GetTempFileName();

            Assert.True(GtFileSupport.BytesToFile(Data, target));
            Assert.Equal(Data, File.ReadAllBytes(target));
            // SaveB64ToFile decodes the text and overwrites the target, leaving just the two
            // decoded bytes.
            Assert.True(GtFileSupport.SaveB64ToFile(Convert.ToBase64String(new byte[] { 9, 8 }), target));
            Assert.Equal(new byte[] { 9, 8 }, File.ReadAllBytes(target));
        }

        [Fact]
        public void MimeTypeAndExtensionComeFromTheRegistry()
        {
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(".telvtest"))
            {
                // GetMimeType reads the Content Type value of the extension's key, here the key
                // for .telvtest.
                key.SetValue("Content Type", "application/x-telvtest");
            }
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(@"MIME\DataBase\Content Type\application/x-telvtest"))
            {
                // GetExtension reads the Extension value under the MIME database key of the type.
                key.SetValue("Extension", ".tlv");
            }
            // A MIME key with no Extension value, to check the fallback when the key exists but
            // holds nothing.
            Registry.ClassesRoot.CreateSubKey(@"MIME\DataBase\Content Type\application/x-telvempty").Close();
            try
            {
                Assert.Equal("application/x-telvtest", GtFileSupport.GetMimeType(new FileInfo("zprava.telvtest")));
                Assert.Equal(".tlv", GtFileSupport.GetExtension("application/x-telvtest"));
                // The extension from the registry wins over the .txt of dmFileDescr.
                Assert.EndsWith(".tlv", GtFileSupport.GenerateTempfFileName(new tFilesArrayDmFile { dmMimeType = "application/x-telvtest", dmFileDescr = "a.txt" }));

                // Without registry data both lookups give an empty string, not null.
                Assert.Equal("", GtFileSupport.GetMimeType(new FileInfo("zprava.telvnone")));
                Assert.Equal("", GtFileSupport.GetExtension("application/x-telvnone"));
                // With no extension from the registry, whether the key is missing or empty, the
                // name takes the extension of dmFileDescr.
                Assert.EndsWith(".pdf", GtFileSupport.GenerateTempfFileName(new tFilesArrayDmFile { dmMimeType = "application/x-telvnone", dmFileDescr = "priloha.pdf" }));
                Assert.EndsWith(".pdf", GtFileSupport.GenerateTempfFileName(new tFilesArrayDmFile { dmMimeType = "application/x-telvempty", dmFileDescr = "priloha.pdf" }));
            }
            finally
            {
                Registry.ClassesRoot.DeleteSubKeyTree(".telvtest");
                Registry.ClassesRoot.DeleteSubKeyTree(@"MIME\DataBase\Content Type\application/x-telvtest");
                Registry.ClassesRoot.DeleteSubKeyTree(@"MIME\DataBase\Content Type\application/x-telvempty");
            }
        }
    }
}

// Stand-in for the Telvovio.General assembly (logging, resources, temporary files, exceptions):
// only the members that Telvovio.Support.DataMessage calls.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Resources;

namespace Telvovio.General.ApplicationInterface
{
    /// <summary>
    /// Log engine handed through the library by its callers
    /// </summary>
    public interface IGLogEngine
    {
    }
}

namespace Telvovio.General
{
    /// <summary>
    /// Text of one log line
    /// </summary>
    public class GLogString
    {
        private readonly string msText;

        private GLogString(string text)
        {
            msText = text;
        }

        public static explicit operator GLogString(string text)
        {
            return new GLogString(text);
        }

        public override string ToString()
        {
            return msText;
        }
    }

    public interface IGLogger
    {
        void Debug(GLogString message);
    }

    /// <summary>
    /// Logger writing each line through System.Diagnostics.Trace
    /// </summary>
    public static class GLogManager
    {
        private class GTraceLogger : IGLogger
        {
            public void Debug(GLogString message)
            {
                Trace.WriteLine(message.ToString());
            }
        }

        public static IGLogger CurrentClassLogger()
        {
            return new GTraceLogger();
        }
    }

    public static class GResources
    {
        public static ResourceManager GetResourceManagerBase(string baseName, Assembly assembly)
        {
            return new ResourceManager(baseName, assembly);
        }
    }

    /// <summary>
    /// Registered temporary files
    /// </summary>
    public static class GTempFiles
    {
        private static readonly List<string> m_Registered = new List<string>();

        public static string GetTempDirectory()
        {
            return Path.GetTempPath();
        }

        /// <summary>
        /// Creates a new empty file of a unique name with the extension in the directory and registers it
        /// </summary>
        public static string CreateRegisteredTempFile(string directory, string extension)
        {
            string path = Path.Combine(directory, Guid.NewGuid().ToString("N") + extension);
            using (new FileStream(path, FileMode.CreateNew))
            {
            }
            lock (m_Registered)
            {
                m_Registered.Add(path);
            }
            return path;
        }

        public static void DeleteRegisteredTempFile(string path)
        {
            File.Delete(path);
            lock (m_Registered)
            {
                m_Registered.Remove(path);
            }
        }
    }

    /// <summary>
    /// Exception carrying the error group and the error number
    /// </summary>
    public class GException : Exception
    {
        public GException(int errorGroup, int errorNumber, Exception innerException)
            : base("Error " + errorGroup + "/" + errorNumber + ": " + innerException?.Message, innerException)
        {
            ErrorGroup = errorGroup;
            ErrorNumber = errorNumber;
        }

        public int ErrorGroup { get; }

        public int ErrorNumber { get; }
    }
}

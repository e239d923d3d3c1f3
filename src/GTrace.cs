/*
 * Forwards trace text from the data-message parsers to this class's logger as debug entries.
 */
using Telvovio.General;
using Telvovio.General.ApplicationInterface;

namespace Telvovio.Support.DataMessage
{
    public static class GTrace
    {
        private static readonly IGLogger LOG = GLogManager.CurrentClassLogger();
        public static bool DebuOutputEnabled = false;

        public static void OutLn(IGLogEngine LogEngine, string strline)
        {
            LOG.Debug((GLogString)strline);
        }
    }
}

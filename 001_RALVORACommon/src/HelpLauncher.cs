using System;

namespace RALVORA.Common
{
    using System.Reflection;
    using System.Windows.Forms;
    using System.IO;

    /// <summary>
    /// Opens pages of the driver's chm help file, which must sit in the same folder as this
    /// assembly.
    /// </summary>
    public static class HelpLauncher
    {
        /// <summary>
        /// Topic IDs are passed as strings to HelpNavigator.TopicId and must match the IDs defined
        /// inside the chm file.
        /// </summary>
        public const string GeneralPageHelp = "1";
        public const string AutosamplerPageHelp = "2";
        public const string InjectorsPageHelp = "3";
        public const string ColumnsPageHelp = "4";
        public const string DetectorsPageHelp = "5";
        public const string MiscellaneousPageHelp = "6";
        public const string AutosamplerMethodPageHelp = "7";
        public const string InjectorMethodPageHelp = "8";
        public const string InjectorEFCMethodPageHelp = "9";
        public const string OvenMethodPageHelp = "10";
        public const string ColumnMethodPageHelp = "11";
        public const string DetectorsMethodPageHelp = "12";
        public const string ExternalEventsMethodPageHelp = "13";
        public const string DiagnosticChannelsPageHelp = "14";

        private const string m_HelpFileName = "430GC-Help-en.chm";

        /// <summary>
        /// Lets a parent control show a chm help
        /// </summary>
        /// <param name="parent">the parent control launching the help</param>
        /// <param name="topicId">the ID of the page to show as defined in this class</param>
        public static void ShowHelp(Control parent, string topicId)
        {
            //build the path for the help file
            //assembly
            string pathName = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;
            //path to assembly
            string pathToAssembly = Path.GetDirectoryName(pathName);
            // CodeBase is converted to a local path so that the folder resolves even when the
            // assembly is loaded from a shadow copy.
            Help.ShowHelp(parent, Path.Combine(pathToAssembly, m_HelpFileName), HelpNavigator.TopicId, topicId);
        }

    }
}

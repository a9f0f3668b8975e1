using System;
using System.Linq;
using EnvDTE;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using EnvDTE80;

namespace GaldeRel.CRM_Solution_Manager.Helpers
{
    /// <summary>
    /// A Non-Semantical class extending the Microsoft.Build.Utilities.Logger Class
    /// This class will log both Build event and message info to a specfified Visual Studio output window
    /// </summary>
    class OutputWindowLogger:Logger
    {
        private OutputWindow mOutputWindow;
        /// <summary>
        /// Default pane name; the constructor always replaces it with the name passed in.
        /// </summary>
        private string OutputWindowName = "CRM Solution Manager Build";


        /// <summary>
        /// Constructs a new instace of the OutputWindowLogger class
        /// </summary>
        /// <param name="application">The application DTE object to get the output window from</param>
        /// <param name="WindowName">A string value with the name of the visual studio output window</param>
        public OutputWindowLogger(DTE2 application, string WindowName)
        {
            OutputWindowName = WindowName;
            // Without an application or an output window, mOutputWindow stays null and the logger
            // writes nothing.
            if (application != null)
            {
                Window win = application.Windows.Item(EnvDTE.Constants.vsWindowKindOutput);
                if (win != null)
                {
                    mOutputWindow = (OutputWindow)win.Object;
                    // The pane is created and activated only the first time. An existing pane with
                    // the same name is reused without being brought forward.
                    if (!mOutputWindow.OutputWindowPanes.Contains(OutputWindowName))
                    {
                        mOutputWindow.OutputWindowPanes.Add(OutputWindowName);
                        mOutputWindow.OutputWindowPanes.Find(OutputWindowName).Activate();
                    }
                }
            }
        }




        /// <summary>
        /// Erases all the text from the output window
        /// </summary>
        public void ClearWindow()
        {
            if (mOutputWindow != null && mOutputWindow.OutputWindowPanes != null)
            {
                if (mOutputWindow.OutputWindowPanes.Contains(OutputWindowName))
                {
                    mOutputWindow.OutputWindowPanes.Find(OutputWindowName).Clear();
                }
            }
        }

        

        /// <summary>
        /// Called by MSBuild when the logger is told to initialize
        /// </summary>
        public override void Initialize(IEventSource eventSource)
        {
            // Handlers are attached only when an output window exists, because WriteLine uses it
            // without a null check.
            if (mOutputWindow != null)
            {

                eventSource.ErrorRaised += (o, e) =>
                {
                    string line = String.Format(": ERROR {0}({1},{2}): ",
                    e.File, e.LineNumber, e.ColumnNumber);
                    WriteLineWithSenderAndMessage(line, e);
                };
                eventSource.WarningRaised += (o, e) =>
                {
                    string line = String.Format(": Warning {0}({1},{2}): ",
                    e.File, e.LineNumber, e.ColumnNumber);
                    WriteLineWithSenderAndMessage(line, e);
                };
                eventSource.MessageRaised += (o, e) =>
                {
                    // High importance shows at Minimal verbosity or above, Normal at Normal or
                    // above, and Low only at Detailed or above.
                    if ((e.Importance == MessageImportance.High && IsVerbosityAtLeast(LoggerVerbosity.Minimal))
                        || (e.Importance == MessageImportance.Normal && IsVerbosityAtLeast(LoggerVerbosity.Normal))
                        || (e.Importance == MessageImportance.Low && IsVerbosityAtLeast(LoggerVerbosity.Detailed)))
                    {
                        WriteLineWithSenderAndMessage(String.Empty, e);
                    }
                };
                eventSource.ProjectStarted += (o, e) =>
                {
                    WriteLine(String.Empty, e);
                };
                eventSource.ProjectFinished += (o, e) =>
                {
                    WriteLine(String.Empty, e);
                };

            }

        }



        private void WriteLineWithSenderAndMessage(string line, BuildEventArgs e)
        {
            if (0 == String.Compare(e.SenderName, "MSBuild", true /*ignore case*/))
            {
                // Well, if the sender name is MSBuild, let's leave it out for prettiness
                WriteLine(line, e);
            }
            else
            {
                WriteLine(e.SenderName + ": " + line, e);
            }
        }

        private void WriteLine(string line, BuildEventArgs e)
        {
            // The newline goes before the text, so each entry starts on its own line and the first
            // entry follows a blank line.
            mOutputWindow.OutputWindowPanes.Find(OutputWindowName).OutputString(Environment.NewLine + line + e.Message);
        }

    }
}

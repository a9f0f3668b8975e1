// Stand-in for MSBuild's engine (Microsoft.Build): only the members the package calls to build a project in-process.
// A build hands the project on to the served tool, `dotnet build`, and gives its output lines to the loggers.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Microsoft.Build.Framework;

[assembly: AssemblyVersion("15.1.0.0")]

namespace Microsoft.Build.Evaluation
{
    public class ProjectCollection
    {
    }
}

namespace Microsoft.Build.Execution
{
    using Microsoft.Build.Evaluation;

    public class HostServices
    {
    }

    public enum BuildResultCode
    {
        Success,
        Failure
    }

    public class BuildResult
    {
        public BuildResultCode OverallResult { get; internal set; }
    }

    public class BuildParameters
    {
        /// <summary>
        /// The collection is ignored in this stub, while MSBuild's BuildParameters takes its
        /// toolsets and other settings from it.
        /// </summary>
        public BuildParameters(ProjectCollection ProjectCollection)
        {
        }

        public IEnumerable<ILogger> Loggers { get; set; }
    }

    public class BuildRequestData
    {
        /// <summary>
        /// ToolsVersion and HostServices are dropped here, while MSBuild's BuildRequestData keeps
        /// them as properties. The build below never uses them.
        /// </summary>
        public BuildRequestData(string ProjectFullPath, IDictionary<string, string> GlobalProperties, string ToolsVersion, string[] TargetsToBuild, HostServices HostServices)
        {
            this.ProjectFullPath = ProjectFullPath;
            this.GlobalProperties = GlobalProperties;
            this.TargetNames = TargetsToBuild;
        }

        public string ProjectFullPath { get; }
        public IDictionary<string, string> GlobalProperties { get; }
        public ICollection<string> TargetNames { get; }
    }

    public class BuildManager
    {
        #region Fields
        private static readonly BuildManager mDefaultBuildManager = new BuildManager();
        // A diagnostic as MSBuild prints it: "FILE(LINE,COLUMN): error CODE: TEXT [PROJECT]", its position optional.
        private static readonly Regex mDiagnostic = new Regex(@"^\s*(?<file>.*?)(\((?<line>\d+),(?<column>\d+)\))?\s*:\s*(?<kind>error|warning)\s+(?<code>[^:\s]*)\s*:\s*(?<text>.*?)(\s+\[[^\]]*\])?$");
        #endregion

        public static BuildManager DefaultBuildManager
        {
            get { return mDefaultBuildManager; }
        }

        /// <summary>
        /// Runs `dotnet build` (from the PATH) on the project with its targets and global properties, raising
        /// each output line to the loggers as an error, a warning or a message; the exit code gives the result.
        /// </summary>
        public BuildResult Build(BuildParameters Parameters, BuildRequestData RequestData)
        {
            EventSource Events = new EventSource();
            List<ILogger> Loggers = (Parameters.Loggers ?? Enumerable.Empty<ILogger>()).ToList();
            Loggers.ForEach(Logger => Logger.Initialize(Events));
            Events.Raise(new BuildStartedEventArgs("Build started.", null));

            string Arguments = "build \"" + RequestData.ProjectFullPath + "\" -t:" + string.Join(";", RequestData.TargetNames) +
                string.Concat(RequestData.GlobalProperties.Select(Property => " \"-p:" + Property.Key + "=" + Property.Value + "\""));
            int ExitCode;
            // Unlike MSBuild, which builds in-process, this starts a separate dotnet process and
            // redirects only standard output, so lines the tool writes to standard error reach no
            // logger.
            using (Process Tool = Process.Start(new ProcessStartInfo("dotnet", Arguments) { UseShellExecute = false, CreateNoWindow = true, RedirectStandardOutput = true }))
            {
                string Line;
                while ((Line = Tool.StandardOutput.ReadLine()) != null)
                {
                    Match Diagnostic = mDiagnostic.Match(Line);
                    int LineNumber = Diagnostic.Groups["line"].Success ? int.Parse(Diagnostic.Groups["line"].Value) : 0;
                    int ColumnNumber = Diagnostic.Groups["column"].Success ? int.Parse(Diagnostic.Groups["column"].Value) : 0;
                    if (Diagnostic.Success && Diagnostic.Groups["kind"].Value == "error")
                    {
                        Events.Raise(new BuildErrorEventArgs(null, Diagnostic.Groups["code"].Value, Diagnostic.Groups["file"].Value, LineNumber, ColumnNumber, 0, 0, Diagnostic.Groups["text"].Value, null, "MSBuild"));
                    }
                    else if (Diagnostic.Success)
                    {
                        Events.Raise(new BuildWarningEventArgs(null, Diagnostic.Groups["code"].Value, Diagnostic.Groups["file"].Value, LineNumber, ColumnNumber, 0, 0, Diagnostic.Groups["text"].Value, null, "MSBuild"));
                    }
                    else
                    {
                        Events.Raise(new BuildMessageEventArgs(Line, null, "MSBuild", MessageImportance.High));
                    }
                }
                Tool.WaitForExit();
                ExitCode = Tool.ExitCode;
            }

            Events.Raise(new BuildFinishedEventArgs(ExitCode == 0 ? "Build succeeded." : "Build FAILED.", null, ExitCode == 0));
            Loggers.ForEach(Logger => Logger.Shutdown());
            return new BuildResult { OverallResult = ExitCode == 0 ? BuildResultCode.Success : BuildResultCode.Failure };
        }
    }

    /// <summary>
    /// The events of one build, as MSBuild raises them to its loggers.
    /// </summary>
    internal class EventSource : IEventSource
    {
        public event BuildMessageEventHandler MessageRaised;
        public event BuildErrorEventHandler ErrorRaised;
        public event BuildWarningEventHandler WarningRaised;
        public event BuildStartedEventHandler BuildStarted;
        public event BuildFinishedEventHandler BuildFinished;
        public event ProjectStartedEventHandler ProjectStarted;
        public event ProjectFinishedEventHandler ProjectFinished;
        public event TargetStartedEventHandler TargetStarted;
        public event TargetFinishedEventHandler TargetFinished;
        public event TaskStartedEventHandler TaskStarted;
        public event TaskFinishedEventHandler TaskFinished;
        public event CustomBuildEventHandler CustomEventRaised;
        public event BuildStatusEventHandler StatusEventRaised;
        public event AnyEventHandler AnyEventRaised;

        /// <summary>
        /// Only message, error, warning, build-started and build-finished events are raised here.
        /// MSBuild also raises project, target and task events, with their status events, for each
        /// project it builds.
        /// </summary>
        public void Raise(BuildEventArgs Args)
        {
            if (Args is BuildMessageEventArgs)
            {
                MessageRaised?.Invoke(this, (BuildMessageEventArgs)Args);
            }
            else if (Args is BuildErrorEventArgs)
            {
                ErrorRaised?.Invoke(this, (BuildErrorEventArgs)Args);
            }
            else if (Args is BuildWarningEventArgs)
            {
                WarningRaised?.Invoke(this, (BuildWarningEventArgs)Args);
            }
            else if (Args is BuildStartedEventArgs)
            {
                BuildStarted?.Invoke(this, (BuildStartedEventArgs)Args);
                StatusEventRaised?.Invoke(this, (BuildStatusEventArgs)Args);
            }
            else if (Args is BuildFinishedEventArgs)
            {
                BuildFinished?.Invoke(this, (BuildFinishedEventArgs)Args);
                StatusEventRaised?.Invoke(this, (BuildStatusEventArgs)Args);
            }
            AnyEventRaised?.Invoke(this, Args);
        }
    }
}

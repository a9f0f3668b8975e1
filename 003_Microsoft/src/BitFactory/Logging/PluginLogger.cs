/*
 * Writes each log entry's message to the tracing service given to the constructor, if there is
 * one, and then passes the entry to the MemoryLogger base, which is built with the argument 5000.
 */
using Microsoft.Xrm.Sdk;

namespace BitFactory.Logging
{
    public class PluginLogger : MemoryLogger
    {
        private ITracingService mTracingService;

        #region Constructors
        public PluginLogger(ITracingService TracingService) : base(5000)
        {
            mTracingService = TracingService;
        }
        #endregion

        public ITracingService TracingService { get { return mTracingService; } }

        protected override bool DoLog(LogEntry aLogEntry)
        {
            if(TracingService != null)
                TracingService.Trace(aLogEntry.Message);

            // The base result is returned either way, so a null tracing service only skips the
            // trace call.
            return base.DoLog(aLogEntry);
        }
    }
}

// Stand-in for BitFactory.Logging's concrete loggers: composite, memory, text writer, file and rolling file.
using System;
using System.Collections.Generic;
using System.IO;

namespace BitFactory.Logging
{
    /// <summary>
    /// Hands each entry to every logger added to it.
    /// </summary>
    public class CompositeLogger : Logger
    {
        private readonly Dictionary<string, Logger> mLoggers = new Dictionary<string, Logger>();

        public void AddLogger(string Name, Logger Logger)
        {
            mLoggers[Name] = Logger;
        }

        protected internal override bool DoLog(LogEntry aLogEntry)
        {
            bool Result = true;
            foreach (Logger LoggerTemp in mLoggers.Values)
            {
                Result &= LoggerTemp.DoLog(aLogEntry);
            }
            return Result;
        }
    }

    /// <summary>
    /// Keeps the most recent entries, up to the given count, so they can be replayed to another logger.
    /// </summary>
    public class MemoryLogger : Logger
    {
        private readonly int mMaximumEntries;
        private readonly LinkedList<LogEntry> mEntries = new LinkedList<LogEntry>();

        public MemoryLogger(int MaximumEntries)
        {
            mMaximumEntries = MaximumEntries;
        }

        protected internal override bool DoLog(LogEntry aLogEntry)
        {
            lock (mEntries)
            {
                mEntries.AddLast(aLogEntry);
                while (mEntries.Count > mMaximumEntries)
                {
                    mEntries.RemoveFirst();
                }
            }
            return true;
        }

        public void LogAllTo(Logger Logger)
        {
            List<LogEntry> Entries;
            lock (mEntries)
            {
                Entries = new List<LogEntry>(mEntries);
            }
            foreach (LogEntry Entry in Entries)
            {
                Logger.DoLog(Entry);
            }
        }

        public void Clear()
        {
            lock (mEntries)
            {
                mEntries.Clear();
            }
        }
    }

    /// <summary>
    /// Writes one line per entry to a text writer.
    /// </summary>
    public class TextWriterLogger : Logger
    {
        private readonly TextWriter mWriter;

        public TextWriterLogger(TextWriter Writer)
        {
            mWriter = Writer;
        }

        protected internal override bool DoLog(LogEntry aLogEntry)
        {
            mWriter.WriteLine(aLogEntry.ToString());
            mWriter.Flush();
            return true;
        }
    }

    /// <summary>
    /// Appends one line per entry to a file.
    /// </summary>
    public class FileLogger : Logger
    {
        private readonly object mLock = new object();

        public FileLogger(string FileName)
        {
            this.FileName = FileName;
        }

        public string FileName { get; protected set; }

        protected internal override bool DoLog(LogEntry aLogEntry)
        {
            lock (mLock)
            {
                File.AppendAllText(GetFileName(), aLogEntry.ToString() + Environment.NewLine);
            }
            return true;
        }

        protected virtual string GetFileName()
        {
            return FileName;
        }
    }

    /// <summary>
    /// A file logger that moves on to a new file when the current one reaches the strategy's size.
    /// </summary>
    public class RollingFileLogger : FileLogger
    {
        private readonly RollOverSizeStrategy mStrategy;

        public RollingFileLogger(RollOverSizeStrategy Strategy) : base(null)
        {
            mStrategy = Strategy;
        }

        protected override string GetFileName()
        {
            FileName = mStrategy.GetFileName();
            return FileName;
        }

        /// <summary>
        /// The file name format holds {0}, filled with a number that grows each time a file is full.
        /// </summary>
        public class RollOverSizeStrategy
        {
            private readonly string mFileNameFormat;
            private readonly long mMaximumSize;
            private int mIndex;

            public RollOverSizeStrategy(string FileNameFormat, long MaximumSize)
            {
                mFileNameFormat = FileNameFormat;
                mMaximumSize = MaximumSize;
            }

            public string GetFileName()
            {
                string Name = string.Format(mFileNameFormat, mIndex);
                while (File.Exists(Name) && new FileInfo(Name).Length >= mMaximumSize)
                {
                    mIndex++;
                    Name = string.Format(mFileNameFormat, mIndex);
                }
                return Name;
            }
        }
    }
}

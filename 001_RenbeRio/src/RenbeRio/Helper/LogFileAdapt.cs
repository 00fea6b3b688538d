/*
 * Appends formatted log lines to one timestamped file per instance, named at the first flush that
 * has something to write. Instance returns one shared object built on first use, while the public
 * constructor gives each extra instance its own file. Record formats a line, buffers it, then
 * calls CheckListen; the virtual members let a subclass change the extension, framing and line
 * layout.
 */
using System;
using System.IO;
using System.Text;

namespace RenbeRio.Helper
{
    /// <summary>
    /// Records log lines to a text file under Log/ in the write path. Lines are buffered and
    /// written when WriteBuffer is called with an empty string (FileLogListen does so every five
    /// seconds), when the buffer grows large, and at End.
    /// </summary>
    public class LogFileAdapt : ILogAdaptation
    {
        static private LogFileAdapt mFlog = null;
        /// <summary>
        /// Counted in characters: 8000 buffered plus a 300-character line makes 8300, above 8192,
        /// so it flushes.
        /// </summary>
        private const int BufferMax = 8192;
        private readonly StringBuilder mBuffer = new StringBuilder();
        private string mFilePath;

        public LogFileAdapt() { }
        public static LogFileAdapt Instance
        {
            get
            {
                if (mFlog == null)
                    mFlog = new LogFileAdapt();

                return mFlog;
            }
        }

        public void Record(string module, string tag, LogLevel level, string log)
        {
            WriteBuffer(Format(module, tag, level, log));
            CheckListen();
        }

        protected virtual void CheckListen()
        {
            FileLogListen.CheckListen();
        }

        protected virtual string Extension
        {
            get { return ".log"; }
        }

        public void WriteBuffer(string log)
        {
            lock (mBuffer)
            {
                mBuffer.Append(log);
                // An empty string appends nothing and acts as a flush request; the length check
                // skips the file when nothing is buffered.
                if (mBuffer.Length > 0 && (string.IsNullOrEmpty(log) || mBuffer.Length > BufferMax))
                {
                    Flush();
                }
            }
        }

        public void End()
        {
            lock (mBuffer)
            {
                // With no file yet and nothing buffered, End adds no footer and Flush returns
                // early, so a log that never recorded a line leaves no file.
                if (mFilePath != null || mBuffer.Length > 0)
                {
                    mBuffer.Append(Footer);
                }
                Flush();
            }
        }

        protected virtual string Header
        {
            get { return string.Empty; }
        }

        protected virtual string Footer
        {
            get { return string.Empty; }
        }

        void Flush()
        {
            if (mBuffer.Length == 0)
                return;
            try
            {
                if (mFilePath == null)
                {
                    // The name uses the time of the first flush; Header is inserted once, ahead of
                    // the first lines.
                    mFilePath = HelperFile.GetWritePath("Log/" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + Extension);
                    mBuffer.Insert(0, Header);
                    Directory.CreateDirectory(Path.GetDirectoryName(mFilePath));
                }
                File.AppendAllText(mFilePath, mBuffer.ToString(), Encoding.UTF8);
            }
            catch (Exception)
            {
            }
            // The buffer is emptied even when the write threw, so those lines are dropped.
            mBuffer.Length = 0;
        }

        protected virtual string Format(string module, string tag, LogLevel level, string log)
        {
            // At 14:03:07.1234 with module Net and tag Socket this gives [14:03:07:1234][level
            // name][M:Net T:Socket] then the text and CRLF.
            return "[" + DateTime.Now.ToString("HH:mm:ss:ffff") + "][" + level + "][M:" + module + " T:" + tag + "] " + log + "\r\n";
        }
    }
}

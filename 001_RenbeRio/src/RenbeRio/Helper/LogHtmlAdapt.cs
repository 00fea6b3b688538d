using System;
using System.IO;
using System.Text;

namespace RenbeRio.Helper
{
    /// <summary>
    /// Records log lines to an html page under Log/ in the write path, coloured by level. Lines are
    /// buffered and written when WriteBuffer is called with an empty string (HtmlLogListen does so
    /// every five seconds), when the buffer grows large, and at End, which also closes the page.
    /// </summary>
    public class LogHtmlAdapt : ILogAdaptation
    {
        static private LogHtmlAdapt mFlog = null;
        private const int BufferMax = 8192;
        private readonly StringBuilder mBuffer = new StringBuilder();
        private string mFilePath;

        public LogHtmlAdapt() { }
        public static LogHtmlAdapt Instance
        {
            get
            {
                if (mFlog == null)
                    mFlog = new LogHtmlAdapt();

                return mFlog;
            }
        }

        public void Record(string module, string tag, LogLevel level, string log)
        {
            WriteBuffer(Format(module, tag, level, log));
            HtmlLogListen.CheckListen();
        }

        public void WriteBuffer(string log)
        {
            lock (mBuffer)
            {
                mBuffer.Append(log);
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
                if (mFilePath != null || mBuffer.Length > 0)
                {
                    mBuffer.Append("</body></html>\r\n");
                }
                Flush();
            }
        }

        void Flush()
        {
            if (mBuffer.Length == 0)
                return;
            try
            {
                if (mFilePath == null)
                {
                    mFilePath = HelperFile.GetWritePath("Log/" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".html");
                    Directory.CreateDirectory(Path.GetDirectoryName(mFilePath));
                    mBuffer.Insert(0, "<html><head><meta charset=\"utf-8\"></head><body style=\"font-family:monospace\">\r\n");
                }
                File.AppendAllText(mFilePath, mBuffer.ToString(), Encoding.UTF8);
            }
            catch (Exception)
            {
            }
            mBuffer.Length = 0;
        }

        string Format(string module, string tag, LogLevel level, string log)
        {
            string color;
            switch (level)
            {
                case LogLevel.ERROR: color = "red"; break;
                case LogLevel.WARING: color = "orange"; break;
                case LogLevel.DEBUG: color = "gray"; break;
                default: color = "black"; break;
            }
            string text = System.Security.SecurityElement.Escape(log ?? string.Empty).Replace("\n", "<br/>");
            return "<div style=\"color:" + color + "\">[" + DateTime.Now.ToString("HH:mm:ss:ffff") + "][M:" + module + " T:" + tag + "] " + text + "</div>\r\n";
        }
    }
}

/*
 * Formats log entries as coloured HTML div lines for the file logger base class, which buffers and
 * writes them. This subclass swaps in the HTML listener check, the .html extension, the page
 * header and footer, and the per-line format. Instance lazily creates its own object in mHlog,
 * separate from whatever the base property it hides returns.
 */
using System;

namespace RenbeRio.Helper
{
    /// <summary>
    /// Records log lines to an html page under Log/ in the write path, coloured by level, buffered as
    /// LogFileAdapt does (HtmlLogListen flushes every five seconds); End also closes the page.
    /// </summary>
    public class LogHtmlAdapt : LogFileAdapt
    {
        static private LogHtmlAdapt mHlog = null;

        public LogHtmlAdapt() { }
        public static new LogHtmlAdapt Instance
        {
            get
            {
                // Created on the first read and reused after that.
                if (mHlog == null)
                    mHlog = new LogHtmlAdapt();

                return mHlog;
            }
        }

        protected override void CheckListen()
        {
            HtmlLogListen.CheckListen();
        }

        protected override string Extension
        {
            get { return ".html"; }
        }

        protected override string Header
        {
            get { return "<html><head><meta charset=\"utf-8\"></head><body style=\"font-family:monospace\">\r\n"; }
        }

        protected override string Footer
        {
            get { return "</body></html>\r\n"; }
        }

        protected override string Format(string module, string tag, LogLevel level, string log)
        {
            string color;
            // Levels without a case here, such as INFO, print black.
            switch (level)
            {
                case LogLevel.ERROR: color = "red"; break;
                case LogLevel.WARING: color = "orange"; break;
                case LogLevel.DEBUG: color = "gray"; break;
                default: color = "black"; break;
            }
            // Escaping runs before the newline replacement so the inserted <br/> tags are not
            // escaped themselves, e.g. "a<b\nc" becomes "a&lt;b<br/>c"; a null log gives an empty
            // line.
            string text = System.Security.SecurityElement.Escape(log ?? string.Empty).Replace("\n", "<br/>");
            return "<div style=\"color:" + color + "\">[" + DateTime.Now.ToString("HH:mm:ss:ffff") + "][M:" + module + " T:" + tag + "] " + text + "</div>\r\n";
        }
    }
}

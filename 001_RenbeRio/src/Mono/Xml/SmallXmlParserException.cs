using Mono.Xml;
using System;
using System.Security;
using System.Xml;
using System.Xml.Schema;

namespace Mono.Xml
{
    internal class SmallXmlParserException : SystemException
    {
        // Fields
        private int column;
        private int line;

        // Methods
        public SmallXmlParserException(string msg, int line, int column) : base(string.Format("{0}. At ({1},{2})", msg, line, column))
        {
            this.line = line;
            this.column = column;
        }

        // Properties
        public int Column
        {
            get
            {
                return this.column;
            }
        }

        public int Line
        {
            get
            {
                return this.line;
            }
        }
    }
}

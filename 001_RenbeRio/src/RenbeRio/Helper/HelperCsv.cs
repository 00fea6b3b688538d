/*
 * Parses comma-separated text into rows of fields, with double-quoted fields that may hold commas,
 * newlines and doubled quotes. ReadCSVfile reads a file as UTF-8 and turns Windows line endings
 * into \n before passing the text to ReadCSV. ReadCSV calls ParseCSVline repeatedly with a shared
 * cursor. Each call scans one row and uses AddCSVtoken to cut out, unquote and unescape each
 * field.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using System.Text;

namespace RenbeRio.Helper
{
    public static class HelperCsv
    {
        public static List<string[]> ReadCSVfile(string path)
        {
	        byte[] buffer = File.ReadAllBytes(path);
			string content = Encoding.UTF8.GetString(buffer);
			content = content.Replace("\r\n", "\n");		//winos -> \n
	        return ReadCSV(content);
        }

        public static List<string[]> ReadCSV(string text)
        {
            // Cursor into the text that ParseCSVline moves past each row it consumes; "a,b\nc"
            // yields rows [a, b] and [c].
            int iStart = 0;
            List<string[]> list = new List<string[]>();
            while (iStart < text.Length)
            {
                string[] parseCSVline = ParseCSVline(text, ref iStart);
                if (parseCSVline == null)
                {
	                break;
                }
                list.Add(parseCSVline);
            }
            return list;
        }

        private static string[] ParseCSVline(string line, ref int iStart)
        {
            var list = new List<string>();
            int length = line.Length;
            int iWordStart = iStart;
            bool quoted = false;
            while (iStart < length)
            {
                char c = line[iStart];
                // Inside quotes, commas and newlines are kept as field text, and only a quote can
                // end quoted mode.
                if (quoted)
                {
                    if (c == '"')
                    {
                        // A quote at the very end, or one not followed by another quote, closes
                        // the field. A doubled quote is an escaped quote and is stepped over, and
                        // three in a row count as an escaped pair followed by the closing quote.
                        if (iStart + 1 >= length)
                        {
                            quoted = false;
                        }
                        else if (line[iStart + 1] != '"')
                        {
                            quoted = false;
                        }
                        else if (iStart + 2 < length && line[iStart + 2] == '"')
                        {
                            quoted = false;
                            iStart += 2;
                        }
                        else
                        {
                            iStart++;
                        }
                    }
                }
                else if (c == '\n' || c == ',')
                {
                    // AddCSVtoken sets the next field's start one past the delimiter, so the comma
                    // or newline never enters a field.
                    AddCSVtoken(ref list, ref line, iStart, ref iWordStart);
                    if (c == '\n')
                    {
                        ++iStart;
                        break;
                    }
                }
                else if (c == '"')
                {
                    quoted = true;
                }
                iStart++;
            }
            // Adds the last field of text that does not end in a newline; a row ending in a comma
            // at the end of the text gets no empty trailing field.
            if (iStart > iWordStart)
            {
                AddCSVtoken(ref list, ref line, iStart, ref iWordStart);
            }
            return list.ToArray();
        }
        
        private static void AddCSVtoken(ref List<string> list, ref string line, int iEnd, ref int iWordStart)
        {
            string s = line.Substring(iWordStart, iEnd - iWordStart);
            iWordStart = iEnd + 1;
            // The outer quotes are stripped before unescaping: "a,""b""" becomes a,""b"" and then
            // a,"b", and "" becomes an empty field.
            if (s.Length > 1 && s[0] == '"' && s[s.Length - 1] == '"')
            {
                s = s.Substring(1, s.Length - 2);
            }
            s = s.Replace("\"\"", "\"");
            list.Add(s);
        }
    }
}

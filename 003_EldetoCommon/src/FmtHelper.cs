/*
 * Builds log text for messages: a list as its title and item count, with one indexed item per line
 * if asked, or a title followed by values.
 */
using System.Collections.Generic;
using System.Text;

namespace Eldeto.Common
{
    /// <summary>
    /// 消息的字符串显示
    /// </summary>
    public static class FmtHelper
    {
        public static string ToString<T>(List<T> items, bool showItems = true)
        {
            // The default here is true, unlike the overload it calls, and the title is empty.
            return ToString<T>("", items, showItems);
        }

        /// <summary>
        /// 标题及条目数; showItems 为 true 时每行一个条目
        /// </summary>
        public static string ToString<T>(string head, List<T> items, bool showItems = false)
        {
            StringBuilder sb = new StringBuilder(head);
            int n = items == null ? 0 : items.Count;
            sb.AppendFormat(" [{0}]", n);
            if (showItems && items != null)
            {
                for (int i = 0; i < n; i++)
                {
                    // Head "Users" with items a and b gives "Users [2]", then "  [0] a" and "  [1]
                    // b" on new lines.
                    sb.AppendLine().AppendFormat("  [{0}] {1}", i, items[i]);
                }
            }
            return sb.ToString();
        }

        public static string ToString(string head, params object[] values)
        {
            StringBuilder sb = new StringBuilder(head);
            sb.Append(':');
            foreach (object v in values)
            {
                // A null value appends nothing, which leaves just the space.
                sb.Append(' ').Append(v);
            }
            return sb.ToString();
        }
    }
}

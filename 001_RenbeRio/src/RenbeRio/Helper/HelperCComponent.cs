/*
 * Binds localisation keys to UI Text components and fills {n} placeholders in them. The
 * ExtentionText extensions hand a key and values to a TextI18N on the Text's object, and TextI18N
 * keeps the key and writes the result into the Text. TextI18N and the static Get helper both pass
 * substitution to FlexString. FlexString parses a template once into literal and placeholder
 * segments, collects values through Append and joins them on ToString. Reset must run before
 * appending, since it clears the previous values.
 */
using RenbeRio.Helper;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RenbeRio.Helper
{
    /// <summary>
    /// 外部调用方法：ExtentionText.[方法]
    /// 
    /// 对 Text 的多语言赋值与格式化扩展
    /// 
    /// [文件夹索引路径 - HelperCComponent]
    /// Cylalix_Art/Other/PieceOfCode/LibraryIndex/
    /// 
    /// </summary>
    public static class ExtentionText
    {
        /// <summary>[功能:赋值Text] 交由 TextI18N 组件设置 Key 并替换其中的占位符
        /// param txt	需要设置Text内容的 Text组件
        /// param key  需要设置的文字 Key
        /// param values 用来替换 Key 中 {n} 占位符的内容，n 为 values 的序号
        /// </summary>
        public static void SetText(this Text txt, string key, params object[] values)
        {
            // A missing Text only logs an error; nothing is added or changed.
            if (txt == null)
            {
                DebugLog.LogErr("Text is null, but you still want to set text");
                return;
            }

            // An empty key clears the Text directly without touching any TextI18N, so a stored Key
            // stays as it was.
            if (string.IsNullOrEmpty(key))
            {
                txt.text = string.Empty;
                return;
            }

            // The TextI18N stores the key, so later Format calls can reuse it with new values.
            TextI18N text = UtilGameObject.GetOrAdd<TextI18N>(txt.gameObject);
            text.SetPhrase(key, values);
        }


        /// <summary>使用 TextI18N 当前的 Key 替换其中的占位符
        /// </summary>
        public static void Format(this Text txt, params object[] values)
        {
            if (txt == null)
            {
                DebugLog.LogErr("Text is null, but you still want to set text");
                return;
            }

            // No key is passed here: the TextI18N reuses its stored Key or, if it has not found
            // its Text yet, that Text's current content.
            TextI18N text = UtilGameObject.GetOrAdd<TextI18N>(txt.gameObject);
            text.Format(values);
        }

        
        /// <summary>
        /// Builds the hierarchy path from the root down, e.g. Title under Panel under Canvas gives
        /// "Canvas-&gt;Panel-&gt;Title"; TextI18N uses it to name the object in warnings.
        /// </summary>
        public static string GetTreeName(GameObject go)
        {
            Transform go_parent = go.transform.parent;
            string str = go.name;
            while (go_parent != null)
            {
                str = go_parent.name + "->" + str;
                go_parent = go_parent.parent;
            }

            return str;
        }

        //复用的格式化缓存
        private static readonly FlexString mFlexString = new FlexString(string.Empty);

        /// <summary>将 Key 中的占位符替换为 values 后返回字符串
        /// </summary>
        public static string Get(string key, params object[] values)
        {
            if (string.IsNullOrEmpty(key))
            {
                return string.Empty;
            }

            // With no values the key is returned with only the \s escape turned into spaces, and
            // the shared FlexString is not touched.
            if (values == null || values.Length <= 0)
            {
                return key.Replace("\\s", " ");
            }

            // One static FlexString serves every Get call; Reset re-parses only when the key
            // differs from the previous call's key.
            mFlexString.Reset(key);
            for (int i = 0; i < values.Length; ++i)
            {
                mFlexString.Append(values[i]);
            }

            return mFlexString.ToString();
        }
    }

    /// <summary>
    /// 多语言文字组件，保存 Key 并将其中的 {n} 占位符替换后写入 Text
    /// </summary>
    [ExecuteInEditMode]
    [RequireComponent(typeof(Text))]
    public class TextI18N : MonoBehaviour
    {
        /// <summary>
        /// Template with {n} placeholders; in play mode Awake overwrites it with the Text's
        /// authored content.
        /// </summary>
        public string Key;

        private Text mText;

        /// <summary>
        /// Per-instance buffer, so repeated formatting of the same Key on this object parses the
        /// template only once.
        /// </summary>
        private readonly FlexString mFlexString = new FlexString(string.Empty);

        private void Awake()
        {
            // Under ExecuteInEditMode this also runs in the editor, where the serialized Key is
            // kept; GetComponentInChildren checks this object first and includes inactive
            // children.
            if (Application.isPlaying)
            {
                mText = GetComponentInChildren<Text>(true);
                Key = mText.text;
            }
        }

        private void OnDestroy()
        {
        }

        public void SetPhrase(string key, params object[] values)
        {
            // The Text is looked up here when Awake has not run yet, for example on an object that
            // was never active.
            if (mText == null)
            {
                mText = GetComponentInChildren<Text>(true);
            }

            if (mText == null)
            {
                DebugLog.LogWar("Text 不存在(可能因为GameObject未激活) " + ExtentionText.GetTreeName(gameObject), new object[] { gameObject });
                return;
            }

            Key = key;
            mFlexString.Reset(key);
            for (int i = 0; i < values.Length; ++i)
            {
                mFlexString.Append(values[i]);
            }

            mText.text = mFlexString.ToString();
        }

        public void Format(params object[] values)
        {
            if (mText == null)
            {
                mText = GetComponentInChildren<Text>(true);
                if (mText != null)
                {
                    // A Text first found here gives its current text as the template, as Awake
                    // would have done.
                    Key = mText.text;
                }
            }

            if (mText == null)
            {
                DebugLog.LogWar("Text 不存在(可能因为GameObject未激活) " + ExtentionText.GetTreeName(gameObject), new object[] { gameObject });
                return;
            }

            if (string.IsNullOrEmpty(Key))
            {
                mText.text = string.Empty;
                return;
            }

            mFlexString.Reset(Key);
            for (int i = 0; i < values.Length; ++i)
            {
                mFlexString.Append(values[i]);
            }

            mText.text = mFlexString.ToString();
        }
    }

    /// <summary>
    /// 可复用的占位符字符串：将 {n} 或 {n:...} 替换为第 n 个追加的值
    /// </summary>
    internal class FlexString
    {
        /// <summary>
        /// Parsed segments of mString in order: literal runs and {n} marks.
        /// </summary>
        private List<StringItem> mStringItems = new List<StringItem>();

        /// <summary>
        /// Values in append order; a mark with index n takes mValues[n].
        /// </summary>
        private List<object> mValues = new List<object>();

        /// <summary>
        /// Last parsed template, compared in Reset to skip re-parsing.
        /// </summary>
        private string mString = string.Empty;

        public FlexString(string str = "")
        {
            Reset(str);
        }

        public FlexString Append(object v)
        {
            mValues.Add(v);
            return this;
        }

        public override string ToString()
        {
            // \s is replaced after substitution, so it also becomes a space inside appended
            // values.
            return GetString().Replace("\\s", " ");
        }

        public string GetString()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            for (int i = 0; i < mStringItems.Count; ++i)
            {
                if (mStringItems[i].isMark)
                {
                    // Each {n} needs at least n+1 appended values, otherwise the list indexer
                    // throws ArgumentOutOfRangeException.
                    builder.Append(mValues[mStringItems[i].index]);
                }
                else
                {
                    builder.Append(mStringItems[i].text);
                }
            }

            return builder.ToString();
        }

        public void Reset(string str)
        {
            // Values are cleared on every Reset, segments only when the template changes.
            mValues.Clear();
            if (mString != str)
            {
                mString = str;
                mStringItems.Clear();
                // A null template leaves no segments, so GetString then returns an empty string.
                if (mString == null)
                {
                    return;
                }

                // StringItem is a struct, so Add stores a copy and this one variable can be reused
                // for every segment.
                StringItem item;
                item.isMark = false;
                item.text = string.Empty;
                item.index = -1;
                for (int i = 0; i < mString.Length; ++i)
                {
                    int markIndex = -1;
                    // For "HP {0}/{1}" at i=3 FindMark returns 2 with index 0: "HP " is flushed, a
                    // mark for 0 is added, i becomes 5 (the '}') and the loop's ++i resumes at
                    // '/'.
                    int length = FindMark(i, mString, out markIndex);
                    if (length != -1)
                    {
                        if (item.text.Length > 0)
                        {
                            mStringItems.Add(item);
                        }

                        item.index = markIndex;
                        item.isMark = true;
                        item.text = mString.Substring(i, length);
                        mStringItems.Add(item);

                        item.index = markIndex;
                        item.isMark = false;
                        item.text = string.Empty;
                        i += length;
                    }
                    else
                    {
                        item.text += mString[i];
                    }
                }

                if (item.text.Length > 0)
                {
                    mStringItems.Add(item);
                }
            }
        }

        private int FindMark(int pos, string text, out int index)
        {
            index = 0;
            // Needs '{', a digit and one more character after it, so a '{' in the last two
            // positions stays literal.
            if (pos + 2 < text.Length && text[pos] == '{' && char.IsDigit(text[pos + 1]))
            {
                System.Text.StringBuilder digits = new System.Text.StringBuilder();
                for (int i = pos + 1; i < text.Length; ++i)
                {
                    char ch = text[i];
                    if (char.IsDigit(ch))
                    {
                        digits.Append(ch);
                        continue;
                    }

                    // In {n:fmt} the text after the colon is skipped up to '}' (or to the end if
                    // there is none) and is not applied to the value.
                    if (ch == ':')
                    {
                        if (digits.Length == 0 || i + 1 >= text.Length)
                        {
                            return -1;
                        }

                        // A digit run beyond the int range makes Convert.ToInt32 throw
                        // OverflowException.
                        index = Convert.ToInt32(digits.ToString());
                        if (index < 0)
                        {
                            return -1;
                        }

                        int end = i + 1;
                        while (end < text.Length && text[end] != '}')
                        {
                            ++end;
                        }

                        return end - pos;
                    }

                    if (ch == '}')
                    {
                        if (digits.Length == 0)
                        {
                            return -1;
                        }

                        index = Convert.ToInt32(digits.ToString());
                        if (index < 0)
                        {
                            return -1;
                        }

                        // The length runs from '{' up to but not including '}', e.g. 2 for "{0}",
                        // so Reset's i += length lands on the '}'.
                        return i - pos;
                    }

                    // Any other character after the digits, as in "{0a}", leaves the '{' as plain
                    // text.
                    return -1;
                }
            }

            return -1;
        }

        private struct StringItem
        {
            public bool isMark;
            public int index;
            public string text;
        }
    }
}

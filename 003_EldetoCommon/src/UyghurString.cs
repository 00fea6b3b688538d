/*
 * Reshapes letters into positional forms: each letter is looked up by its code point in a table
 * and replaced by its alone, head, body or tail form, chosen by a small state machine over its
 * neighbours. Fix drives the work. It inserts each output character at a fixed index, so each line
 * comes out reversed. PatchLastChar handles every non-letter: it repairs the form of the letter
 * before it, mirrors paired brackets and places spaces, digits and newlines. Init builds the
 * lookup dictionary once, on the first Fix call given at least two characters.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

namespace Eldeto.Common
{
    public class UyghurString
    {
        /// <summary>
        /// One table row. asKey is the base letter, the next four fields are the code points
        /// emitted for each STATE, and beginType decides how Fix's state machine moves past the
        /// letter.
        /// </summary>
        private struct UyghurLetterEncoding
        {
            public ushort asKey;
            public ushort asAlone;
            public ushort asHead;
            public ushort asBody;
            public ushort asTail;
            public BEGTYPE beginType;

            public UyghurLetterEncoding(ushort encodeAsKey, ushort encodeAsAlone, ushort encodeAsHead, ushort encodeAsBody, ushort encodeAsTail, BEGTYPE encodeBeginType)
            {
                asKey = encodeAsKey;
                asAlone = encodeAsAlone;
                asHead = encodeAsHead;
                asBody = encodeAsBody;
                asTail = encodeAsTail;
                beginType = encodeBeginType;
            }
            public override string ToString()
            {
                return string.Format("{0}: {1}, {2}, {3}, {4}, {5}, {6}", base.ToString(), (char)asKey
                    , (char)asAlone, (char)asHead, (char)asBody, (char)asTail, beginType);
            }
        }

        private const ushort HAMZA = 0x626;
        private const ushort CHEE = 0x686;
        private const ushort SZEE = 0x698;
        private const ushort SHEE = 0x634;
        private const ushort GHEE = 0x63a;
        private const ushort NGEE = 0x6ad;

        /// <summary>
        /// When a SPECIAL_KEY letter is directly followed by SPECIAL_KEY_1, Fix emits one character
        /// for the pair: SPECIAL_VALUE_1 if the first letter was in BODY state, otherwise
        /// SPECIAL_VALUE_0.
        /// </summary>
        private const ushort SPECIAL_KEY = 0x644;
        private const ushort SPECIAL_KEY_1 = 0x627;// 'ا'
        private const ushort SPECIAL_VALUE_0 = 0xfefb;
        private const ushort SPECIAL_VALUE_1= 0xfefc;

        /// <summary>
        /// Each asKey must be unique, because Init adds rows with Dictionary.Add, which throws on a
        /// duplicate key.
        /// </summary>
        private static UyghurLetterEncoding[] UyghurLetters = new UyghurLetterEncoding[]
        {
            new UyghurLetterEncoding(0x0627, 0xFE8D, 0xFE8D, 0xFE8D, 0xFE8E, BEGTYPE.WDBEG),
            new UyghurLetterEncoding(0x06D5, 0xFEE9, 0xFEE9, 0xFEE9, 0xFEEA, BEGTYPE.WDBEG),
            new UyghurLetterEncoding(0x0628, 0xFE8F, 0xFE91, 0xFE92, 0xFE90, BEGTYPE.NOBEG),
            new UyghurLetterEncoding(0x067e, 0xFB56, 0xFB58, 0xFB59, 0xFB57, BEGTYPE.NOBEG),
            new UyghurLetterEncoding(0x062a, 0xFE95, 0xFE97, 0xFE98, 0xFE96, BEGTYPE.NOBEG),
            new UyghurLetterEncoding(0x062c, 0xFE9D, 0xFE9F, 0xFEA0, 0xFE9E, BEGTYPE.NOBEG),
            new UyghurLetterEncoding(0x0686, 0xFB7A, 0xFB7C, 0xFB7D, 0xFB7B, BEGTYPE.NOBEG),
            new UyghurLetterEncoding(0x062e, 0xFEA5, 0xFEA7, 0xFEA8, 0xFEA6, BEGTYPE.NOBEG),
            new UyghurLetterEncoding(0x062f, 0xFEA9, 0xFEA9, 0xFEAA, 0xFEAA, BEGTYPE.INBEG),
            new UyghurLetterEncoding(0x0631, 0xFEAD, 0xFEAD, 0xFEAE, 0xFEAE, BEGTYPE.INBEG),
            new UyghurLetterEncoding(0x0632, 0xFEAF, 0xFEAF, 0xFEB0, 0xFEB0, BEGTYPE.INBEG),
            new UyghurLetterEncoding(0x0698, 0xFB8A, 0xFB8A, 0xFB8B, 0xFB8B, BEGTYPE.INBEG),
            new UyghurLetterEncoding(0x0633, 0xFEB1, 0xFEB3, 0xFEB4, 0xFEB2, BEGTYPE.NOBEG),
            new UyghurLetterEncoding(0x0634, 0xFEB5, 0xFEB7, 0xFEB8, 0xFEB6, BEGTYPE.NOBEG),
            new UyghurLetterEncoding(0x063a, 0xFECD, 0xFECF, 0xFED0, 0xFECE, BEGTYPE.NOBEG),
            new UyghurLetterEncoding(0x0641, 0xFED1, 0xFED3, 0xFED4, 0xFED2, BEGTYPE.NOBEG),
            new UyghurLetterEncoding(0x0642, 0xFED5, 0xFED7, 0xFED8, 0xFED6, BEGTYPE.NOBEG),
            new UyghurLetterEncoding(0x0643, 0xFED9, 0xFEDB, 0xFEDC, 0xFEDA, BEGTYPE.NOBEG),
            new UyghurLetterEncoding(0x06AF, 0xFB92, 0xFB94, 0xFB95, 0xFB93, BEGTYPE.NOBEG),
            new UyghurLetterEncoding(0x06AD, 0xFBD3, 0xFBD5, 0xFBD6, 0xFBD4, BEGTYPE.NOBEG),
            new UyghurLetterEncoding(0x0644, 0xFEDD, 0xFEDF, 0xFEE0, 0xFEDE, BEGTYPE.NOBEG),
            new UyghurLetterEncoding(0x0645, 0xFEE1, 0xFEE3, 0xFEE4, 0xFEE2, BEGTYPE.NOBEG),
            new UyghurLetterEncoding(0x0646, 0xFEE5, 0xFEE7, 0xFEE8, 0xFEE6, BEGTYPE.NOBEG),
            new UyghurLetterEncoding(0x06BE, 0xFBAA, 0xFBAA, 0xFBAD, 0xFBAD, BEGTYPE.NOBEG),
            new UyghurLetterEncoding(0x0648, 0xFEED, 0xFEED, 0xFEEE, 0xFEEE, BEGTYPE.INBEG),
            new UyghurLetterEncoding(0x06C7, 0xFBD7, 0xFBD7, 0xFBD8, 0xFBD8, BEGTYPE.INBEG),
            new UyghurLetterEncoding(0x06CB, 0xFBDE, 0xFBDE, 0xFBDF, 0xFBDF, BEGTYPE.INBEG),
            new UyghurLetterEncoding(0x0649, 0xFEEF, 0xFBE8, 0xFBE9, 0xFEF0, BEGTYPE.NOBEG),
            new UyghurLetterEncoding(0x064a, 0xFEF1, 0xFEF3, 0xFEF4, 0xFEF2, BEGTYPE.NOBEG),
            new UyghurLetterEncoding(0x0626, 0xFE8B, 0xFE8B, 0xFE8C, 0xFB8C, BEGTYPE.NOBEG),
            new UyghurLetterEncoding(0x06C6, 0xFBD9, 0xFBD9, 0xFBDA, 0xFBDA, BEGTYPE.INBEG),
            new UyghurLetterEncoding(0x06C8, 0xFBDB, 0xFBDB, 0xFBDC, 0xFBDC, BEGTYPE.INBEG),
            new UyghurLetterEncoding(0x06D0, 0xFBE4, 0xFBE6, 0xFBE7, 0xFBE5, BEGTYPE.NOBEG)
        };

        private static Dictionary<ushort, UyghurLetterEncoding> mDictOfEncoding = null;

        /// <summary>
        /// Selects which field of a letter's row is emitted: asHead, asBody, asTail or asAlone.
        /// </summary>
        private enum STATE
        {
            HEAD,
            BODY,
            TAIL,
            ALONE
        }
        /// <summary>
        /// NOBEG letters let the next letter continue the run as BODY. INBEG and WDBEG letters make
        /// the next letter start over at HEAD. At the start of a run, an INBEG letter is emitted
        /// ALONE and a WDBEG letter as HEAD.
        /// </summary>
        private enum BEGTYPE
        {
            WDBEG,
            INBEG,
            NOBEG
        }

        static void Init()
        {
            if (mDictOfEncoding != null)
            {
                return;
            }

            mDictOfEncoding = new Dictionary<ushort, UyghurLetterEncoding>();
            foreach (UyghurLetterEncoding letterEncoding in UyghurLetters)
            {
                mDictOfEncoding.Add(letterEncoding.asKey, letterEncoding);
            }
        }

        private static string RevertString(string strOld)
        {
            char[] arrayChar = strOld.ToCharArray();
            System.Array.Reverse(arrayChar);
            return new string(arrayChar);
        }

        public static string Fix(string strOld)
        {
            Debugger.Log(strOld);
            // Null, empty and one-character strings are returned untouched, so a lone letter is
            // never reshaped.
            if (strOld == null || strOld.Length <= 1)
            {
                return strOld;
            }

            Init();

            ushort aChar = (ushort)' ';
            // stateLast is the state chosen for the previous character, state is the one for the
            // current character, and stateNext is what the following character inherits.
            STATE stateLast = STATE.ALONE;
            STATE state = STATE.HEAD;
            STATE stateNext = STATE.ALONE;

            UyghurLetterEncoding letterEncoding;

            // 0 means the previous character was not a table letter; otherwise it holds that
            // letter's input code point.
            ushort lastKey = 0;

            // Output goes in at indexInsert, which moves only on a newline, so each letter lands
            // before the one added earlier.
            int indexInsert = 0;
            // The appended space is a sentinel: the loop stops before it, and the final step can
            // pass it to PatchLastChar to close the last word. The builder's initial space stays
            // at the end.
            strOld = strOld.Trim() + " ";
            StringBuilder charFixed = new StringBuilder(" ");
            for (int i = 0; i < strOld.Length - 1; i++)
            {
                aChar = strOld[i];
                Debugger.Log(string.Format("{0} - {1:X4}", (char)aChar, aChar));

                if (mDictOfEncoding.ContainsKey(aChar))
                {
                    letterEncoding = mDictOfEncoding[aChar];

                    Debugger.Log(string.Format("state={0}, letterEncoding={1}", state, letterEncoding));
                    // The state carried in and the letter's begin type decide this letter's state
                    // and what the next letter inherits; for example, a NOBEG letter at HEAD is
                    // emitted as HEAD and passes BODY on.
                    switch (state)
                    {
                        case STATE.HEAD:
                            if (letterEncoding.beginType == BEGTYPE.INBEG)
                            {
                                state = STATE.ALONE;
                                stateNext = STATE.HEAD;
                            }
                            else if (letterEncoding.beginType == BEGTYPE.WDBEG)
                            {
                                state = STATE.HEAD;
                                stateNext = STATE.HEAD;
                            }
                            else
                            {
                                state = STATE.HEAD;
                                stateNext = STATE.BODY;
                            }
                            break;
                        case STATE.BODY:
                            if (letterEncoding.beginType == BEGTYPE.WDBEG)
                            {
                                state = STATE.TAIL;
                                stateNext = STATE.HEAD;
                            }
                            else if (letterEncoding.beginType == BEGTYPE.INBEG)
                            {
                                state = STATE.TAIL;
                                stateNext = STATE.HEAD;
                            }
                            else
                            {
                                state = STATE.BODY;
                                stateNext = STATE.BODY;
                            }
                            break;
                        case STATE.TAIL:
                            state = STATE.TAIL;
                            stateNext = STATE.HEAD;
                            break;
                        case STATE.ALONE:
                            state = STATE.ALONE;
                            stateNext = STATE.HEAD;
                            break;
                    }

                    Debugger.Log(string.Format("lastKey= {0:X4}, aChar = {1:X4}", lastKey, aChar));
                    // The previous letter's output, still at indexInsert, is overwritten, so the
                    // pair shrinks to one character and nothing new is inserted.
                    if (lastKey == SPECIAL_KEY && aChar == SPECIAL_KEY_1)
                    {
                        aChar = (stateLast == STATE.BODY) ? SPECIAL_VALUE_1: SPECIAL_VALUE_0;
                        charFixed[indexInsert] = (char)aChar;
                    }
                    else
                    {
                        // A HEAD or BODY form assumes a letter follows. If a non-letter comes
                        // next, PatchLastChar rewrites this output to the alone or tail form.
                        switch (state)
                        {
                            case STATE.HEAD:
                                aChar = letterEncoding.asHead;
                                break;
                            case STATE.BODY:
                                aChar = letterEncoding.asBody;
                                break;
                            case STATE.TAIL:
                                aChar = letterEncoding.asTail;
                                break;
                            case STATE.ALONE:
                                aChar = letterEncoding.asAlone;
                                break;
                        }

                        charFixed.Insert(indexInsert, (char)aChar);
                    }

                    Debugger.Log(string.Format("{0:X4} - {1:X4}, state={2}, stateNext={3}",strOld[i], aChar, state, stateNext));

                    // Keeps the input code point rather than the emitted one, so dictionary
                    // lookups on lastKey still succeed.
                    lastKey = strOld[i];
                }
                else
                {
                    PatchLastChar(charFixed, ref indexInsert, lastKey, stateLast, strOld[i]);
                    Debugger.Log(string.Format("==indexInsert== {0}", indexInsert));

                    // After any non-letter, the next letter starts a new run at HEAD, and lastKey
                    // = 0 stops the next symbol from patching again.
                    stateNext = STATE.HEAD;
                    lastKey = 0;
                }

                stateLast = state;
                state = stateNext;
            }

            // final char fix
            int indexLast = strOld.Length - 1;
            aChar = charFixed[indexInsert];
            if (mDictOfEncoding.ContainsKey(aChar))
            {
                if (stateNext == STATE.HEAD || stateNext == STATE.ALONE)
                {
                    charFixed[indexLast] = (char)mDictOfEncoding[aChar].asAlone;
                }
                else
                {
                    charFixed[indexLast] = (char)mDictOfEncoding[aChar].asTail;
                }
            }
            else
            {
                // Passes the sentinel space through PatchLastChar, which gives the final letter
                // its alone or tail form as any trailing non-letter would; the inserted space is
                // then removed by Trim.
                PatchLastChar(charFixed, ref indexInsert, lastKey, stateLast, strOld[indexLast]);
            }

            Debugger.Log(charFixed);

            return charFixed.ToString().Trim();
        }
        
        /// <summary>
        /// _offsetTmp is how far past index the next symbol goes, which keeps runs of non-letters
        /// in input order; _newLine records that a newline was just written.
        /// </summary>
        private static int _offsetTmp = 0;
        private static bool _newLine = false;
        /// <summary>
        /// index is passed by ref because a newline moves it for the rest of Fix.
        /// </summary>
        private static void PatchLastChar(StringBuilder strBuilder, ref int index, ushort lastKey, STATE stateLast, char symbol)
        {
            if (lastKey != 0)
            {
                // strBuilder[index] is the previous letter's own output. HEAD becomes asAlone
                // because the run is one letter long, and BODY becomes asTail because the run ends
                // here.
                if (stateLast == STATE.HEAD)
                {
                    strBuilder[index] = (char)mDictOfEncoding[lastKey].asAlone;
                }
                else if (stateLast == STATE.BODY)
                {
                    strBuilder[index] = (char)mDictOfEncoding[lastKey].asTail;
                }
            }

            // The line is built in reverse, so swapping each paired symbol keeps the opening one
            // before the closing one in the output; for example, "(ab)" yields "(" + reshaped b +
            // reshaped a + ")".
            switch (symbol)
            {
                case '(':
                    symbol = ')';
                    break;
                case ')':
                    symbol = '(';
                    break;
                case '[':
                    symbol = ']';
                    break;
                case ']':
                    symbol = '[';
                    break;
                case '{':
                    symbol = '}';
                    break;
                case '}':
                    symbol = '{';
                    break;
                case '»':
                    symbol = '«';
                    break;
                case '«':
                    symbol = '»';
                    break;
            }

            // Setting -1 means the next symbol's += 1 brings the offset back to 0, so that symbol
            // also lands at index.
            if (symbol == ' ')
            {
                _offsetTmp = -1;
                strBuilder.Insert(index, symbol);
            }
            else if (symbol == '\n')
            {
                // Overwrites the builder's trailing space with the newline, appends a fresh space
                // and moves index onto it, so the next line is inserted after this one and
                // reversed on its own.
                index = strBuilder.Length - 1;
                strBuilder[index] = symbol;
                strBuilder.Append(' ');
                index += 1;

                _offsetTmp = 0;
                _newLine = true;
            }
            else
            {
                // Example: a letter followed by "123". '1' follows a letter and gets offset 0; '2'
                // and '3' get offsets 1 and 2, so "123" keeps its order in front of the reversed
                // letters.
                if (lastKey == 0 && (!_newLine))
                {
                    _offsetTmp += 1;
                }
                else
                {
                    _offsetTmp = 0;
                }

                strBuilder.Insert(index + _offsetTmp, symbol);
                _newLine = false;
            }
            Debugger.Log(string.Format("index= {0}, symbol={1:X4}", index, (ushort)symbol));
        }
    }
}

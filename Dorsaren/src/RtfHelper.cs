/*
 * Edits an RTF string at plain-text positions. Apart from RtfInsert on empty plain text, which
 * goes through a RichTextBox, both public methods pick a scan start with FindHeaderEnd and let
 * FormMoveTable pair each plain-text index with the RTF index of that character. RtfInsert splices
 * text in at a mapped position. RtfRemove deletes mapped characters one at a time and calls
 * removeAndShiftLeft after each deletion so later positions stay valid.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace Dorsaren
{
    class RtfHelper
    {
        public static string RtfInsert(int startIndex, string value, string plainText, string rtf)
        {
            string result; //return type

            // With no plain text there is nothing to map, so a temporary RichTextBox loads the
            // RTF, replaces its whole text with value and returns the regenerated RTF.
            if (plainText.Length == 0)
            {
                RichTextBox tmpRB = new RichTextBox();
                tmpRB.Rtf = rtf;
                tmpRB.Text = value;
                result = tmpRB.Rtf;
            }
            else
            {
                int headerEnd = FindHeaderEnd(rtf);

                Dictionary<int, int> moveTable = FormMoveTable(rtf, headerEnd, plainText);
                StringBuilder sb = new StringBuilder(rtf.Length + value.Length);
                sb = sb.Append(rtf);
                // An index inside the text inserts before that character; at the end it inserts
                // just after the last character, e.g. for "Hi" and startIndex 2 at moveTable[1] +
                // 1.
                if (startIndex < plainText.Length)
                {
                    sb = sb.Insert(moveTable[startIndex], value);
                }
                else
                {
                    sb = sb.Insert(moveTable[startIndex - 1] + 1, value);
                }

                result = sb.ToString();
            }
            return result;

        }

        public static string RtfRemove(int startIndex, int count, string plainText, string rtf)
        {
            int headerEnd = FindHeaderEnd(rtf);
            Dictionary<int, int> moveTable = FormMoveTable(rtf, headerEnd, plainText);

            StringBuilder sb = new StringBuilder(rtf.Length);
            sb = sb.Append(rtf);
            // Plain-text keys are never renumbered, so each i still names a character of the
            // original text; only RTF positions shift.
            for (int i = startIndex; i < startIndex + count; i++)
            {
                if (moveTable.ContainsKey(i))
                {
                    sb = sb.Remove(moveTable[i], 1);
                    // The deletion moves every later RTF character left by one, so later positions
                    // must drop by one before the next lookup.
                    moveTable = removeAndShiftLeft(moveTable, i);                    
                }
            }


            return sb.ToString();
        }
        
        /// <summary>
        /// Scans backwards and returns the index of the second '}' from the end, or -1 if there are
        /// fewer than two; mapping starts there.
        /// </summary>
        private static int FindHeaderEnd(string source)
        {
            int headerEnd = -1;
            int headerEndFinder = 0;
            for (int i = source.Length - 1; i >= 0; i--)
            {
                if (source[i] == '}')
                    headerEndFinder++;
                if (headerEndFinder == 2)
                {
                    headerEnd = i;
                    break;
                }
            }

            return headerEnd;
        }

        /// <summary>
        /// Maps each plain-text index to its index in sourceRtf, scanning from startPos. A
        /// backslash starts a control word, and the space or line break ending it is skipped; e.g.
        /// "\b Hi" maps 0 to 3.
        /// </summary>
        private static Dictionary<int, int> FormMoveTable(string sourceRtf, int startPos, string sourcePlainText)
        {
            Dictionary<int, int> moveTable = new Dictionary<int, int>();
            bool forward = true;

            if (sourcePlainText.Length == 0)
            {
                moveTable.Add(0, startPos);
            }

            int plainTextPos = 0;
            for (int i = startPos; i < sourceRtf.Length; i++)
            {
                if (sourceRtf[i] == '\\')
                {
                    forward = true;
                    continue;
                }
                // forward starts true, so nothing before the first delimiter is matched; only the
                // first space or line break after a control word is skipped, and later whitespace
                // can match plain-text spaces.
                if ((sourceRtf[i] == ' ') || (sourceRtf[i] == '\r') || (sourceRtf[i] == '\n'))
                {
                    if (forward)
                    {
                        forward = false;
                        continue;
                    }
                    else
                    {
                        forward = false;
                    }
                }
                // RTF characters unlike the next expected plain-text character are passed over, so
                // the first later match takes that index.
                if ((!forward) && (plainTextPos < sourcePlainText.Length) && (sourceRtf[i] == sourcePlainText[plainTextPos]))
                {
                    moveTable.Add(plainTextPos, i);
                    plainTextPos++;
                }
            }
            
            return moveTable;
        }

        /// <summary>
        /// With an absent key this returns an empty table.
        /// </summary>
        private static Dictionary<int, int> removeAndShiftLeft(Dictionary<int, int> references, int startIndex)
        {
            Dictionary<int, int> newReferences = new Dictionary<int, int>();
            if (references.Remove(startIndex))
            {
                foreach (int key in references.Keys)
                {
                    if (key > startIndex)
                    {
                        // Removing key 1 at position 5 turns key 2's position 6 into 5.
                        int newRef = references[key] - 1;
                        newReferences.Add(key, newRef);
                    }
                    else
                    {
                        newReferences.Add(key, references[key]);
                    }
                }
            }
            return newReferences;
        }
    }
}

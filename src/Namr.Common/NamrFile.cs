/*
 * Cleans file names and renames files. SetPattern and Clean turn a base name into capitalized,
 * single-spaced words, with dots and underscores as spaces, bracketed and parenthesized groups cut
 * and the listed tags removed. Process renames a file in its folder to that name. Merge flags new
 * pattern entries that differ from an old pattern and stores replacements in static state shared
 * by all callers. GetLength later subtracts those replacements, so GetFileInfo depends on the last
 * Merge call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;

namespace Namr.Common
{
    public class NamrFile
    {
        /// <summary>
        /// The replacements of the last Merge call, counted in GetLength; each Merge starts it anew.
        /// </summary>
        private static PatternCollection replacePattern;

        static NamrFile()
        {
            replacePattern = new PatternCollection();
        }

        /// <summary>
        /// E.g. My.Film_2010.[720p].DVDRip.avi: Clean returns "My Film 2010 ", Trim drops
        /// Capitalize's trailing space and ".avi" is added back unchanged.
        /// </summary>
        public static string SetPattern(FileSystemInfo fi)
        {
            string extension = fi.Extension;
            string name = Path.GetFileNameWithoutExtension(fi.Name);

            return Clean(name).Trim() + extension;
        }

        /// <summary>
        /// Skips the empty items that runs of spaces produce and appends one space per word, so the
        /// result has no double spaces and ends with a space.
        /// </summary>
        private static string Capitalize(string value)
        {
            StringBuilder sb = new StringBuilder();

            string[] sp = value.Split(' ');

            foreach (string item in sp)
            {
                if (!String.IsNullOrEmpty(item))
                {
                    sb.AppendFormat("{0}{1} ", item.Substring(0, 1).ToUpperInvariant(),
                                    item.Substring(1).ToLowerInvariant());
                }
            }

            return sb.ToString();
        }

        public static string Clean(string value)
        {
            string buffer = value.Replace('.', ' ');
            buffer = Clean(buffer, "_", " ");
            buffer = Clean(buffer, '[', ']');
            buffer = Clean(buffer, '(', ')');
            buffer = Clean(buffer, "-", " - ");

            // Upper-casing first lets the tags match in any case; Replace also cuts them out of
            // the middle of longer words.
            buffer = Capitalize(buffer.ToUpperInvariant()
                             .Replace("DVDMUX", "")
                             .Replace("DVDRIP", "")
                             .Replace("DIVX", "")
                             .Replace("XVID", "")
                             .Replace("SATRIP", "")
                             .Replace("NOVARIP", ""));
            buffer = Clean(buffer, "  ", " ", true);

            return buffer;
        }

        private static string Clean(string value, string find, string replace)
        {
            return Clean(value, find, replace, false);
        }

        private static string Clean(string value, string find, string replace,
                                    bool recursive)
        {
            string buffer = value.Replace(find, replace);

            if (recursive)
            {
                if (!value.IndexOf(find).Equals(-1))
                {
                    buffer = Clean(value, find, replace, true);
                }
            }

            return buffer;
        }

        /// <summary>
        /// Cuts from the first startChar to the first endChar after it and removes every copy of
        /// that text, then repeats while startChar remains: "A [x] B [y]" becomes "A  B ". Each cut
        /// shortens the string, and an opener with no closer after it ends the work.
        /// </summary>
        private static string Clean(string value, char startChar, char endChar)
        {
            int startIndexOfChar = value.IndexOf(startChar);

            if (!startIndexOfChar.Equals(-1))
            {
                string buffer = value.Substring(startIndexOfChar);
                int endIndexOfChar = buffer.IndexOf(endChar);
                if (endIndexOfChar.Equals(-1))
                    return value;
                buffer =
                    buffer.Substring(0, endIndexOfChar + 1);
                value = value.Replace(buffer, "");
            }

            // remove recursivamente as funções entre parênteses e colchetes
            if (!value.IndexOf(startChar).Equals(-1))
            {
                value = Clean(value, startChar, endChar);
            }

            return value;
        }

        /// <summary>
        /// The cursor into oldPattern advances only on a match, so after the first mismatch each
        /// later item is compared with that same old entry: old A B C and new A X C flags both X
        /// and C. IsDiff is set here but never cleared, and newPattern itself is returned.
        /// </summary>
        public static PatternCollection Merge(PatternCollection oldPattern,
                                              PatternCollection newPattern)
        {
            replacePattern = new PatternCollection();
            int count = 0;
            foreach (Pattern item in newPattern)
            {
                if (!item.Value.Equals(oldPattern[count].Value))
                    item.IsDiff = true;

                if (!item.IsDiff)
                    count++;
            }

            for (int i = count; i < oldPattern.Count; i++)
            {
                if (oldPattern[i].Value.CompareTo(newPattern[i].Value).Equals(1))
                {
                    replacePattern.Add(new Pattern(i, oldPattern[i].Value, true));
                }
            }

            return newPattern;
        }

        /// <summary>
        /// E.g. words The and Movie.avi, a two-entry pattern whose first entry is flagged with
        /// Index 0 and Value Film, and no replacements: GetLength gives 3 and the slots fill as
        /// Film The Movie.avi. Slots left when words run out join as empty text, and the bare name
        /// resolves against the current directory.
        /// </summary>
        public static FileInfo GetFileInfo(PatternCollection pattern,
                                           FileSystemInfo fi)
        {
            string fileName = SetPattern(fi);

            char[] separator = new char[] {' '};
            string[] split = fileName.Split(separator);

            string[] array = new string[GetLength(pattern, split)];
            foreach (Pattern p in pattern)
            {
                if (p.IsDiff)
                    array[p.Index] = p.Value;
            }
            int s = 0;

            for (int i = 0; i < array.Length; i++)
            {
                if (s.CompareTo(split.Length).Equals(-1))
                {
                    if (String.IsNullOrEmpty(array[i]))
                    {
                        array[i] = split[s];
                        s++;
                    }
                }
                else
                {
                    break;
                }
            }

            string newFileName = String.Join(" ", array);

            return new FileInfo(newFileName);
        }

        /// <summary>
        /// Words plus flagged entries minus stored replacements, raised to the entry count only
        /// when there are more entries than words: 3 words, 5 entries, 1 flagged and 0 replaced
        /// gives 5.
        /// </summary>
        private static int GetLength(PatternCollection pattern,
                                     ICollection<string> array)
        {
            int count = 0;

            foreach (Pattern p in pattern)
                count += p.IsDiff ? 1 : 0;

            int totalCount = array.Count + count - replacePattern.Count;

            int length = totalCount;

            int patternCount = pattern.Count;

            if (patternCount.CompareTo(array.Count).Equals(1))
            {
                length =
                    patternCount.CompareTo(totalCount).Equals(1)
                        ? pattern.Count
                        : totalCount;
            }
            else if (patternCount.CompareTo(array.Count).Equals(-1))
            {
                length = totalCount;
            }

            return length;
        }

        /// <summary>
        /// The file keeps its folder and takes its clean name.
        /// </summary>
        public static void Process(string fileName)
        {
            // MoveTo throws if a file with the new name already exists in that folder.
            FileInfo fileInfo = new FileInfo(fileName);

            fileInfo.MoveTo(Path.Combine(fileInfo.DirectoryName, SetPattern(fileInfo)));
        }
    }
}

/*
 * Builds validation patterns for sample IDs and for task, tube and file names from the characters
 * the file system rejects in file names. It also offers plain lists of forbidden characters. Each
 * Regex property constructs a new Regex on every read.
 */
using System.IO;
using System.Text.RegularExpressions;

namespace CommonDefinition
{
    public static class FileNameHelper
    {
        public static Regex RegexValidSampleId
        {
            get
            {
                // The escaped invalid characters plus "[", "]" and "," form a negated class, and
                // "+" between the anchors needs at least one character. So an empty ID fails while
                // "Tube A1" passes.
                return new Regex(@"^[^" +  InvalidFileNameChars + @"\[\],]+$");
            }
        }

        public static string InvalidSampleIdNonWhitespaceChars
        {
            get
            {
                return InvalidFileNameCharsNonWhitespace + @"[]";
            }
        }

        public static Regex RegexValidTaskNameChars
        {
            get
            {
                return new Regex(@"^[^" + InvalidFileNameChars + @"\[\],]+$");
            }
        }

        public static string InvalidTaskNameNonWhitespaceChars
        {
            get
            {
                return InvalidFileNameCharsNonWhitespace + @"[]";
            }
        }

        public static Regex RegexValidTubeNameChars
        {
            get
            {
                // Tube and file names forbid the comma but, unlike sample IDs and task names,
                // allow square brackets.
                return new Regex(@"^[^" + InvalidFileNameChars + @",]+$");
            }
        }

        public static string InvalidTubeNameNonWhitespaceChars
        {
            get
            {
                return InvalidFileNameCharsNonWhitespace;
            }
        }

        public static Regex RegexValidFileNameChars
        {
            get
            {
                return new Regex(@"^[^" + InvalidFileNameChars + @",]+$");
            }
        }

        public static string InvalidFileNamesPattern
        {
            get
            {
                // Matches the device names CON, AUX, NUL and PRN, and COM or LPT followed by a
                // digit or a superscript one, two or three.
                return @"con|com[0-9'\u00B9''\u00B2''\u00B3']|lpt[0-9'\u00B9''\u00B2''\u00B3']|aux|nul|prn";
            }
        }

        public static Regex RegexInvalidFileNames
        {
            get
            {
                // Case-insensitive. A reserved name matches when it stands alone with optional
                // surrounding whitespace, or when a dot and anything follow it. So "con", " NUL "
                // and "com1.txt" match, while "console" does not.
                return new Regex(@"^\s*(" + InvalidFileNamesPattern + @")\s*$|^\s*(" + InvalidFileNamesPattern + @")\..*$", RegexOptions.IgnoreCase);
            }
        }

        public static string InvalidFileNameCharsNonWhitespace
        {
            get
            {
                // The doubled quote is a verbatim-string escape, so the list is backslash, slash,
                // colon, asterisk, question mark, quote, less-than, greater-than, pipe and comma.
                return @"\/:*?""<>|,";
            }
        }

        public static string InvalidFileNameChars
        {
            get
            {
                // Regex.Escape is applied because these characters are placed inside a character
                // class in the patterns above.
                return Regex.Escape(new string(Path.GetInvalidFileNameChars()));
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

////////////////////////////////////////////////////////////////////////////////////////

namespace Components.UI.Controls
{
    /// <summary>
    /// .NET Path & File Name Extensions.
    /// </summary>
    public static class PathExtensions
    {
        ////////////////////////////////////////////////////////////////////////////////
        #region Fields

        private static HashSet<char> _invalidFilenameChars;

        #endregion
        ////////////////////////////////////////////////////////////////////////////////

        #region Properties

        /// <summary>
        /// '<,>,:,",/,\,|,?,*' plus control chars.
        /// </summary>
        private static HashSet<char> InvalidFilenameChars
        {
            get
            {
                // The set is built on first use and then reused, so the invalid characters are
                // fetched once and each lookup is a hash check.
                return _invalidFilenameChars ??
                    (_invalidFilenameChars = new HashSet<char>(
                        Path.GetInvalidFileNameChars()));
            }
        }

        #endregion
        ////////////////////////////////////////////////////////////////////////////////

        #region Methods

        /// <summary>
        /// Return a valid file name.
        /// </summary>
        /// <param name="text">Invalid text.</param>
        /// <param name="replacement">
        /// Invalid filename char replacement or
        /// none to just omit invalid chars.
        /// </param>
        /// <param name="fancyReplacements">
        /// Replacements: """ => "”", "'" => "’",
        /// "/" => "⁄".
        /// </param>
        /// <returns>Valid filename.</returns> 
        public static string ToValidFilename(
            this string text,
            char? replacement = '_',
            bool fancyReplacements = false)
        {
            // A null text throws here; an empty text falls through to the "_" result below.
            StringBuilder builder = new StringBuilder(
                text.Length);

            HashSet<char> invalidFilenameChars = InvalidFilenameChars;

            bool changed = false;
            for (int i = 0; i < text.Length; ++i)
            {
                char c = text[i];

                // Only characters in the platform's invalid set are touched. Other characters,
                // such as a leading or trailing space, pass through unchanged.
                if (invalidFilenameChars.Contains(c))
                {
                    changed = true;

                    // A null replacement maps to '\0', which means "drop the character", so '\0'
                    // itself can never be used as a replacement.
                    char repl = replacement ?? '\0';
                    // Fancy replacements apply even when replacement is null. For example, "a/b"
                    // with a null replacement and fancy on gives "a⁄b".
                    if (fancyReplacements)
                    {
                        if (c == '"') repl = '”';
                        else if (c == '\'') repl = '’';
                        else if (c == '/') repl = '⁄';
                    }
                    if (repl != '\0')
                        builder.Append(repl);
                }
                else
                    builder.Append(c);
            }

            // The result is never empty. "???" with a null replacement, or an empty input, gives
            // "_".
            if (builder.Length == 0)
                return "_";
            // When nothing was replaced, the original instance is returned instead of a copy.
            return changed ? builder.ToString() : text;
        }

        /// <summary>
        /// Checks the path is valid for the local machine.
        /// </summary>
        /// <param name="pathString">String to check.</param>
        /// <returns>Returns true if the path leads to a valid local resource.</returns>
        public static bool IsValidLocalPath(this string pathString)
        {
            // Relative paths fail TryCreate and give false. Existence of the resource is not
            // checked.
            if (Uri.TryCreate(pathString, UriKind.Absolute, out Uri uriPath))
            {
                return uriPath != null && uriPath.IsLoopback;
            }
            return false;
        }
        #endregion
    }
}

/*
 * Static helpers for text that goes into XML or file names: lists of characters to avoid, cleaners
 * that delete those characters, and encode/decode wrappers over HttpUtility's HTML entity
 * conversion. The string methods return null or empty input unchanged. No state is kept between
 * calls.
 */
using System;
using System.Linq;
using System.IO;

using System.Web;

namespace Components.UI.Config
{
    public class XMLValidator
    {

        #region Invalid XML Character Methods

        /// <summary>
        /// Builds a new array on each call, so callers may change it freely.
        /// </summary>
        public static char[] GetInvalidXmlCharacters()
        {
            return new char[] { '\'', '\"', '&', '<', '>' };
        }

        /// <summary>
        /// Duplicates are kept, so characters invalid in both lists, such as the double quote on
        /// Windows, appear twice.
        /// </summary>
        public static char[] GetInvalidXmlAndFilenameCharacters()
        {
            char[] invalidXMLCharacters = GetInvalidXmlCharacters();
            char[] invalidFilenameCharacters = Path.GetInvalidFileNameChars();

            return invalidXMLCharacters.Concat(invalidFilenameCharacters).ToArray();
        }

        // Replaces invalid XML characters with empty string (i.e. removes those characters)
        public static string CleanXML(string xml)
        {
            if (String.IsNullOrEmpty(xml))
            {
                return xml;
            }

            // Replacing with null deletes each occurrence; e.g. Tom & "Jerry" becomes Tom  Jerry,
            // with two spaces where the ampersand was.
            string cleanedXml = xml;
            if (cleanedXml.Contains("\""))
            {
                cleanedXml = cleanedXml.Replace("\"", null);
            }
            if (cleanedXml.Contains("\'"))
            {
                cleanedXml = cleanedXml.Replace("\'", null);
            }
            if (cleanedXml.Contains("&"))
            {
                cleanedXml = cleanedXml.Replace("&", null);
            }
            if (cleanedXml.Contains(">"))
            {
                cleanedXml = cleanedXml.Replace(">", null);
            }
            if (cleanedXml.Contains("<"))
            {
                cleanedXml = cleanedXml.Replace("<", null);
            }

            return cleanedXml;
        }


        // Replaces invalid XML and File Name characters with empty string (i.e. removes those characters)
        public static string CleanForFilenameAndXML(string xml)
        {
            if (String.IsNullOrEmpty(xml))
            {
                return xml;
            }

            string cleanedXml = xml;
            // Filename characters are removed first, then the five XML ones; e.g. a/b:c<d> becomes
            // abcd.
            foreach (char invalidFileCharacter in Path.GetInvalidFileNameChars())
            {
                string invalidCharacterString = new string(invalidFileCharacter, 1);
                if (cleanedXml.Contains(invalidFileCharacter))
                {
                    cleanedXml = cleanedXml.Replace(invalidCharacterString, null);
                }
            }


            if (cleanedXml.Contains("\""))
            {
                cleanedXml = cleanedXml.Replace("\"", null);
            }
            if (cleanedXml.Contains("\'"))
            {
                cleanedXml = cleanedXml.Replace("\'", null);
            }
            if (cleanedXml.Contains("&"))
            {
                cleanedXml = cleanedXml.Replace("&", null);
            }
            if (cleanedXml.Contains(">"))
            {   
                cleanedXml = cleanedXml.Replace(">", null);
            }
            if (cleanedXml.Contains("<"))
            {
                cleanedXml = cleanedXml.Replace("<", null);
            }

            return cleanedXml;
        }

        public static string EncodeXML(string xml)
        {
            if (String.IsNullOrEmpty(xml))
            {
                return xml;
            }

            // Converts to entities, e.g. a<b & c becomes a&lt;b &amp; c, which DecodeXML turns
            // back into the original text.
            return System.Web.HttpUtility.HtmlEncode(xml);
        }

        public static string DecodeXML(string xml)
        {
            if (String.IsNullOrEmpty(xml))
            {
                return xml;
            }

            return System.Web.HttpUtility.HtmlDecode(xml);
        }




        #endregion
    }
}

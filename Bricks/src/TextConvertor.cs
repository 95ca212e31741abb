/*
 * Turns plain text into HTML in one static pass, all inside Txt2Html. A StringBuilder first
 * escapes reserved characters and Latin-1 symbols and letters as named entities, then turns double
 * spaces into non-breaking spaces. A reader and writer pair then splits the escaped text into
 * lines and rejoins them, each followed by a line break tag.
 */
using System;
using System.IO;
using System.Text;

namespace Bricks {
	/// <summary>
	/// Provides methods for text conversion.
	/// </summary>
	public sealed class TextConvertor {
		/// <summary>
		/// Converts markup into HTML.
		/// </summary>
		/// <param name="text">
		/// Text to convert.
		/// </param>
		public static string Txt2Html(string text) {
			// Escapes plain text for HTML: each line ends with "<br>\n", and runs of spaces are
			// kept with &nbsp;.
			StringBuilder buffer = new StringBuilder(text);
			// The order of replace operations is important.
			buffer.Replace("&", "&amp;");
			// Running the ampersand first keeps these new entities intact: had "<" gone first, its
			// "&lt;" would then become "&amp;lt;".
			buffer.Replace("\"", "&quot;");
			buffer.Replace("<", "&lt;");
			buffer.Replace(">", "&gt;");
			// Each listed Latin-1 character becomes its named entity; entity text is plain ASCII,
			// so these replacements cannot feed one another and their order among themselves does
			// not matter.
			buffer.Replace("¡", "&iexcl;");
			buffer.Replace("¢", "&cent;");
			buffer.Replace("£", "&pound;");
			buffer.Replace("¤", "&curren;");
			buffer.Replace("¥", "&yen;");
			buffer.Replace("¦", "&brvbar;");
			buffer.Replace("§", "&sect;");
			buffer.Replace("¨", "&uml;");
			buffer.Replace("©", "&copy;");
			buffer.Replace("ª", "&ordf;");
			buffer.Replace("«", "&laquo;");
			buffer.Replace("¬", "&not;");
			buffer.Replace("®", "&reg;");
			buffer.Replace("¯", "&macr;");
			buffer.Replace("°", "&deg;");
			buffer.Replace("±", "&plusmn;");
			buffer.Replace("²", "&sup2;");
			buffer.Replace("³", "&sup3;");
			buffer.Replace("´", "&acute;");
			buffer.Replace("µ", "&micro;");
			buffer.Replace("¶", "&para;");
			buffer.Replace("·", "&middot;");
			buffer.Replace("¸", "&cedil;");
			buffer.Replace("¹", "&sup1;");
			buffer.Replace("º", "&ordm;");
			buffer.Replace("»", "&raquo;");
			buffer.Replace("¼", "&frac14;");
			buffer.Replace("½", "&frac12;");
			buffer.Replace("¾", "&frac34;");
			buffer.Replace("¿", "&iquest;");
			buffer.Replace("À", "&Agrave;");
			buffer.Replace("Á", "&Aacute;");
			buffer.Replace("Â", "&Acirc;");
			buffer.Replace("Ã", "&Atilde;");
			buffer.Replace("Ä", "&Auml;");
			buffer.Replace("Å", "&Aring;");
			buffer.Replace("Æ", "&AElig;");
			buffer.Replace("Ç", "&Ccedil;");
			buffer.Replace("È", "&Egrave;");
			buffer.Replace("É", "&Eacute;");
			buffer.Replace("Ê", "&Ecirc;");
			buffer.Replace("Ë", "&Euml;");
			buffer.Replace("Ì", "&Igrave;");
			buffer.Replace("Í", "&Iacute;");
			buffer.Replace("Î", "&Icirc;");
			buffer.Replace("Ï", "&Iuml;");
			buffer.Replace("Ð", "&ETH;");
			buffer.Replace("Ñ", "&Ntilde;");
			buffer.Replace("Ò", "&Ograve;");
			buffer.Replace("Ó", "&Oacute;");
			buffer.Replace("Ô", "&Ocirc;");
			buffer.Replace("Õ", "&Otilde;");
			buffer.Replace("Ö", "&Ouml;");
			buffer.Replace("×", "&times;");
			buffer.Replace("Ø", "&Oslash;");
			buffer.Replace("Ù", "&Ugrave;");
			buffer.Replace("Ú", "&Uacute;");
			buffer.Replace("Û", "&Ucirc;");
			buffer.Replace("Ü", "&Uuml;");
			buffer.Replace("Ý", "&Yacute;");
			buffer.Replace("Þ", "&THORN;");
			buffer.Replace("ß", "&szlig;");
			buffer.Replace("à", "&agrave;");
			buffer.Replace("á", "&aacute;");
			buffer.Replace("â", "&acirc;");
			buffer.Replace("ã", "&atilde;");
			buffer.Replace("ä", "&auml;");
			buffer.Replace("å", "&aring;");
			buffer.Replace("æ", "&aelig;");
			buffer.Replace("ç", "&ccedil;");
			buffer.Replace("è", "&egrave;");
			buffer.Replace("é", "&eacute;");
			buffer.Replace("ê", "&ecirc;");
			buffer.Replace("ë", "&euml;");
			buffer.Replace("ì", "&igrave;");
			buffer.Replace("í", "&iacute;");
			buffer.Replace("î", "&icirc;");
			buffer.Replace("ï", "&iuml;");
			buffer.Replace("ð", "&eth;");
			buffer.Replace("ñ", "&ntilde;");
			buffer.Replace("ò", "&ograve;");
			buffer.Replace("ó", "&oacute;");
			buffer.Replace("ô", "&ocirc;");
			buffer.Replace("õ", "&otilde;");
			buffer.Replace("ö", "&ouml;");
			buffer.Replace("÷", "&divide;");
			buffer.Replace("ø", "&oslash;");
			buffer.Replace("ù", "&ugrave;");
			buffer.Replace("ú", "&uacute;");
			buffer.Replace("û", "&ucirc;");
			buffer.Replace("ü", "&uuml;");
			buffer.Replace("ý", "&yacute;");
			buffer.Replace("þ", "&thorn;");
			buffer.Replace("ÿ", "&yuml;");
			// Replacement works on pairs that do not overlap, so three spaces become " &nbsp; ". A
			// lone space stays plain so the browser can still wrap at it.
			buffer.Replace("  ", " &nbsp;");
			// Reading back line by line lets ReadLine absorb \n, \r\n or \r endings alike, so each
			// of them becomes the same "<br>\n".
			StringReader reader = new StringReader(buffer.ToString());
			StringWriter writer = new StringWriter();
			// Peek returns -1 only at the end of the string, so empty input gives an empty result,
			// and text ending in a newline gets no extra empty line.
			while (reader.Peek() > -1) {
				string line = reader.ReadLine();
				// For example, "a  b\r\nc" yields "a &nbsp;b<br>\nc<br>\n"; the last line gets a
				// break even without a trailing newline.
				writer.Write(line + "<br>\n");
			}
			// GetStringBuilder exposes the writer's buffer, and ToString copies out the finished
			// HTML.
			return writer.GetStringBuilder().ToString();
		}
	}
}

namespace Bricks.Config
{
	using System;
	using System.Text;
	using System.IO;

	/// <summary>
	/// Builds an XML file with one section element per INI section and one setting element per key,
	/// read through the Win32 profile API.
	/// </summary>
	public class Ini2Xml
	{
		private const int BufferSize = 1024;

		public static bool Convert(string strINIFileName)
		{
			return Convert(strINIFileName, "");
		}

		// static method to convert an override the default 
		public static bool Convert(string strINIFileName, string strXMLFileName)
		{
			char[] charEqual = {'='};

			string strSections;
			int nSize,nLength;

			string strSectionName;

			int nCounterSections;

			byte[] arrBuffer = new byte[1];

			// compose the name of the XML file from the INI fileName in case not specified by the calling program
			if (strXMLFileName.Length == 0)
			{
				// Case-sensitive match on the last ".ini": "c:\a.ini" gives "c:\a.xml", but
				// "a.INI" gives "a.INI.xml".
				int nDotIndex = strINIFileName.LastIndexOf(".ini");
				if (nDotIndex >= 0)
					strXMLFileName = strINIFileName.Substring(0, nDotIndex) + ".xml";
				else
					strXMLFileName = strINIFileName + ".xml";
			}

			// The first pass doubles this to 512 bytes. The API returns nSize-2 when the names do
			// not fit, so the buffer grows until the result is shorter. A result of 0 means there
			// are no sections.
			nSize = BufferSize/4;
			nLength = nSize;
			while (nLength != 0 && nLength >= nSize-2)
			{
				nSize = nSize * 2;
				arrBuffer = new byte[nSize];

				// get the name of the sections into the buffer
				nLength = kernel32.GetPrivateProfileSectionNames(arrBuffer, nSize, strINIFileName);

				// the buffer is not wide enough to get all the characters in
				// we will double the size and try again
			}
			// The buffer holds names separated by '\0' and ends with a double '\0', so the first
			// empty entry stops the section loop.
			strSections = Encoding.ASCII.GetString(arrBuffer);

			// create or truncate XML file
			StreamWriter objOut = File.CreateText(strXMLFileName);

			objOut.WriteLine("<?xml version=\"1.0\"?>" 
				+ "<configuration>");

			// split names by ascii 0 char
			char[] charZero = {'\0'};
			nCounterSections = 0;

			// loop through sections
			strSectionName = GetString(strSections, charZero, nCounterSections);

			while (strSectionName.Length > 0)
			{
				objOut.WriteLine("<section name=\""+XmlEncode(strSectionName) + "\">");

				// Same growth as above, starting at 1024 bytes for the section's "key=value"
				// lines.
				nSize = BufferSize/2;
				nLength = nSize;

				while (nLength != 0 && nLength >= nSize-2)
				{
					nSize = nSize * 2;
					arrBuffer = new byte[nSize];
				
					nLength = kernel32.GetPrivateProfileSection(strSectionName, arrBuffer,nSize , strINIFileName);

					// the buffer is not wide enough to get all the characters in
					// we will double the size and try again
				}		

				// split values by ascii 0 char
				string strValues = Encoding.ASCII.GetString(arrBuffer);
				
				
				// parse values into XML
				int nCounterValues = 0;

				// loop through values
				string strValue = GetString(strValues, charZero, nCounterValues);

				while (strValue.Length > 0)
				{
					string strKeyName = GetString(strValue, charEqual, 0);
					// The value is everything after the first '=', so an '=' inside a value is
					// kept. An entry with no '=' makes Substring throw.
					string strKeyValue = XmlEncode(strValue.Substring(strKeyName.Length + 1));
					
					objOut.WriteLine("<setting name=\"" + XmlEncode(strKeyName) + "\" value=\"" + strKeyValue + "\"" + "/>");

					strValue = GetString(strValues, charZero, ++nCounterValues);

				}

				objOut.WriteLine("</section>");

				// go to the next object
				strSectionName = GetString(strSections, charZero, ++nCounterSections);
			}		

			objOut.WriteLine("</configuration>");

			objOut.Close();

			return true;
		}		

		// static method to encode the 4 special XML chars
		public static string XmlEncode(string strText)
		{
			// "a<b & c" becomes "a&lt;b &amp; c". Apostrophes stay as they are because attribute
			// values are written in double quotes.
			string strFixedText = strText;

			// it is important to do this replace first or we will not be able to update 
			// XML with it's own special chars...that's a gotcha :( 
			strFixedText = strFixedText.Replace("&", "&amp;");
			strFixedText = strFixedText.Replace("\"", "&quot;");
			strFixedText = strFixedText.Replace("<", "&lt;");
			strFixedText = strFixedText.Replace(">", "&gt;");

			return(strFixedText);
		}

		// helper method
		private static string GetString(string strSource, char[] separator, int pos)
		{
			// Returns the pos-th piece of strSource split by separator, or "" when pos is past the
			// last piece.
			string val = "";

			string[] arrValues = strSource.Split(separator);
			if (arrValues.GetUpperBound(0) >= pos)
				val = arrValues[pos];
			
			return val;

		}
	}
}

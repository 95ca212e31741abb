/*
 * Builds a four-character phonetic key: the first letter as written, then digit codes for later
 * consonants, padded with zeros and cut to four characters. An empty input throws at the first
 * Substring.
 */
namespace Bricks.Language
{
	using System;
	using System.Text;

	public class Soundex 
	{
		public static string ToSoundexCode(string aString)  
		{
			string  textInUpper        = aString.ToUpper();
			StringBuilder  b           = new StringBuilder();
			int  textLength            = textInUpper.Length;
			b.Append( textInUpper.Substring( 0,1 ) );
			// the code of the last letter: a vowel parts two letters of the same code, H and W do not
			string  last               = SoundexEncode( textInUpper.Substring( 0,1 ) );
			for( int i=1; i<textLength; i++ ) 
			{
				string  c  = SoundexEncode( textInUpper.Substring( i, 1 ) );
				// Vowels map to "A" and update last, so they separate two letters with the same
				// code. H and W map to "S" and leave last alone, so equal codes on either side of
				// them collapse.
				if( !c.Equals( last ) 
					&& !c.Equals( "A" ) && !c.Equals( "S" ) ) 
				{
					// Characters without a code map to " " and are dropped, but they still reset
					// last.
					if (c.Equals(" "))
						continue;
					b.Append( c );
				}
				if( !c.Equals( "S" ) )
					last = c;
			}
			b.Append( "0000" );
			return  b.ToString().Substring( 0,4 );
		}

		private static string SoundexEncode(string c)
		{
			switch (c)
			{
				case "A":
				case "E":
				case "I":
				case "O":
				case "U":
				case "Y": return "A";
				case "H": 
				case "W": return "S";
				case "B":
				case "F":
				case "P":
				case "V": return "1";
				case "C":
				case "G":
				case "J":
				case "K":
				case "Q":
				case "S":
				case "X":
				case "Z": return "2";
				case "D":
				case "T": return "3";
				case "L": return "4";
				case "M":
				case "N": return "5";
				case "R": return "6";
			}
			return " ";
		}
	}
}

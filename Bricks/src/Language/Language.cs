namespace Bricks.Language
{
	using System;

	/// <summary>
	/// Language helper class.
	/// </summary>
	public class Language
	{
		/// <summary>
		/// Case-sensitive, and spaces and punctuation count as characters. "made" and "deam" both
		/// sort to "adem". Null input throws.
		/// </summary>
		public static bool IsAnagram(string str1, string str2)
		{
			//Anagram means example words are 'made', 'deam' or 'eamd' in this example 'made' is the base word
			//hence any rearrangement of 'made' using the same characters is an anagram
			//Also, if it a different word but constructed using the same number of characters as 'made'
			//then it will also be an anagram
			//This function computes that is.

			//First check if both strings are of equal length, else its not an anagram
			if(str1.Length!=str2.Length)
				return false;
			//Convert the strings to a character array
			char[] charStr1=str1.ToCharArray();
			char[] charStr2=str2.ToCharArray();

			//sort the array of chars
			System.Array.Sort(charStr1);
			System.Array.Sort(charStr2);

			//compare the characters
			for(int counter=0; counter < charStr1.Length; counter++){
				if (charStr1[counter]!=charStr2[counter])
					return false;
			}

			return true;
		}
	}
}

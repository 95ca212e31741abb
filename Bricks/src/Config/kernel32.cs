/*
 * Declares two kernel32 profile-file functions. Each copies INI text into a caller's byte buffer
 * as single-byte characters, with zero-separated entries and a count returned.
 */
namespace Bricks.Config
{
	using System.Runtime.InteropServices;

	// kernel32 wrapper
	class kernel32
	{
		[DllImport("kernel32.dll")]
		public static extern int GetPrivateProfileSectionNames (
			[MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.U1) ]byte[] lpReturnedString, 
			int nSize, 
			string lpFileName
			);

		[DllImport("kernel32.dll")]
		public static extern int GetPrivateProfileSection (
			string lpAppName, 
			[MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.U1) ]byte[] lpReturnedString, 
			int nSize, 
			string lpFileName
			);
	}
}

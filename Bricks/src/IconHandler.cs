/*
 * Loads Windows icons through Shell32's ExtractIconEx: every icon in a file, one icon by index, or
 * the default icon registered for a file extension. The file-based methods first ask for the icon
 * count by passing index -1 with no output arrays. They then extract handles into the large or
 * small array, according to the size argument, and wrap them with Icon.FromHandle. The extension
 * method finds the icon file and index in the registry's class root.
 */
namespace Bricks
{
	using System;
	using System.Runtime.InteropServices;
	using System.Drawing;

	public class IconHandler 
	{ 
		[DllImport("Shell32", CharSet = CharSet.Auto)] 
		internal static extern int ExtractIconEx([MarshalAs(UnmanagedType.LPTStr)] string lpszFile, int nIconIndex, IntPtr[] phIconLarge, IntPtr[] phIconSmall, int nIcons); 

		// overloaded IconsFromFile() to get all the icons in a given filename 
		public static Icon[] IconsFromFile(string Filename, IconSize Size) 
		{ 
			// Index -1 with null arrays only counts the icons. A file with none yields zero-length
			// arrays and an empty result.
			int IconCount = ExtractIconEx(Filename, -1, null, null, 0); 
			IntPtr[] hIcons = new IntPtr[IconCount]; 
			if (Size == Bricks.IconSize.Small) 
				ExtractIconEx(Filename, 0, null, hIcons, IconCount); 
			else 
				ExtractIconEx(Filename, 0, hIcons, null, IconCount); 
        
			Icon[] icons = new Icon[IconCount]; 
			for (int i = 0; i < IconCount; ++ i ) 
				icons[i] = Icon.FromHandle(hIcons[i]); 
        
			return icons; 
		} 

		// overloaded IconFromFile() to get a particular indexed icon from a given filename 
		public static Icon IconFromFile(string Filename, IconSize Size, int Index) 
		{ 
			int IconCount = ExtractIconEx(Filename, -1, null, null, 0); 
			// Asking for index 5 in a file with 5 icons returns null, since valid indexes run from
			// 0 to 4.
			if (IconCount <= Index ) 
				return null; 
        
			IntPtr[] hIcons = new IntPtr[1]; 
			if (Size==Bricks.IconSize.Small) 
				ExtractIconEx(Filename, Index, null, hIcons, 1); 
			else 
				ExtractIconEx(Filename, Index, hIcons, null, 1); 
        
			return Icon.FromHandle(hIcons[0]); 
		} 

		// overloaded IconFromFile() to get default application icon for a given extension 
		public static Icon IconFromExtention(string Extention, IconSize Size) 
		{ 
			Microsoft.Win32.RegistryKey regClassesRoot; 
			Microsoft.Win32.RegistryKey regFileType; 
			Microsoft.Win32.RegistryKey regExeFile; 
			string sExeFile; 
			string[] sExArr; 
			IntPtr[] iLarge; 
			IntPtr[] iSmall; 
			Icon icon; 

			try 
			{ 
				// An empty extension throws here. Like a missing registry key or value, it ends in
				// the catch below and returns null.
				if(Extention[0] != '.') 
					Extention = '.' + Extention; 

				regClassesRoot  = Microsoft.Win32.Registry.ClassesRoot; 
				regFileType = regClassesRoot.OpenSubKey(Extention); 
				regFileType.GetValueNames(); 
				regExeFile = regClassesRoot.OpenSubKey(regFileType.GetValue("").ToString()); 
				sExeFile = regExeFile.OpenSubKey("DefaultIcon").GetValue("").ToString(); 

				sExArr = sExeFile.Split(','); 
				// An entry like "app.dll,3" splits into a path and index 3. With no comma, the
				// index defaults to "0".
				if (sExArr.Length < 2) sExArr = new string[] { sExArr[0], "0" }; 
            
				iLarge = new IntPtr[1]; 
				iSmall = new IntPtr[1]; 
				ExtractIconEx(sExArr[0], Convert.ToInt16(sExArr[1]), iLarge, iSmall, 1); 
            
				icon = Size==Bricks.IconSize.Large ? Icon.FromHandle(iLarge[0]) : Icon.FromHandle(iSmall[0]); 
			} 
			catch (System.Exception) 
			{ 
				// in case we fail for any reason 
				icon = null; 
			} 

			return icon; 
		} 

	} 
}

namespace Bricks
{
	using System;
	using System.Drawing;
	using System.Drawing.Imaging;

	public class GraphicsConvertor
	{
		static GraphicsConvertor()
		{
		}
		
		public GraphicsConvertor()
		{}


		public static void Convert(string fileNameIn, string fileNameOut)
		{
			//fileNameIn is the input file name with the extension (optionally with the complete path name)
			//fileNameOut is the output file name with the extension (optionally with the complete path name)
			string Extension=System.IO.Path.GetExtension(fileNameOut).Substring(1).ToLower();

			// Kept for any extension not listed below.
			ImageFormat ifFormat = ImageFormat.MemoryBmp;

			switch(Extension)
			{
				case "bmp": ifFormat = ImageFormat.Bmp; break;
				case "emf": ifFormat = ImageFormat.Emf; break;
				case "gif": ifFormat = ImageFormat.Gif; break;
				case "ico": ifFormat = ImageFormat.Icon; break;
				case "jpg":
				case "jpeg": ifFormat = ImageFormat.Jpeg; break;
				case "png": ifFormat = ImageFormat.Png; break;
				case "tif":
				case "tiff": ifFormat = ImageFormat.Tiff; break;
				case "wmf": ifFormat = ImageFormat.Wmf; break;
			}

			// open source file and save in destination format
			using (Bitmap bm = new Bitmap(fileNameIn))
				bm.Save(fileNameOut, ifFormat);
		}
	}
}

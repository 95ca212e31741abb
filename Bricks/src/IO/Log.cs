namespace Bricks.IO
{
	using System;
	using System.IO;

	/// <summary>
	/// Class used to write a .txt log file.
	/// </summary>
	public class Log
	{
		private bool timeStamp=false;
		private string fileName;
		public Log(string fileName, bool timeStamp) : this(fileName, timeStamp, "")
		{
		}
		/// <summary>
		/// Creates or truncates the file now. Each Append reopens it, so no handle is held between
		/// calls.
		/// </summary>
		public Log(string fileName, bool timeStamp, string initText)
		{			
			// clear or create new file
			StreamWriter sw=new StreamWriter(fileName,false);
			if (initText!="")
			{
				sw.WriteLine(initText);
				sw.WriteLine();
			}
			sw.Close();

			// save filename for subsequent appends
			this.fileName=fileName;
			this.timeStamp=timeStamp;
		}
		public void Append(string text)
		{
			StreamWriter sw=new StreamWriter(fileName,true);
			if (timeStamp)
			{
				// DateTime.Now is formatted with the current culture.
				sw.WriteLine(DateTime.Now + " - " + text);
			}
			else
			{
				sw.WriteLine(text);
			}
			sw.Close();
		}
	}
}

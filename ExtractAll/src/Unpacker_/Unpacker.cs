/*
 * Extracts .zip, .tar and .gz archives into a destination. Unpack chooses a decompressor by file
 * extension. Zip and tar entries are streamed into files under the destination, and entries whose
 * resolved folder or file falls outside it are skipped. Before a file is written over,
 * ExistingFile is raised so that a handler can decide through Overwrite. A .gz is inflated into
 * the temp folder; if the inner name ends in .zip or .tar it goes through Unpack again, and
 * otherwise the inflated file is copied to the destination path itself.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.GZip;

namespace ExtractAll.Unpacker_
{
	/// <summary>
	/// Carries the path of a file that already exists; Overwrite starts false, so the file is kept
	/// unless a handler sets it to true.
	/// </summary>
	public class ExistingFileEventArgs : EventArgs
	{
		private string _fileName;
		public bool Overwrite;
		public ExistingFileEventArgs(string fileName)
		{
			_fileName = fileName;
		}
		public string FileName
		{
			get { return _fileName; }
		}
	}
	public delegate void ExistingFileEventHandler(object sender, ExistingFileEventArgs e);

	public class Unpacker
	{
		public event ExistingFileEventHandler ExistingFile;
		protected virtual void OnExistingFile(ExistingFileEventArgs e)
		{
			if (ExistingFile != null)
				ExistingFile(this, e);
		}
		/// <summary>
		/// Returns true when nothing exists at fileName; otherwise returns whatever the
		/// ExistingFile handlers left in Overwrite, which is false when no handler is attached.
		/// </summary>
		private bool OverwriteExisting(string fileName)
		{
			if (System.IO.File.Exists(fileName) == true)
			{
				ExistingFileEventArgs e = new ExistingFileEventArgs(fileName);
				OnExistingFile(e);
				return e.Overwrite;
			}
			return true; // always overwrite if the existing file does not exist
		}
		/// <summary>
		/// Both paths are made absolute, stripped of trailing separators and compared ignoring
		/// case; with base C:\out, C:\out and C:\out\a\b.txt pass, while C:\outside\b.txt fails
		/// because a separator must follow the base prefix. An empty base means the current
		/// directory.
		/// </summary>
		private static bool IsWithinDirectory(string baseDirectory, string path)
		{
			string basePath = Path.GetFullPath(string.IsNullOrEmpty(baseDirectory) ? "." : baseDirectory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
			string fullPath = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
			return fullPath.Equals(basePath, StringComparison.OrdinalIgnoreCase)
				|| fullPath.StartsWith(basePath + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
		}
		private void DecompressZIP(string archiveFilename, string destinationPath)
		{
			string path = "", folderPath, entryName, relativeName = "";

			using (ZipInputStream zipInStr = new ZipInputStream(System.IO.File.OpenRead(archiveFilename)))
			{
				ZipEntry zipEntry = zipInStr.GetNextEntry();
				while (zipEntry != null)
				{
					entryName = zipEntry.Name;
					// Strips a three-character drive prefix so an absolute entry name becomes
					// relative, e.g. "C:\docs\a.txt" becomes "docs\a.txt".
					if (entryName.Length > 2 && entryName.Substring(1, 1) == ":")
						relativeName = entryName.Substring(3);
					else
						relativeName = entryName;
					path = Path.GetDirectoryName(relativeName);

					folderPath = Path.Combine(destinationPath, path);
					// Entries whose folder resolves outside the destination, for example through
					// "..", are skipped; the next entry is fetched here because continue bypasses
					// the fetch at the loop's end.
					if (!IsWithinDirectory(destinationPath, folderPath))
					{
						zipEntry = zipInStr.GetNextEntry();
						continue;
					}
					Directory.CreateDirectory(folderPath);
					// Do not create an entry if the archive contains an empty directory.
					string entryFileName = Path.GetFileName(relativeName);
					// A directory entry ends in a separator, so its file name is empty and only
					// its folder is created.
					if (entryFileName != "")
					{
						string entryPath = Path.Combine(folderPath, entryFileName);
						// Overwrite or not?
						if (IsWithinDirectory(destinationPath, entryPath) && OverwriteExisting(entryPath))
						{
							// create file
							using (FileStream fileStr = System.IO.File.Create(entryPath))
							{
								//copy
								int size = 2048;
								byte[] data = new byte[2048];
								while (true)
								{
									// Reads return only the current entry's bytes and return 0 at
									// its end, which ends the copy for this entry.
									size = zipInStr.Read(data, 0, data.Length);
									if (size > 0)
									{
										fileStr.Write(data, 0, size);
									}
									else
									{
										break;
									}
								}
							}
						}
					}

					zipEntry = zipInStr.GetNextEntry();
				}
			}
		}
		/// <summary>
		/// Follows the same steps as DecompressZIP, but reads tar entries.
		/// </summary>
		private void DecompressTAR(string archiveFilename, string destinationPath)
		{
			string folderPath;
			string entryPath;
			string path = "", entryName, relativeName = "";

			using (TarInputStream tarInStr = new TarInputStream(System.IO.File.OpenRead(archiveFilename)))
			{
				TarEntry tarEntry = tarInStr.GetNextEntry();
				while (tarEntry != null)
				{
					entryName = tarEntry.Name;
					if (entryName.Length > 2 && entryName.Substring(1, 1) == ":")
						relativeName = entryName.Substring(3);
					else
						relativeName = entryName;
					path = Path.GetDirectoryName(relativeName);

					folderPath = Path.Combine(destinationPath, path);
					if (!IsWithinDirectory(destinationPath, folderPath))
					{
						tarEntry = tarInStr.GetNextEntry();
						continue;
					}
					Directory.CreateDirectory(folderPath);
					// Do not create an entry if the archive contains an empty directory.
					string entryFileName = Path.GetFileName(relativeName);
					if (entryFileName != "")
					{
						entryPath = Path.Combine(folderPath, entryFileName);

						// Overwrite or not?
						if (IsWithinDirectory(destinationPath, entryPath) && OverwriteExisting(entryPath))
						{
							// create file
							using (FileStream tarFile = System.IO.File.Create(entryPath))
							{
								//copy				
								int size = 2048;
								byte[] data = new byte[2048];
								while (true)
								{
									size = tarInStr.Read(data, 0, data.Length);
									if (size > 0)
									{
										tarFile.Write(data, 0, size);
									}
									else
									{
										break;
									}
								}
							}
						}
					}

					tarEntry = tarInStr.GetNextEntry();
				}
			}
		}
		private void DecompressGZ(string archiveFilename, string destinationPath)
		{
			// The inner name is the archive name without its last extension, so data.tar.gz is
			// inflated to data.tar in the temp folder.
			string originalFilename = Path.GetFileNameWithoutExtension(archiveFilename);
			string tempFilename = Path.Combine(Path.GetTempPath(), originalFilename);

			try
			{
				// inflate archive, save to temp path
				using (Stream inStream = new GZipInputStream(System.IO.File.OpenRead(archiveFilename)))
				using (FileStream outStream = System.IO.File.Create(tempFilename))
				{
					int size = 2048;
					byte[] data = new byte[2048];
					while (true)
					{
						size = inStream.Read(data, 0, size);
						if (size > 0)
						{
							outStream.Write(data, 0, size);
						}
						else
						{
							break;
						}
					}
				}

				// do we need to unpack it further?
				string extension = Path.GetExtension(tempFilename).ToLower();
				// For a nested archive the destination loses its last extension, e.g.
				// C:\out\data.tar becomes C:\out\data, and the temp file is then unpacked there.
				if (extension == ".zip" || extension == ".tar")
				{
					// unpack again with destination as path name
					destinationPath = Path.Combine(Path.GetDirectoryName(destinationPath), Path.GetFileNameWithoutExtension(destinationPath));
					Unpack(tempFilename, destinationPath);
				}
				else if (OverwriteExisting(destinationPath))
				{
					// a plain .gz: the inflated file is the extracted file
					System.IO.File.Copy(tempFilename, destinationPath, true);
				}
			}
			finally
			{
				// The temp copy is deleted whether or not it was unpacked further, and when reading fails.
				System.IO.File.Delete(tempFilename);
			}
		}
		/// <summary>
		/// The extension is compared in lower case, and any extension other than these three does
		/// nothing. The destination folder is created only for zip and tar, because for .gz it may
		/// be renamed first or used as the output file path.
		/// </summary>
		public void Unpack(string archiveFilename, string destinationDirectory)
		{
			string ext = Path.GetExtension(archiveFilename).ToLower();
			if (ext == ".zip" || ext == ".tar")
			{
				// only create if not a ".gz"
				if (!Directory.Exists(destinationDirectory))
					Directory.CreateDirectory(destinationDirectory);
			}
			switch (ext) 
			{
				case ".zip":
					DecompressZIP(archiveFilename, destinationDirectory);
					break;
				case ".tar":
					DecompressTAR(archiveFilename, destinationDirectory);
					break;
				case ".gz":
					DecompressGZ(archiveFilename, destinationDirectory);
					break;
			}
		}
	}
}

namespace Bricks.IO.Ini
{
	using System;
	using System.IO;
	using System.Collections;

	/// <summary>
	/// Class to read and write data from an ini file
	/// </summary>
	public class IniFile
	{
		private Sections sections=new Sections();
		public Sections Sections
		{
			get { return sections; }
		}

		// Loads the ini file into the data structure
		public void Load(string fileName)
		{
			// Key lines before the first "[section]" header are dropped because section is still
			// "".
			string section="";

			StreamReader sr=new StreamReader(fileName);
			while (sr.Peek()>-1)
			{
				// Names and values are not trimmed around '=': "a = b" stores the name "a " and
				// the value " b".
				string line=sr.ReadLine().Trim();

				// ignore comments and empty space
				if (line.Length>0 && !line.StartsWith(";"))
				{
					if (line.StartsWith("[") && line.EndsWith("]"))
					{
						// Strips every leading '[' and trailing ']', so "[[x]]" becomes "x". A
						// repeated header adds a second Section, but its keys go to the first
						// Section with that name.
						section=line.TrimStart(Convert.ToChar("[")).TrimEnd(Convert.ToChar("]"));
						Sections.Add(section);
					}
					else
					{
						if (section!="")
						{
							// A limit of 2 keeps any later '=' in the value. Lines with no '=' are
							// skipped.
							string[] parts=line.Split(new char[] {Convert.ToChar("=")},2);
							if (parts.Length==2)
							{
								Sections[section].Keys.Add(parts[0],parts[1]);
							}
						}
					}
				}
			}
			sr.Close();
		}

		// Saves an in memory ini structure to disk
		public void Save(string fileName)
		{
			StreamWriter sw=new StreamWriter(fileName);

			int count=0;
			foreach (Section sec in Sections)
			{
				sw.WriteLine("["+sec.Name+"]");
				foreach (Key key in sec.Keys)
				{
					sw.WriteLine(key.Name+"="+key.Value);
				}

				// Writes a blank line between sections only, none after the last.
				if (count<Sections.Count-1)
				{
					sw.WriteLine("");
				}
				count++;
			}

			sw.Close();
		}
	}
	
	/// <summary>
	/// Class maintains the sections in an ini file.
	/// </summary>
	public class Sections : CollectionBase
	{
		public void Add(string name)
		{
			Section s=new Section();
			s.Name=name;
			List.Add(s);
		}

		/// <summary>
		/// Allows retrieval of a Section using a collection index.
		/// </summary>
		public Section this[int index]
		{
			get { return (Section)List[index]; }
			set { List[index]=value; }
		}

		/// <summary>
		/// Allows retrieval of a Section using the section name.
		/// </summary>
		public Section this[string key]
		{
			get
			{
				// The first match wins. The name must exist, because indexing past the end throws
				// rather than returning null.
				bool found=false;
				int index=0;
				while (!found)
				{
					if (((Section)List[index]).Name==key)
						found=true;
					else
						index++;
				}

				return (Section)List[index];
			}
			set
			{
				// Replaces only the first section with that name. A missing name throws the same
				// way.
				bool found=false;
				int index=0;
				while (!found)
				{
					if (((Section)List[index]).Name==key)
					{
						found=true;
						List[index]=value;
					}
					index++;
				}
			}
		}
	}

	/// <summary>
	/// Represents a section in an ini style file
	/// </summary>
	public class Section
	{
		public string Name;

		// an ini section contains many key value pairs
		private Keys keys=new  Keys();
		public Keys Keys
		{
			get { return keys; }
		}
	}

	/// <summary>
	/// Helper class to store and locate a group of keys
	/// </summary>
	public class Keys : CollectionBase
	{
		public void Add(string name, string keyValue)
		{
			// Key is a value type, so the indexers hand out copies. A changed Key must be stored
			// back through a setter.
			Key k;
			k.Name=name;
			k.Value=keyValue;
			List.Add(k);
		}

		/// <summary>
		/// Allows retrieval of a Key using a collection index.
		/// </summary>
		public Key this[int index]
		{
			get { return (Key)List[index]; }
			set { List[index]=value; }
		}

		/// <summary>
		/// Allows retrieval of a Key using the key name.
		/// </summary>
		public Key this[string key]
		{
			get
			{
				// Same lookup rule as Sections: the first match wins and a missing name throws.
				bool found=false;
				int index=0;
				while (!found)
				{
					if (((Key)List[index]).Name==key)
						found=true;
					else
						index++;
				}

				return (Key)List[index];
			}
			set
			{
				bool found=false;
				int index=0;
				while (!found)
				{
					if (((Key)List[index]).Name==key)
					{
						found=true;
						List[index]=value;
					}
					index++;
				}
			}
		}
	}
}

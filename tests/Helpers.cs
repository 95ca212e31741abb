using System;
using System.IO;
using System.Reflection;
using Xunit;

// Windows Forms under Mono wants one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// A new temporary folder for each test, and reach into the forms' private members as their events do.
	/// </summary>
	public class TempFolder : IDisposable
	{
		protected readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

		public TempFolder()
		{
			Directory.CreateDirectory(dir);
		}

		public void Dispose()
		{
			Directory.Delete(dir, true);
		}

		protected string Write(string name, string text)
		{
			string path = Path.Combine(dir, name);
			File.WriteAllText(path, text);
			return path;
		}

		protected static T Field<T>(object obj, string name)
		{
			return (T)obj.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
		}

		protected static void Call(object obj, string name, params object[] args)
		{
			obj.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(obj, args);
		}
	}
}

using System;
using System.IO;

namespace Comm.Utils
{
	/// <summary>
	/// Reads values from an INI file of [section] headers and key=value lines.
	/// </summary>
	public class IniFile
	{
		private readonly string path;

		public IniFile(string path)
		{
			this.path = path;
		}

		/// <summary>
		/// Returns the value of key under [section], or "" when the file, the section or the key is
		/// missing. Names are matched without regard to case.
		/// </summary>
		public string Read(string section, string key)
		{
			if (!File.Exists(this.path))
			{
				return "";
			}
			string current = null;
			foreach (string text in File.ReadAllLines(this.path))
			{
				string line = text.Trim();
				int equalsAt = line.IndexOf('=');
				if (line.StartsWith("[") && line.EndsWith("]"))
				{
					current = line.Substring(1, line.Length - 2).Trim();
				}
				else if (equalsAt > 0 && string.Equals(current, section, StringComparison.OrdinalIgnoreCase)
					&& string.Equals(line.Substring(0, equalsAt).Trim(), key, StringComparison.OrdinalIgnoreCase))
				{
					return line.Substring(equalsAt + 1).Trim();
				}
			}
			return "";
		}
	}
}

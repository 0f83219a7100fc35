// Stand-in for the phone's registry (OpenNETCF.Win32 on Windows Mobile), which can't be had here.
// The registry is a text file in .reg form, named by the REGISTRY_FILE environment setting
// (default registry.reg in the current folder). Every call reads the file, and every change is
// written back before the call returns. Key and value names are case-insensitive and keep their
// case; an int is stored as a DWORD, anything else as a string.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace OpenNETCF.Win32
{
	/// <summary>
	/// The registry's root keys.
	/// </summary>
	public static class Registry
	{
		public static readonly RegistryKey LocalMachine = new RegistryKey("HKEY_LOCAL_MACHINE");
		public static readonly RegistryKey CurrentUser = new RegistryKey("HKEY_CURRENT_USER");
		public static readonly RegistryKey ClassesRoot = new RegistryKey("HKEY_CLASSES_ROOT");
	}

	/// <summary>
	/// A key of the registry file, named by its full path.
	/// </summary>
	public class RegistryKey : IDisposable
	{
		private readonly string path;

		internal RegistryKey(string path)
		{
			this.path = path;
		}

		/// <summary>
		/// Opens the subkey, creating it (and its parents) when it is absent.
		/// </summary>
		public RegistryKey CreateSubKey(string subkey)
		{
			RegFile file = RegFile.Load();
			string full = Combine(subkey);
			if (!file.Exists(full))
			{
				file.Keys.Add(new RegKeyData(full));
				file.Save();
			}
			return new RegistryKey(full);
		}

		public RegistryKey OpenSubKey(string name)
		{
			return OpenSubKey(name, false);
		}

		/// <summary>
		/// Opens the subkey, or returns null when it is absent.
		/// </summary>
		public RegistryKey OpenSubKey(string name, bool writable)
		{
			string full = Combine(name);
			return RegFile.Load().Exists(full) ? new RegistryKey(full) : null;
		}

		/// <summary>
		/// Returns the value's data, or null when it is absent. An empty name is the default value.
		/// </summary>
		public object GetValue(string name)
		{
			RegKeyData key = RegFile.Load().Find(path);
			RegValue value = key == null ? null : key.Find(name);
			return value == null ? null : value.Data;
		}

		public void SetValue(string name, object value)
		{
			RegFile file = RegFile.Load();
			RegKeyData key = file.Find(path);
			if (key == null)
			{
				key = new RegKeyData(path);
				file.Keys.Add(key);
			}
			object data = value is int ? value : (object) Convert.ToString(value);
			RegValue existing = key.Find(name);
			if (existing != null)
				existing.Data = data;
			else
				key.Values.Add(new RegValue(name ?? "", data));
			file.Save();
		}

		public void DeleteValue(string name)
		{
			DeleteValue(name, true);
		}

		/// <summary>
		/// Removes the value; when it is absent, throws ArgumentException if throwOnMissing is set.
		/// </summary>
		public void DeleteValue(string name, bool throwOnMissing)
		{
			RegFile file = RegFile.Load();
			RegKeyData key = file.Find(path);
			RegValue value = key == null ? null : key.Find(name);
			if (value == null)
			{
				if (throwOnMissing)
					throw new ArgumentException("No value exists with that name.");
				return;
			}
			key.Values.Remove(value);
			file.Save();
		}

		public string[] GetValueNames()
		{
			RegKeyData key = RegFile.Load().Find(path);
			return key == null ? new string[0] : key.Values.Select(v => v.Name).ToArray();
		}

		/// <summary>
		/// Lists the names of the key's direct subkeys, each once, in the order of the file.
		/// </summary>
		public string[] GetSubKeyNames()
		{
			string prefix = path + "\\";
			return RegFile.Load().Keys
				.Where(k => k.Path.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
				.Select(k => k.Path.Substring(prefix.Length).Split('\\')[0])
				.Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
		}

		public void Close()
		{
		}

		public void Dispose()
		{
		}

		private string Combine(string subkey)
		{
			string name = (subkey ?? "").Trim('\\');
			return name.Length == 0 ? path : path + "\\" + name;
		}
	}

	/// <summary>
	/// One named value of a key: an int (DWORD) or a string.
	/// </summary>
	internal class RegValue
	{
		public string Name;
		public object Data;

		public RegValue(string name, object data)
		{
			Name = name;
			Data = data;
		}
	}

	/// <summary>
	/// One [key] section of the file with its values.
	/// </summary>
	internal class RegKeyData
	{
		public string Path;
		public List<RegValue> Values = new List<RegValue>();

		public RegKeyData(string path)
		{
			Path = path;
		}

		public RegValue Find(string name)
		{
			return Values.FirstOrDefault(v => string.Equals(v.Name, name ?? "", StringComparison.OrdinalIgnoreCase));
		}
	}

	/// <summary>
	/// The registry file: reads and writes the .reg text form.
	/// </summary>
	internal class RegFile
	{
		private const string Header = "Windows Registry Editor Version 5.00";
		public List<RegKeyData> Keys = new List<RegKeyData>();

		private static string FileName
		{
			get { return Environment.GetEnvironmentVariable("REGISTRY_FILE") ?? "registry.reg"; }
		}

		public static RegFile Load()
		{
			RegFile file = new RegFile();
			if (!File.Exists(FileName))
				return file;
			RegKeyData key = null;
			foreach (string raw in File.ReadAllLines(FileName))
			{
				string line = raw.Trim();
				if (line.StartsWith("[") && line.EndsWith("]"))
				{
					key = new RegKeyData(line.Substring(1, line.Length - 2).Trim('\\'));
					file.Keys.Add(key);
				}
				else if (key != null && (line.StartsWith("\"") || line.StartsWith("@=")))
				{
					int at = 0;
					string name = line[0] == '@' ? "" : ReadQuoted(line, ref at);
					string data = line.Substring(line.IndexOf('=', line[0] == '@' ? 0 : at) + 1).Trim();
					if (data.StartsWith("dword:", StringComparison.OrdinalIgnoreCase))
						key.Values.Add(new RegValue(name, unchecked((int) Convert.ToUInt32(data.Substring(6), 16))));
					else if (data.StartsWith("\""))
					{
						at = 0;
						key.Values.Add(new RegValue(name, ReadQuoted(data, ref at)));
					}
				}
			}
			return file;
		}

		public void Save()
		{
			StringBuilder text = new StringBuilder(Header + "\r\n");
			foreach (RegKeyData key in Keys)
			{
				text.Append("\r\n[" + key.Path + "]\r\n");
				foreach (RegValue value in key.Values)
				{
					text.Append(value.Name.Length == 0 ? "@" : Quote(value.Name));
					text.Append(value.Data is int ? "=dword:" + ((int) value.Data).ToString("x8") : "=" + Quote((string) value.Data));
					text.Append("\r\n");
				}
			}
			File.WriteAllText(FileName, text.ToString());
		}

		/// <summary>
		/// Finds the key's own section by its full path, or null.
		/// </summary>
		public RegKeyData Find(string path)
		{
			return Keys.FirstOrDefault(k => string.Equals(k.Path, path, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// A key exists when it has a section, or when a section lies below it.
		/// </summary>
		public bool Exists(string path)
		{
			return Keys.Any(k => string.Equals(k.Path, path, StringComparison.OrdinalIgnoreCase)
				|| k.Path.StartsWith(path + "\\", StringComparison.OrdinalIgnoreCase));
		}

		private static string Quote(string text)
		{
			return "\"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
		}

		/// <summary>
		/// Reads the quoted string that starts at index at, undoing \\ and \" escapes, and leaves at
		/// just past its closing quote.
		/// </summary>
		private static string ReadQuoted(string line, ref int at)
		{
			StringBuilder text = new StringBuilder();
			for (at++; at < line.Length && line[at] != '"'; at++)
			{
				if (line[at] == '\\' && at + 1 < line.Length)
					at++;
				text.Append(line[at]);
			}
			at++;
			return text.ToString();
		}
	}
}

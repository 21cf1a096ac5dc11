// Stand-in for OpenNETCF's Win32 registry classes and its Process class (outside code that no
// registry serves): each member hands on to the desktop's own registry or process classes.
using System;

namespace OpenNETCF.Win32
{
	public static class Registry
	{
		public static readonly RegistryKey LocalMachine = new RegistryKey(Microsoft.Win32.Registry.LocalMachine);
	}

	public class RegistryKey
	{
		private readonly Microsoft.Win32.RegistryKey key;

		internal RegistryKey(Microsoft.Win32.RegistryKey key)
		{
			this.key = key;
		}

		private static RegistryKey Wrap(Microsoft.Win32.RegistryKey key)
		{
			return key == null ? null : new RegistryKey(key);
		}

		public RegistryKey OpenSubKey(string name)
		{
			return Wrap(key.OpenSubKey(name));
		}

		public RegistryKey OpenSubKey(string name, bool writable)
		{
			return Wrap(key.OpenSubKey(name, writable));
		}

		public RegistryKey CreateSubKey(string name)
		{
			return Wrap(key.CreateSubKey(name));
		}

		public void SetValue(string name, object value)
		{
			key.SetValue(name, value);
		}

		public object GetValue(string name, object defaultValue)
		{
			return key.GetValue(name, defaultValue);
		}
	}
}

namespace OpenNETCF.Diagnostics
{
	using System.Diagnostics;

	public class Process
	{
		public Process()
		{
			StartInfo = new ProcessStartInfo();
		}

		public ProcessStartInfo StartInfo { get; private set; }

		/// <summary>
		/// Opens the file with the program the desktop chooses for it, through xdg-open: Mono's
		/// own shell execute refuses documents here. The device's backslashes become slashes.
		/// </summary>
		public bool Start()
		{
			string file = StartInfo.FileName.Replace('\\', System.IO.Path.DirectorySeparatorChar);
			ProcessStartInfo info = new ProcessStartInfo("xdg-open", "\"" + file + "\"");
			info.UseShellExecute = false;
			return System.Diagnostics.Process.Start(info) != null;
		}
	}
}

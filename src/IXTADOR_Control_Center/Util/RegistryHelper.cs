using Microsoft.Win32;

namespace ElriRo.Util
{
	public static class RegistryHelper
	{
		/// <summary>
		/// Returns the value, or null when the key or the value is missing.
		/// </summary>
		public static object GetValue(RegistryHive hive, string keyPath, string valueName)
		{
			using (var baseKey = RegistryKey.OpenBaseKey(hive, RegistryView.Default))
			using (var key = baseKey.OpenSubKey(keyPath))
			{
				return key?.GetValue(valueName);
			}
		}

		/// <summary>
		/// Writes the value, creating the key when it is missing.
		/// </summary>
		public static void SetValue(RegistryHive hive, string keyPath, string valueName, object value, RegistryValueKind valueKind)
		{
			using (var baseKey = RegistryKey.OpenBaseKey(hive, RegistryView.Default))
			using (var key = baseKey.CreateSubKey(keyPath))
			{
				key.SetValue(valueName, value, valueKind);
			}
		}
	}
}

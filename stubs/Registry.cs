// Stand-in for the vendor's HS.Utilities library (not available): reads a value from the real registry.
using System;
using Microsoft.Win32;

namespace HS.Utilities
{
	public class Registry
	{
		public string Read_RegistryValue(RegistryHive hive, string valueName, string keyPath, bool flag)
		{
			RegistryKey objKey = RegistryKey.OpenBaseKey(hive, RegistryView.Default).OpenSubKey(keyPath);

			if (objKey == null)
			{
				return "";
			}

			object objValue = objKey.GetValue(valueName);
			objKey.Close();

			return objValue == null ? "" : objValue.ToString();
		}
	}
}

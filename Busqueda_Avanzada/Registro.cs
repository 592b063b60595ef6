/*
 * Stores and reads string values in per-application, per-section subkeys of HKCU; SaveSetting
 * creates the subkey when absent, while GetSetting returns the caller's default when the subkey or
 * value is missing.
 */
using Microsoft.Win32;

namespace Busqueda_Avanzada
{
    class Registro
    {
		/// <summary>
		/// Writes under the same HKCU key layout that VB's SaveSetting uses, so both can share
		/// values.
		/// </summary>
		public static void SaveSetting(string appName, string section, string key, string setting)
        {
			Microsoft.Win32.RegistryKey hkcu = Microsoft.Win32.Registry.CurrentUser;
			Microsoft.Win32.RegistryKey aKey = hkcu.CreateSubKey(@"Software\VB and VBA Program Settings\" + appName + @"\" + section);
			aKey.SetValue(key, setting);
			aKey.Close();
        }
        public static string GetSetting(string appName, string section, string key, string sDefault)
        {
			Microsoft.Win32.RegistryKey hkcu = Microsoft.Win32.Registry.CurrentUser;
		
			Microsoft.Win32.RegistryKey aKey = hkcu.OpenSubKey(@"Software\VB and VBA Program Settings\" + appName + @"\" + section);
			string setting = sDefault;
			if (aKey != null)
			{
				// A value stored under a non-string registry type, such as a DWORD, makes this
				// cast throw InvalidCastException.
				setting = (string)aKey.GetValue(key, sDefault);
				aKey.Close();
			}
            return setting;
        }
    }
}

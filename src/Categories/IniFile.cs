/*
 * Wraps the Windows profile-string API to read, write and delete entries in one INI file whose
 * full path is fixed at construction. Every method uses a section named after the executing
 * assembly when section is null. Deletions are writes with a null key or value, which the API
 * treats as removal. ReadWithDefault writes the default back, so a first read fills in the file.
 */
using System.Runtime.InteropServices;

namespace App.Categories
{
    internal class IniFile
    {

        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")] private static extern long WritePrivateProfileString(string section, string key, string value, string filePath);
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")] private static extern int GetPrivateProfileString(string section, string key, string defaultValue, System.Text.StringBuilder result, int size, string filePath);
        /// <summary>
        /// EXE, the executing assembly's name, is both the default section and the base of the
        /// default file name.
        /// </summary>
        string Path; string EXE = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
        public IniFile(string iniPath = null) 
        {
            // FileInfo resolves a relative path against the current working directory, so Path is
            // stored as an absolute path.
            Path = new System.IO.FileInfo(iniPath ?? EXE + App.Resources.StringTable.StringEntry59()).FullName.ToString();
        }
        public string ReadValue(string key, string section = null)
        {
            // Values longer than 254 characters come back truncated, because the 255-character
            // buffer also holds the terminating null.
            System.Text.StringBuilder result = new System.Text.StringBuilder(255);
            GetPrivateProfileString(section ?? EXE, key, App.Resources.StringTable.StringEntry0(), result, 255, Path);
            return result.ToString();
        }

        public string ReadWithDefault(string key, string section, string defaultValue = "")
        {
            System.Text.StringBuilder result = new System.Text.StringBuilder(255);
            GetPrivateProfileString(section ?? EXE, key, App.Resources.StringTable.StringEntry0(), result, 255, Path);
            // A missing key and a key present with an empty value are both treated as empty, and
            // both get defaultValue written to the file.
            if (string.IsNullOrEmpty(result.ToString())) {
                WriteValue(key, defaultValue, section);
                return defaultValue;
            }
            else
                return result.ToString();
        }

        public void WriteValue(string key, string value, string section = null)
        {
            WritePrivateProfileString(section ?? EXE, key, value, Path); 
        }

        public void DeleteKey(string key, string section = null)
        {
            WriteValue(key, null, section ?? EXE);
        }

        public void DeleteSection(string section = null)
        {
            WriteValue(null, null, section ?? EXE);
        }


        /// <summary>
        /// Returns false for a key that exists but holds an empty value.
        /// </summary>
        public bool HasValue(string key, string section = null)
        {
            return ReadValue(key, section).Length > 0;
        }

    }


}

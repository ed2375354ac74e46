/*
 * Keeps the SQL connection settings in memory, loads them from an ini file in the startup folder
 * and writes them back, with the password kept as Triple DES text. LoadSettings is the only place
 * that creates inifile, so it must run before SaveSettings or SaveBackupSettings. Values missing
 * from the file fall back to the caller's arguments or to defaultSet. Encrypt and Decrypt share
 * the key from DeriveKey, so a password saved by one must be read with the same key argument and
 * the same KValue.
 */
namespace App.Categories
{
  public class SettingsManager
  {
    private IniFile inifile;
    /// <summary>
    /// DeriveKey builds every key from this base string, so changing it stops older stored
    /// passwords from decrypting.
    /// </summary>
    private protected static string KValue { get; set; } = App.Resources.StringTable.StringEntry128();

    /// <summary>
    /// BitConverter.ToString gives uppercase hex pairs joined by hyphens; the Replace swaps that
    /// separator using the two table entries, and ToLower lowercases the hex. ASCII encoding turns
    /// non-ASCII characters into '?', so such texts can hash alike.
    /// </summary>
    public static string HashMd5(string text)
    {
      System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
      byte[] bytes = System.Text.Encoding.ASCII.GetBytes(text);
      return System.BitConverter.ToString(md5.ComputeHash(bytes)).Replace(App.Resources.StringTable.StringEntry107(), App.Resources.StringTable.StringEntry0()).ToLower();
    }

    public static string HashSha512(string text)
    {
      System.Security.Cryptography.SHA512CryptoServiceProvider sha512 = new System.Security.Cryptography.SHA512CryptoServiceProvider();
      byte[] bytes = System.Text.Encoding.ASCII.GetBytes(text);
      return System.BitConverter.ToString(sha512.ComputeHash(bytes)).Replace(App.Resources.StringTable.StringEntry107(), App.Resources.StringTable.StringEntry0()).ToLower();
    }
    /// <summary>
    /// Writes the uppercased key into odd positions 1, 3, 5 … 13 of KValue, so at most seven key
    /// characters are used. For example, key "ab" puts 'A' at position 1 and 'B' at position 3. The
    /// result is hashed to 16 bytes with MD5, a valid two-key Triple DES key.
    /// </summary>
    private static byte[] DeriveKey(string key)
    {
      string upperKey = key?.ToUpper() ?? App.Resources.StringTable.StringEntry0();
      string keyValue = KValue;
      if (!string.IsNullOrEmpty(upperKey))
      {
        int position = 1;
        foreach (char ch in upperKey)
        {
          if (position >= 15 || position >= keyValue.Length) break;
          keyValue = keyValue.Remove(position, 1).Insert(position, ch.ToString());
          position += 2;
        }
      }
      using System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
      return md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(keyValue));
    }
    /// <summary>
    /// Null or empty text is replaced by the marker in entry 108, so Decrypt can tell it apart. The
    /// output is the Base64 of PKCS7-padded 8-byte blocks.
    /// </summary>
    public static string Encrypt(string text, string key = "")
    {
      if (string.IsNullOrEmpty(text)) text = App.Resources.StringTable.StringEntry108();
      using System.Security.Cryptography.TripleDESCryptoServiceProvider tripleDes = new System.Security.Cryptography.TripleDESCryptoServiceProvider();
      tripleDes.Key = DeriveKey(key);
      tripleDes.Mode = System.Security.Cryptography.CipherMode.ECB;
      tripleDes.Padding = System.Security.Cryptography.PaddingMode.PKCS7;

      byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text);
      using System.Security.Cryptography.ICryptoTransform encryptor = tripleDes.CreateEncryptor();
      byte[] encrypted = encryptor.TransformFinalBlock(bytes, 0, bytes.Length);
      return System.Convert.ToBase64String(encrypted);
    }
    /// <summary>
    /// Null or empty input is returned unchanged. Malformed Base64 or a wrong key usually throws
    /// here, and LoadSettings catches that.
    /// </summary>
    public static string Decrypt(string cipherText, string key = "")
    {
      if (string.IsNullOrEmpty(cipherText)) return cipherText;
      cipherText = cipherText.Replace(App.Resources.StringTable.StringEntry109(), App.Resources.StringTable.StringEntry110());
      byte[] cipherBytes = System.Convert.FromBase64String(cipherText);
      using System.Security.Cryptography.TripleDESCryptoServiceProvider tripleDes = new System.Security.Cryptography.TripleDESCryptoServiceProvider();
      tripleDes.Key = DeriveKey(key);
      tripleDes.Mode = System.Security.Cryptography.CipherMode.ECB;
      tripleDes.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
      using System.Security.Cryptography.ICryptoTransform cryptoTransform = tripleDes.CreateDecryptor();
      byte[] decBytes = cryptoTransform.TransformFinalBlock(cipherBytes, 0, cipherBytes.Length);
      string decStr = System.Text.Encoding.UTF8.GetString(decBytes);
      // The marker that Encrypt writes for empty text maps back to entry 0.
      return decStr == App.Resources.StringTable.StringEntry108() ? App.Resources.StringTable.StringEntry0() : decStr;
    }

    /// <summary>
    /// sqlSettings holds the current values. defaultSet is never modified and only supplies
    /// fallback values.
    /// </summary>
    private SqlSettings sqlSettings = new SqlSettings();
    private SqlSettings defaultSet = new SqlSettings();
    public class SqlSettings
    {
      public string eMail { get; set; }
      public string BackupPfad { get; set; } = System.Windows.Forms.Application.StartupPath + App.Resources.StringTable.StringEntry202();
      public string Password { get; set; } = App.Resources.StringTable.StringEntry203();
      public string User { get; set; } = App.Resources.StringTable.StringEntry204();
      public bool TrustedConnection { get; set; } = false;
      public string DataBase { get; set; } = App.Resources.StringTable.StringEntry21();
      public string Instanz { get; set; } = App.Resources.StringTable.StringEntry205();
      /// <summary>
      /// 1433 is the default SQL Server port.
      /// </summary>
      public int Port { get; set; } = 1433;
    }

    /// <summary>
    /// Writes each value under its own key entry, each paired with entry 112, the same pairs
    /// LoadSettings reads. The password is encrypted first. It always returns true.
    /// </summary>
    public bool SaveSettings()
    {
      inifile.WriteValue(App.Resources.StringTable.StringEntry111(), sqlSettings.Instanz, App.Resources.StringTable.StringEntry112());
      inifile.WriteValue(App.Resources.StringTable.StringEntry113(), sqlSettings.Port.ToString(), App.Resources.StringTable.StringEntry112());
      inifile.WriteValue(App.Resources.StringTable.StringEntry114(), sqlSettings.DataBase, App.Resources.StringTable.StringEntry112());
      inifile.WriteValue(App.Resources.StringTable.StringEntry115(), sqlSettings.User, App.Resources.StringTable.StringEntry112());
      inifile.WriteValue(App.Resources.StringTable.StringEntry116(), Encrypt(sqlSettings.Password, App.Resources.StringTable.StringEntry0()), App.Resources.StringTable.StringEntry112());
      inifile.WriteValue(App.Resources.StringTable.StringEntry117(), sqlSettings.TrustedConnection.ToString(), App.Resources.StringTable.StringEntry112());
      inifile.WriteValue(App.Resources.StringTable.StringEntry118(), sqlSettings.BackupPfad, App.Resources.StringTable.StringEntry112());
      inifile.WriteValue(App.Resources.StringTable.StringEntry119(), sqlSettings.eMail, App.Resources.StringTable.StringEntry112());
      return true;
    }
    /// <summary>
    /// Uses entry 120 instead of 112, so these two values land apart from SaveSettings' copies.
    /// </summary>
    public void SaveBackupSettings(bool backup)
    {
      inifile.WriteValue(App.Resources.StringTable.StringEntry118(), sqlSettings.BackupPfad, App.Resources.StringTable.StringEntry120());
      inifile.WriteValue(App.Resources.StringTable.StringEntry119(), sqlSettings.eMail, App.Resources.StringTable.StringEntry120());
    }

    /// <summary>
    /// Each ini read falls back to the caller's argument when it is non-null, and otherwise to
    /// defaultSet.
    /// </summary>
    public bool LoadSettings(string instance, string database, string user, string password)
    {
      inifile ??= new IniFile(System.Windows.Forms.Application.StartupPath + App.Resources.StringTable.StringEntry121());

      // Check for existing connection information in the ini file
      sqlSettings.Instanz = inifile.ReadWithDefault(App.Resources.StringTable.StringEntry111(), App.Resources.StringTable.StringEntry112(), instance ?? defaultSet.Instanz);
      sqlSettings.DataBase = inifile.ReadWithDefault(App.Resources.StringTable.StringEntry114(), App.Resources.StringTable.StringEntry112(), database ?? defaultSet.DataBase);
      sqlSettings.User = inifile.ReadWithDefault(App.Resources.StringTable.StringEntry115(), App.Resources.StringTable.StringEntry112(), user ?? defaultSet.User);
      try
      {
        // The fallback is encrypted first so that it survives the Decrypt call just like a stored
        // value.
        sqlSettings.Password = Decrypt(inifile.ReadWithDefault(App.Resources.StringTable.StringEntry116(), App.Resources.StringTable.StringEntry112(), Encrypt(password ?? defaultSet.Password ?? App.Resources.StringTable.StringEntry122(), App.Resources.StringTable.StringEntry0())), App.Resources.StringTable.StringEntry0());
      }
      catch (System.Exception) // Password couldn't be decrypted
      {
        // On a failed decrypt, the fields read after the password keep their previous values.
        System.Windows.Forms.MessageBox.Show(App.Resources.StringTable.StringEntry123(), App.Resources.StringTable.StringEntry124());
        System.Windows.Forms.MessageBox.Show(App.Resources.StringTable.StringEntry125());
        return false;
      }
      // bool.ToString writes "True"/"False", which Convert.ToBoolean reads back. A malformed
      // boolean or port value throws here uncaught.
      sqlSettings.TrustedConnection = System.Convert.ToBoolean(inifile.ReadWithDefault(App.Resources.StringTable.StringEntry117(), App.Resources.StringTable.StringEntry112(), defaultSet.TrustedConnection.ToString()));
      sqlSettings.Port = System.Convert.ToInt32(inifile.ReadWithDefault(App.Resources.StringTable.StringEntry113(), App.Resources.StringTable.StringEntry112(), defaultSet.Port.ToString()));
      sqlSettings.BackupPfad = inifile.ReadWithDefault(App.Resources.StringTable.StringEntry118(), App.Resources.StringTable.StringEntry112(), defaultSet.BackupPfad);
      sqlSettings.eMail = inifile.ReadWithDefault(App.Resources.StringTable.StringEntry119(), App.Resources.StringTable.StringEntry112(), defaultSet.eMail);
      return true;
    }

    // Querries the SQL Browser to find the port of the given instance
    private static int? QueryInstancePort(string host, string instanceName, int timeoutSeconds)
    {
      // Any failure, such as DNS resolution, a receive timeout or an unexpected reply, is
      // swallowed and yields null.
      try
      {
        using System.Net.Sockets.UdpClient udpClient = new System.Net.Sockets.UdpClient();

        udpClient.Client.ReceiveTimeout = timeoutSeconds * 1000;
        udpClient.Client.SendTimeout = timeoutSeconds * 1000;
        byte[] sendBytes = System.Text.Encoding.ASCII.GetBytes(App.Resources.StringTable.StringEntry126() + instanceName);
        // Set port of the SQL Browser
        System.Net.IPEndPoint sendEndpoint = new System.Net.IPEndPoint(System.Net.Dns.GetHostAddresses(host)[0], 1434);
        // Query the server
        udpClient.Send(sendBytes, sendBytes.Length, sendEndpoint);
        byte[] bytes = udpClient.Receive(ref sendEndpoint);
        string receiveString = System.Text.Encoding.ASCII.GetString(bytes);
        // Parse the received data
        string[] rcvsplit = receiveString.Split(';');
        // Find port
        for (int i = 0; i < rcvsplit.Length - 1; i++)
        {
          // The reply is a ';'-separated list of names and values. The loop stops one item early
          // so that i + 1 is always valid, and it returns the value after the first name matching
          // entry 127 that parses as an int.
          if (rcvsplit[i].Equals(App.Resources.StringTable.StringEntry127(), System.StringComparison.OrdinalIgnoreCase))
          {
            if (int.TryParse(rcvsplit[i + 1], out int result))
            {
              return result;
            }
          }
        }
      }
      catch
      {
      }
      return null; // Couldn't find the port
    }
  }
}

/*
 * Exercises IniFile reads, writes and deletes against a throwaway file in the temp folder, then
 * SettingsManager's hashing, encryption, loading and saving against the settings file beside the
 * running program. The settings path, section and key names come from the string table, so the
 * tests compare against whatever those entries return rather than against literal names. xUnit
 * makes a new instance for each test, and Dispose removes both files afterwards, so every settings
 * test starts with no settings file at all.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using App.Categories;
using Xunit;
using Entries = App.Resources.StringTable;

namespace App.Tests
{
    /// <summary>
    /// IniFile on the profile-string stand-in, and the settings that SettingsManager keeps in it.
    /// </summary>
    public class IniSettingsTests : IDisposable
    {
        /// <summary>
        /// A new GUID file name per test instance keeps the IniFile tests from seeing each other's
        /// keys.
        /// </summary>
        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ini");
        /// <summary>
        /// Fixed file that SettingsManager loads from and saves to; unlike the temp file it is the
        /// same for every test, hence the deletion in Dispose.
        /// </summary>
        private readonly string settingsPath = Application.StartupPath + Entries.StringEntry121();
        private readonly string section = Entries.StringEntry112();

        public void Dispose()
        {
            // File.Delete does not throw for a file that was never created, so tests that touch
            // only one of the two files still clean up.
            File.Delete(this.path);
            File.Delete(this.settingsPath);
        }

        [Fact]
        public void WriteValue_and_ReadValue_keep_sections_apart_with_the_assembly_name_by_default()
        {
            IniFile ini = new IniFile(this.path);
            // Reading before anything is written, while the file does not exist yet, yields the
            // empty string rather than an error.
            Assert.Equal(string.Empty, ini.ReadValue("Key"));
            ini.WriteValue("Key", "first");
            ini.WriteValue("Key", " other ", "Section");
            // Overwrites "first" in the default section; the copy written to "Section" stays
            // separate.
            ini.WriteValue("Key", "second");
            ini.WriteValue("Long", new string('x', 300));
            // Asking for section "Setup" by name finds the value written without a section, so
            // that is the default section.
            Assert.Equal("second", ini.ReadValue("Key", "Setup"));
            // Surrounding spaces are dropped on read: " other " comes back as "other".
            Assert.Equal("other", ini.ReadValue("Key", "Section"));
            // Reads are capped: 300 characters written, 254 returned.
            Assert.Equal(254, ini.ReadValue("Long").Length);
            Assert.Equal(string.Empty, ini.ReadValue("Key", "Missing"));
        }

        [Fact]
        public void ReadWithDefault_writes_the_default_back_for_a_missing_or_empty_key()
        {
            IniFile ini = new IniFile(this.path);
            ini.WriteValue("Empty", string.Empty, "S");
            ini.WriteValue("Set", "value", "S");
            Assert.Equal("default", ini.ReadWithDefault("Missing", "S", "default"));
            // An empty stored value counts as missing, so the default wins here too.
            Assert.Equal("default", ini.ReadWithDefault("Empty", "S", "default"));
            Assert.Equal("value", ini.ReadWithDefault("Set", "S", "default"));
            // Reading the raw keys afterwards shows the default was written back for Missing and
            // Empty, while Set kept its own value.
            Assert.Equal(new[] { "default", "default", "value" }, new[] { "Missing", "Empty", "Set" }.Select(k => ini.ReadValue(k, "S")));
        }

        [Fact]
        public void DeleteKey_and_DeleteSection_remove_what_HasValue_then_misses()
        {
            IniFile ini = new IniFile(this.path);
            ini.WriteValue("A", "1");
            ini.WriteValue("B", "2");
            ini.WriteValue("Empty", string.Empty);
            ini.WriteValue("C", "3", "Other");
            // A key written with an empty value does not count as present.
            Assert.False(ini.HasValue("Empty"));
            ini.DeleteKey("A");
            Assert.False(ini.HasValue("A"));
            Assert.True(ini.HasValue("B"));
            // Without a section argument only the default section is removed; "Other" survives, as
            // the next assert checks.
            ini.DeleteSection();
            Assert.False(ini.HasValue("B"));
            Assert.True(ini.HasValue("C", "Other"));
        }

        [Fact]
        public void Hashes_are_the_lower_case_hex_digests()
        {
            string md5 = SettingsManager.HashMd5("abc");
            string sha512 = SettingsManager.HashSha512("abc");
            // ToLowerInvariant leaving the text unchanged proves no upper-case hex letters appear.
            Assert.Equal(md5.ToLowerInvariant(), md5);
            // Hex digits only: the separator that the hashes drop is a hidden string.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", new string(md5.Where(Uri.IsHexDigit).ToArray()));
            // The SHA-512 digest of "abc" is compared the same way, after dropping every non-hex
            // character.
            Assert.Equal("ddaf35a193617abacc417349ae20413112e6fa4e89a97ea20a9eeee64b55d39a2192992a274fc1a836ba3c23a3feebbd454d4423643ce80e2a9ac94fa54ca49f",
                new string(sha512.Where(Uri.IsHexDigit).ToArray()));
        }

        [Fact]
        public void Encrypt_and_Decrypt_round_trip_with_and_without_a_key()
        {
            string withKey = SettingsManager.Encrypt("secret", "key");
            Assert.Equal("secret", SettingsManager.Decrypt(SettingsManager.Encrypt("secret")));
            // Keyed and unkeyed results differ, so the key really changes the encrypted text.
            Assert.NotEqual(SettingsManager.Encrypt("secret"), withKey);
            // Decrypting with "KEY" recovers text encrypted with "key", so key case makes no
            // difference here.
            Assert.Equal("secret", SettingsManager.Decrypt(withKey, "KEY"));
            Assert.Equal(string.Empty, SettingsManager.Decrypt(SettingsManager.Encrypt(string.Empty)));
            // Empty input decrypts to empty without throwing, just as the encrypted empty string
            // above does.
            Assert.Equal(string.Empty, SettingsManager.Decrypt(string.Empty));
        }

        [Fact]
        public void Decrypt_fails_for_a_wrong_key_or_broken_text()
        {
            // ThrowsAny also accepts subtypes of CryptographicException, whichever one a wrong key
            // raises.
            Assert.ThrowsAny<CryptographicException>(() => SettingsManager.Decrypt(SettingsManager.Encrypt("secret", "key"), "other"));
            // Text that cannot be decoded fails with FormatException instead of a cryptographic
            // error.
            Assert.Throws<FormatException>(() => SettingsManager.Decrypt("broken"));
        }

        [Fact]
        public void LoadSettings_on_a_fresh_file_writes_the_defaults_back()
        {
            // With no settings file yet, loading succeeds and must leave every default in the
            // file, checked key by key below.
            Assert.True(new SettingsManager().LoadSettings(null, null, null, null));
            IniFile ini = new IniFile(this.settingsPath);
            Assert.Equal(Entries.StringEntry205(), ini.ReadValue(Entries.StringEntry111(), this.section));
            Assert.Equal(Entries.StringEntry21(), ini.ReadValue(Entries.StringEntry114(), this.section));
            Assert.Equal(Entries.StringEntry204(), ini.ReadValue(Entries.StringEntry115(), this.section));
            // The password default is stored encrypted, so it is compared after Decrypt.
            Assert.Equal(Entries.StringEntry203(), SettingsManager.Decrypt(ini.ReadValue(Entries.StringEntry116(), this.section)));
            Assert.Equal("False", ini.ReadValue(Entries.StringEntry117(), this.section));
            Assert.Equal("1433", ini.ReadValue(Entries.StringEntry113(), this.section));
            // The path default is rooted at the program's start folder.
            Assert.Equal(Application.StartupPath + Entries.StringEntry202(), ini.ReadValue(Entries.StringEntry118(), this.section));
        }

        [Fact]
        public void LoadSettings_shows_two_messages_and_fails_when_the_password_cannot_be_decrypted()
        {
            // An undecodable password makes the load fail, which is the case this test drives.
            new IniFile(this.settingsPath).WriteValue(Entries.StringEntry116(), "broken", this.section);
            bool loaded = true;
            // One OK answer for each of the two messages the failed load shows, in the order
            // asserted below.
            ProgramRun run = new ProgramRun().Answer("OK").Answer("OK");
            run.Run(() => loaded = new SettingsManager().LoadSettings(null, null, null, null));
            Assert.False(loaded);
            Assert.Equal(new[] { Entries.StringEntry123(), Entries.StringEntry125() }, run.Messages);
        }

        [Fact]
        public void SaveSettings_and_SaveBackupSettings_write_what_a_load_read()
        {
            IniFile ini = new IniFile(this.settingsPath);
            ini.WriteValue(Entries.StringEntry111(), "Instance", this.section);
            ini.WriteValue(Entries.StringEntry113(), "1500", this.section);
            ini.WriteValue(Entries.StringEntry119(), "mail@example.org", this.section);
            ini.WriteValue(Entries.StringEntry116(), SettingsManager.Encrypt("stored"), this.section);
            // Two managers in turn: the first loads the values written above, the second loads
            // what the first saved.
            foreach (SettingsManager manager in new[] { new SettingsManager(), new SettingsManager() })
            {
                // The second load reads back what the first one saved.
                Assert.True(manager.LoadSettings(null, null, null, null));
                // Deleting the file before saving proves the save writes every value itself rather
                // than leaving earlier ones behind.
                File.Delete(this.settingsPath);
                Assert.True(manager.SaveSettings());
                // The backup save writes the second section that the last two asserts read.
                manager.SaveBackupSettings(true);
                Assert.Equal("Instance", ini.ReadValue(Entries.StringEntry111(), this.section));
                Assert.Equal("1500", ini.ReadValue(Entries.StringEntry113(), this.section));
                Assert.Equal("stored", SettingsManager.Decrypt(ini.ReadValue(Entries.StringEntry116(), this.section)));
                // The mail value and the path come from that second section; the path there is the
                // default that the load filled in.
                Assert.Equal("mail@example.org", ini.ReadValue(Entries.StringEntry119(), Entries.StringEntry120()));
                Assert.Equal(Application.StartupPath + Entries.StringEntry202(), ini.ReadValue(Entries.StringEntry118(), Entries.StringEntry120()));
            }
        }
    }
}

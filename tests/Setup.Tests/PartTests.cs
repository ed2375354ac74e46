/*
 * Each test drives one part of the program directly rather than running it from Startup.Main.
 * Downloads go to a LocalServer made in a using block, so leaving the block closes it and the same
 * call then takes the unreachable branch. Window code runs inside ProgramRun.Run, so its controls
 * live on that helper's single shared thread. Each test instance makes its own temp folder in the
 * constructor and deletes it in Dispose, and some tests point static paths at it. Parallel runs
 * are turned off for the assembly, so these statics and the fixed server address are never used by
 * two tests at once.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using App.Categories;
using App.Setup;
using Xunit;
using Entries = App.Resources.StringTable;
using Letters = TextTable.StringTable;

namespace App.Tests
{
    /// <summary>
    /// The parts that the windows and the setup helpers call: downloads, the text boxes, the panel
    /// and the SQL Express helpers' branches that run without SQL Server. Controls are made on the
    /// thread of ProgramRun, where the program's windows run.
    /// </summary>
    public class PartTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no dashes, so each instance gets a new folder
        /// and files left by one test cannot satisfy another's checks.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "setup-tests-" + Guid.NewGuid().ToString("N"));

        public PartTests()
        {
            Directory.CreateDirectory(this.folder);
        }

        public void Dispose()
        {
            // The recursive delete also removes subfolders the tests create, such as the setup
            // folder and anything written into it.
            Directory.Delete(this.folder, true);
        }

        [Fact]
        public void DownloadText_returns_a_served_text_and_empty_when_the_server_is_unreachable()
        {
            using (LocalServer server = new LocalServer())
            {
                server.Files["notes.txt"] = Encoding.UTF8.GetBytes("served text");
                Assert.Equal("served text", ContentDownloader.DownloadText("notes.txt"));
            }
            // After Dispose nothing listens at the address, and the call must return an empty
            // string rather than throw.
            Assert.Equal(string.Empty, ContentDownloader.DownloadText("notes.txt"));
        }

        [Fact]
        public void DownloadFile_saves_a_served_file_and_fails_when_the_server_is_unreachable()
        {
            string path = Path.Combine(this.folder, "saved.bin");
            byte[] data = { 0, 1, 2, 255 };
            using (LocalServer server = new LocalServer())
            {
                server.Files["data.bin"] = data;
                ContentDownloader.DownloadFile("data.bin", path);
            }
            // The file is read after the server is closed, so the download had fully finished and
            // been written before DownloadFile returned.
            Assert.Equal(data, File.ReadAllBytes(path));
            File.Delete(path);
            // With no server the call must throw WebException and must not leave a partial or
            // empty file at the path.
            Assert.Throws<System.Net.WebException>(() => ContentDownloader.DownloadFile("data.bin", path));
            Assert.False(File.Exists(path));
        }

        [Fact]
        public void ApplyText_puts_rtf_as_rtf_and_any_other_text_as_plain_text()
        {
            new ProgramRun().Run(() =>
            {
                RichTextBox box = new RichTextBox();
                // The text starts with the RTF header, so it loads as RTF and only the visible
                // word remains; Trim drops the trailing paragraph break.
                DatabaseSettingsForm.ApplyText(box, @"{\rtf1\ansi Formatted\par}");
                Assert.Equal("Formatted", box.Text.Trim());
                // The RTF marker appears here but not at the start, so the text must come back
                // unchanged as plain text.
                DatabaseSettingsForm.ApplyText(box, @"Plain {\rtf1 text");
                Assert.Equal(@"Plain {\rtf1 text", box.Text);
            });
        }

        [Fact]
        public void TermsTextBox_fetches_a_document_once_and_then_reads_the_kept_file()
        {
            // TermsTextBox keeps its fetched documents in this static folder, so the test resets
            // it in finally to keep it from reaching later tests.
            Startup.basicplanpfad = this.folder;
            try
            {
                // A failed fetch keeps nothing, so the next set fetches again.
                new ProgramRun().Run(() => new TermsTextBox().Pfad = "terms");
                using (LocalServer server = new LocalServer())
                {
                    // The box requests its given name plus the suffix from Letters.a(), so the
                    // served file is stored under that full name.
                    server.Files["terms" + Letters.a()] = Encoding.UTF8.GetBytes("Terms");
                    new ProgramRun().Run(() =>
                    {
                        TermsTextBox box = new TermsTextBox();
                        box.Pfad = "terms";
                        Assert.Equal("Terms", box.Text);
                        box.Pfad = "terms";
                        Assert.Equal("Terms", box.Text);
                    });
                    // A single request proves that the second set read the kept file. It also
                    // shows the earlier failed fetch had kept nothing, so a new fetch was needed.
                    Assert.Equal(new[] { "terms" + Letters.a() }, server.Requested);
                }
                // The kept file still holds the served text after the server is gone.
                Assert.Equal("Terms", File.ReadAllText(Path.Combine(this.folder, "terms" + Letters.a())));
            }
            finally
            {
                Startup.basicplanpfad = null;
            }
        }

        [Fact]
        public void TransparentPanel_keeps_alpha_in_range_and_paints_its_background_with_it()
        {
            new ProgramRun().Run(() =>
            {
                TransparentPanel panel = new TransparentPanel { Size = new Size(10, 10), BackColor = Color.Red };
                // Out-of-range values are clamped, not rejected: 300 becomes 255 and -1 becomes 0.
                panel.Alpha = 300;
                Assert.Equal(255, panel.Alpha);
                panel.Alpha = -1;
                Assert.Equal(0, panel.Alpha);
                panel.Alpha = 100;
                using (Bitmap bitmap = new Bitmap(10, 10))
                {
                    panel.DrawToBitmap(bitmap, new Rectangle(0, 0, 10, 10));
                    Color pixel = bitmap.GetPixel(5, 5);
                    // With Alpha 100 the painted pixel has alpha 100 and stays pure red; R is only
                    // checked to be above 250 to allow for rounding in drawing.
                    Assert.Equal(100, pixel.A);
                    Assert.True(pixel.R > 250 && pixel.G == 0 && pixel.B == 0, pixel.ToString());
                }
            });
        }

        [Fact]
        public void RestoreDatabaseAsync_with_a_missing_backup_file_shows_its_message_and_returns()
        {
            string missing = Path.Combine(this.folder, "missing.bak");
            // The missing backup makes the method show one message box; Answer("OK") notes its
            // text and presses OK.
            ProgramRun run = new ProgramRun().Answer("OK");
            run.Run(() => Assert.True(SqlSetup.RestoreDatabaseAsync("unused", missing).IsCompleted));
            Assert.Equal(new[] { Entries.StringEntry186() + missing + Entries.StringEntry187() }, run.Messages);
        }

        [Fact]
        public void InstallMediaAsync_runs_the_extraction_without_blocking_its_caller()
        {
            SqlSetup.ProgramPfad = this.folder;
            string install = Path.Combine(this.folder, Entries.StringEntry152());
            string extractor = Path.Combine(install, Entries.StringEntry162());
            Directory.CreateDirectory(install);
            // The extractor is a shell script that sleeps one second and then creates a file named
            // like itself in a subfolder; chmod makes it executable.
            File.WriteAllText(extractor, "#!/bin/sh\nsleep 1\ntouch '" + Path.Combine(install, Entries.StringEntry163(), Entries.StringEntry162()) + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + extractor).WaitForExit();
            new ProgramRun().Run(() =>
            {
                System.Threading.Tasks.Task<bool> media = SqlSetup.InstallMediaAsync();
                // The one-second sleep keeps the task running after the call returns, and DoEvents
                // pumps the window thread so continuations posted there can run.
                Assert.False(media.IsCompleted);
                while (!media.IsCompleted)
                    Application.DoEvents();
                Assert.True(media.Result);
            }, 20);
        }

        [Fact]
        public void WaitForConnectionAsync_answers_false_when_no_server_answers()
        {
            // No server has this instance name, so the wait must end with false.
            Assert.False(SqlSetup.WaitForConnectionAsync("NoSuchInstance").Result);
        }

        [Fact]
        public void LaunchScriptAsync_writes_its_script_into_the_setup_folder_only_when_missing()
        {
            string script = Path.Combine(this.folder, Entries.StringEntry152(), Entries.StringEntry153());
            Directory.CreateDirectory(Path.GetDirectoryName(script));
            this.LaunchScript();
            Assert.Equal(Entries.StringEntry154(), File.ReadAllText(script));
            // Overwriting the script and calling again shows that an existing script is left as it
            // is.
            File.WriteAllText(script, "kept");
            this.LaunchScript();
            Assert.Equal("kept", File.ReadAllText(script));
        }

        private void LaunchScript()
        {
            // Wait wraps a task failure in AggregateException, and only that is caught, so the
            // test still checks the script the method wrote before it launched it.
            try
            {
                SqlSetup.LaunchScriptAsync(this.folder).Wait();
            }
            catch (AggregateException)
            {
                // The Windows program that runs the script is not on this machine.
            }
        }
    }
}

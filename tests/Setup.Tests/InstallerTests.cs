/*
 * Drives the installer end to end. In-process runs register, with ProgramRun, a handler for each
 * form type as it appears and answers for message boxes, while scenarios that end the process run
 * Program in a child mono process and compare its printed lines. A LocalServer per test instance
 * serves, by name from its Files dictionary, the package, documents and notes the installer
 * downloads. Each test works in its own temp folder whose "target" subfolder is left for the
 * installer to create. A tiny executable, compiled once on demand, serves as the installed program
 * and proves that it was started by writing a "started" file beside itself.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using App.Categories;
using App.Setup;
using Xunit;
using Entries = App.Resources.StringTable;
using Letters = TextTable.StringTable;

namespace App.Tests
{
    /// <summary>
    /// What the installer does, each run from the program's start against a local download server.
    /// </summary>
    public class InstallerTests : IDisposable
    {
        /// <summary>The stand-in for the installed program: run, it leaves the file "started" beside itself.</summary>
        private static readonly Lazy<byte[]> InstalledProgram = new Lazy<byte[]>(() =>
        {
            // Compiled only when a test first needs it, and only once for all tests, since the
            // Lazy is static; the bytes are kept and the temp file removed.
            string path = Path.GetTempFileName();
            System.CodeDom.Compiler.CompilerResults results = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(
                new System.CodeDom.Compiler.CompilerParameters { GenerateExecutable = true, OutputAssembly = path },
                "static class Installed { static void Main() { System.IO.File.WriteAllText(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, \"started\"), \"\"); } }");
            // A compile error fails the test here instead of producing an unusable program later.
            Assert.Empty(results.Errors);
            byte[] program = File.ReadAllBytes(path);
            File.Delete(path);
            return program;
        });

        private readonly LocalServer server = new LocalServer();
        /// <summary>
        /// A unique folder per test instance; Dispose deletes it recursively, together with
        /// everything installed into it.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "setup-tests-" + Guid.NewGuid().ToString("N"));
        private readonly string target;

        public InstallerTests()
        {
            Directory.CreateDirectory(this.folder);
            // Only the path is set; the folder itself is not created, so the checks see a new
            // folder and the install has to make it.
            this.target = Path.Combine(this.folder, "target");
        }

        public void Dispose()
        {
            this.server.Dispose();
            Directory.Delete(this.folder, true);
        }

        [Fact]
        public void Closing_the_welcome_dialog_without_accepting_ends_the_program()
        {
            // Declining ends the process, so this scenario runs in a child and only its exit line
            // is checked.
            string[] output = RunChild("decline");
            Assert.Equal("exit 0", output.Last());
        }

        [Fact]
        public void Welcome_go_button_follows_the_terms_box_and_the_link_shows_the_fetched_document()
        {
            // Serves the terms document that the welcome link fetches.
            this.server.Files[Letters.d() + Letters.a()] = LocalServer.Rtf("Linked terms");
            string shown = null;
            new ProgramRun()
                .On<WelcomeForm>(f =>
                {
                    CheckBox terms = ProgramRun.Field<CheckBox>(f, "chNutzungsbedingungen");
                    Button go = ProgramRun.Field<Button>(f, "btnGo");
                    // The go button starts disabled and follows the box, its caption switching
                    // between two texts.
                    Assert.False(go.Enabled);
                    terms.Checked = true;
                    Assert.True(go.Enabled);
                    Assert.Equal(Letters.D(), go.Text);
                    terms.Checked = false;
                    Assert.False(go.Enabled);
                    Assert.Equal(Letters.c(), go.Text);
                    // Clicking the link label opens the document window, handled next, with the
                    // fetched text.
                    ProgramRun.Click(ProgramRun.Field<Label>(f, "label5"));
                })
                .On<DatabaseSettingsForm>(f =>
                {
                    shown = ProgramRun.Field<RichTextBox>(f, "tNutzungsbedingungen").Text;
                    f.Close();
                })
                .Accept()
                .On<InstallerForm>(f => f.Close())
                .Run();
            // Trim allows for whitespace that the RichTextBox keeps around the document's text.
            Assert.Equal("Linked terms", shown.Trim());
        }

        [Fact]
        public void Target_folder_check_shows_start_only_for_a_new_folder_that_can_be_made()
        {
            string full = Path.Combine(this.folder, "full");
            // One subfolder plus one file gives two entries, the count that the first expected
            // message is formatted with.
            Directory.CreateDirectory(Path.Combine(full, "sub"));
            File.WriteAllText(Path.Combine(full, "file"), string.Empty);
            string empty = Path.Combine(this.folder, "empty");
            Directory.CreateDirectory(empty);
            List<string> seen = new List<string>();
            new ProgramRun()
                .Accept()
                .On<InstallerForm>(f =>
                {
                    Label status = ProgramRun.Field<Label>(f, "lblStatusErrorPfad");
                    // Four cases in turn: a non-empty folder, an existing empty folder, empty text
                    // and a new folder.
                    foreach (string path in new[] { full, empty, string.Empty, this.target })
                    {
                        ProgramRun.Field<TextBox>(f, "tProgramPfad").Text = path;
                        // The message must lie wholly inside its container, whichever text it
                        // shows.
                        Assert.True(status.Parent.ClientRectangle.Contains(status.Bounds), "message at " + status.Bounds);
                        seen.Add((status.Visible ? status.Text : "no message") + ", start " + ProgramRun.Field<Button>(f, "btnStart").Visible);
                    }
                    f.Close();
                })
                .Run();
            Assert.Equal(new[]
            {
                string.Format(Entries.StringEntry66(), 2) + ", start False",
                Entries.StringEntry67() + ", start False",
                Entries.StringEntry69() + ", start False",
                "no message, start True",
            }, seen);
            // Checking a new folder must not create it.
            Assert.False(Directory.Exists(this.target));
        }

        [Fact]
        public void Install_extracts_the_downloaded_package_and_opens_the_completion_window()
        {
            this.ServeProgramPackage();
            string completionPath = null;
            int progress = -1;
            new ProgramRun()
                .Accept()
                .On<InstallerForm>(f => this.StartInstall(f, this.target))
                .On<TermsForm>(f =>
                {
                    completionPath = f.ProgrammPfad;
                    // Application.OpenForms finds the installer window, still open behind the
                    // completion window, to read its progress.
                    progress = ProgramRun.Field<ProgressBar>(Application.OpenForms.OfType<InstallerForm>().Single(), "progressBar").Value;
                    f.Close();
                })
                .Run();
            Assert.Equal(this.target, completionPath);
            Assert.Equal(100, progress);
            // Archive folders are recreated under the target: "Daten/beispiel.txt" ends up in
            // target\Daten.
            Assert.Equal("data", File.ReadAllText(Path.Combine(this.target, "Daten", "beispiel.txt")));
            Assert.Equal("help", File.ReadAllText(Path.Combine(this.target, "Hilfe", "liesmich.txt")));
            Assert.True(File.Exists(Path.Combine(this.target, Letters.w())));
        }

        [Fact]
        public void Start_refuses_a_folder_under_the_desktop()
        {
            this.ServeProgramPackage();
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            bool desktopExisted = Directory.Exists(desktop);
            string underDesktop = Path.Combine(desktop, "setup-test-" + Guid.NewGuid().ToString("N"));
            try
            {
                ProgramRun run = new ProgramRun()
                    .Accept()
                    .On<InstallerForm>(f => this.StartInstall(f, underDesktop))
                    .Answer("OK")
                    .On<InstallerForm>(f => f.Close());
                run.Run();
                // Exactly one message, the refusal, answered by the queued OK.
                Assert.Equal(new[] { Entries.StringEntry191() }, run.Messages);
                // The refusal comes before any folder is made.
                Assert.False(Directory.Exists(underDesktop));
            }
            finally
            {
                // GetFolderPath can name a desktop folder that does not exist; if it appeared
                // during the run, it is removed so the machine is left as it was.
                if (!desktopExisted && Directory.Exists(desktop))
                    Directory.Delete(desktop, true);
            }
        }

        [Theory]
        [InlineData("no package")]
        [InlineData("empty package")]
        [InlineData("entry outside the target")]
        public void A_failed_install_shows_its_message_and_resets_the_progress(string package)
        {
            // "no package" leaves nothing under the package name, "empty package" serves zero
            // bytes, and the third zip holds one entry that climbs out of the target.
            if (package == "empty package")
                this.server.Files[LocalServer.PackageName] = new byte[0];
            else if (package == "entry outside the target")
                this.server.Files[LocalServer.PackageName] = LocalServer.Zip(Entry("../outside.txt", "x"), Entry("inside.txt", "y"));
            string state = null;
            ProgramRun run = new ProgramRun()
                .Accept()
                .On<InstallerForm>(f => this.StartInstall(f, this.target))
                .Answer("OK")
                .On<InstallerForm>(f =>
                {
                    state = ProgramRun.Field<Label>(f, "lblStatus").Text + ", " + ProgramRun.Field<ProgressBar>(f, "progressBar").Value
                        + ", start enabled " + ProgramRun.Field<Button>(f, "btnStart").Enabled;
                    f.Close();
                });
            run.Run();
            // Every failure puts the status back, returns progress to 0 and enables start again.
            Assert.Equal(Entries.StringEntry199() + ", 0, start enabled True", state);
            string message = run.Messages.Single();
            if (package == "no package")
                Assert.StartsWith(Entries.StringEntry198() + Entries.StringEntry201(), message);
            else if (package == "empty package")
                Assert.Equal(Entries.StringEntry194(), message);
            else
                Assert.StartsWith(Entries.StringEntry198() + "Archive entry is outside the target directory", message);
            // With the target at folder\target, "../outside.txt" would resolve to
            // folder\outside.txt; its absence shows that the entry was never written.
            Assert.False(File.Exists(Path.Combine(this.folder, "outside.txt")));
        }

        [Fact]
        public void Go_with_start_ticked_starts_the_installed_program_and_ends_the_installer()
        {
            this.ServeProgramPackage();
            this.server.Files[Letters.u()] = LocalServer.Rtf("Completion notes");
            // Runs in a child because the installer ends the process after Go.
            string[] output = RunChild("start", this.target);
            Assert.Equal(new[] { "notes: Completion notes", "message: " + Letters.X(), "exit 0" }, output);
            // Waits for the started program to leave its marker file.
            Assert.True(WaitForFile(Path.Combine(this.target, "started")));
            // A start that fails, as when the elevation prompt is declined, ends the installer too.
            this.server.Files[LocalServer.PackageName] = LocalServer.Zip(Entry("Daten/beispiel.txt", "data"));
            // A second run into a new folder, with a package that lacks the program so the start
            // fails, must print exactly the same lines.
            Assert.Equal(output, RunChild("start", this.target + "2"));
        }

        [Fact]
        public void Go_unticked_ends_after_its_message_and_starts_nothing()
        {
            this.ServeProgramPackage();
            string[] output = RunChild("nostart", this.target);
            // No notes are served, so they begin with the same fallback text that the help window
            // shows.
            Assert.StartsWith("notes: " + Letters.V(), output[0]);
            Assert.Equal(new[] { "message: " + Letters.y(), "exit 0" }, output.Skip(1));
            // Waits the full five seconds and expects no marker.
            Assert.False(WaitForFile(Path.Combine(this.target, "started")));
        }

        [Fact]
        public void Help_opens_the_document_window_with_its_fallback_heading_when_none_is_served()
        {
            string title = null;
            string text = null;
            int uncentred = 0;
            new ProgramRun()
                .Accept()
                .On<InstallerForm>(f => ProgramRun.Field<Button>(f, "btnHilfe").PerformClick())
                .On<DatabaseSettingsForm>(f =>
                {
                    title = f.Text;
                    RichTextBox box = ProgramRun.Field<RichTextBox>(f, "tNutzungsbedingungen");
                    text = box.Text;
                    box.Text = "Heading\nBody\nEnd";
                    // Centring is measured after replacing the text with three known lines.
                    f.CenterTextVertically(box);
                    // The space left after the top padding, an equal bottom padding and the
                    // measured text; near zero means centred. For example, a 200-pixel box with 60
                    // pixels of text calls for a top padding of about 70.
                    uncentred = box.Height - 2 * box.Padding.Top - TextRenderer.MeasureText(box.Text, box.Font).Height;
                    f.Close();
                })
                .On<InstallerForm>(f => f.Close())
                .Run();
            Assert.Equal(Entries.StringEntry73(), title);
            Assert.StartsWith(Letters.V(), text);
            // Ten pixels either way allow for layout differences between the measurement and the
            // box itself.
            Assert.InRange(uncentred, -10, 10);
        }

        [Fact]
        public void Cancel_starts_the_program_already_installed_in_the_target_folder_and_closes()
        {
            Directory.CreateDirectory(this.target);
            // The program is written under the file name that Cancel looks for in the target.
            File.WriteAllBytes(Path.Combine(this.target, Entries.StringEntry45()), InstalledProgram.Value);
            ProgramRun run = new ProgramRun()
                .Accept()
                .On<InstallerForm>(f =>
                {
                    ProgramRun.Field<TextBox>(f, "tProgramPfad").Text = this.target;
                    ProgramRun.Field<Button>(f, "btnCancel").PerformClick();
                });
            run.Run();
            // Finding an installed program, Cancel starts it without asking anything.
            Assert.Empty(run.Messages);
            Assert.True(WaitForFile(Path.Combine(this.target, "started")));
        }

        [Fact]
        public void Cancel_without_an_installed_program_asks_and_closes_on_yes_only()
        {
            bool keptOpen = false;
            ProgramRun run = new ProgramRun()
                .Accept()
                .On<InstallerForm>(f =>
                {
                    ProgramRun.Field<TextBox>(f, "tProgramPfad").Text = this.target;
                    ProgramRun.Field<Button>(f, "btnCancel").PerformClick();
                })
                .Answer("No")
                .On<InstallerForm>(f =>
                {
                    // After No, the window must still be showing.
                    keptOpen = f.Visible;
                    ProgramRun.Field<Button>(f, "btnCancel").PerformClick();
                })
                .Answer("Yes");
            run.Run();
            Assert.True(keptOpen);
            // The same question appears for both clicks.
            Assert.Equal(new[] { Entries.StringEntry74(), Entries.StringEntry74() }, run.Messages);
        }

        private void StartInstall(InstallerForm form, string path)
        {
            ProgramRun.Field<TextBox>(form, "tProgramPfad").Text = path;
            ProgramRun.Field<Button>(form, "btnStart").PerformClick();
        }

        /// <summary>Serves a package of two data files and, under the name that the completion window starts, the installed program's stand-in.</summary>
        private void ServeProgramPackage()
        {
            this.server.Files[LocalServer.PackageName] = LocalServer.Zip(
                new KeyValuePair<string, byte[]>(Letters.w(), InstalledProgram.Value),
                Entry("Daten/beispiel.txt", "data"),
                Entry("Hilfe/liesmich.txt", "help"));
        }

        private static KeyValuePair<string, byte[]> Entry(string name, string text)
        {
            return new KeyValuePair<string, byte[]>(name, Encoding.UTF8.GetBytes(text));
        }

        /// <summary>Runs a scenario of Program in a child process; its lines, and "exit" with its exit code last.</summary>
        private static string[] RunChild(params string[] args)
        {
            // Runs the assembly holding Program under mono, with the assembly path and each
            // argument wrapped in double quotes.
            ProcessStartInfo info = new ProcessStartInfo("mono", string.Join(" ", new[] { typeof(Program).Assembly.Location }.Concat(args).Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            List<string> lines = new List<string>();
            using (Process child = Process.Start(info))
            {
                // Output arrives on another thread, hence the lock; blank lines are dropped and
                // trailing whitespace trimmed so the expected arrays match exactly.
                child.OutputDataReceived += (s, e) =>
                {
                    if (!string.IsNullOrWhiteSpace(e.Data))
                        lock (lines)
                            lines.Add(e.Data.TrimEnd());
                };
                child.BeginOutputReadLine();
                // After two minutes the child is killed, and the lines printed so far go into the
                // exception to show where it stopped.
                if (!child.WaitForExit(120000))
                {
                    child.Kill();
                    throw new TimeoutException("the child process did not end: " + string.Join(" | ", lines));
                }
                // The parameterless wait also waits for the redirected output to drain, so no line
                // can arrive after the "exit" line.
                child.WaitForExit();
                lock (lines)
                    lines.Add("exit " + child.ExitCode);
            }
            return lines.ToArray();
        }

        private static bool WaitForFile(string path)
        {
            // Polls up to 50 times at 100 ms, about five seconds, because the started program runs
            // on its own.
            for (int i = 0; i < 50 && !File.Exists(path); i++)
                Thread.Sleep(100);
            return File.Exists(path);
        }
    }
}

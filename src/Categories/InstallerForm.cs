/*
 * A Windows Forms installer dialog that first shows a welcome dialog and exits the process unless
 * it returns OK. It then lets the user pick a target folder, which ValidateTargetPath checks on
 * every edit. Only a valid path shows the start button. Starting downloads a zip from a URL in the
 * string table and unpacks it into the folder on a worker thread, reporting through
 * UpdateProgress. It then shows a terms dialog and closes. The download uses the 15–40 range of
 * the progress bar and extraction uses 40–90.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Resources;

namespace App.Categories
{
    public class InstallerForm : Form
    {
        private ProgressBar progressBar;
        private Label lblStatus;
        private Label lblProgress;
        private Button btnStart;
        private Button btnCancel;
        private Label lblStatusErrorPfad;
        private TextBox tProgramPfad;
        private Label lblProgrammpfad;
        private Label lblDescription;
        private Panel panel1;
        private Panel pBottom;
        private Button btnHilfe;
        private Panel pTop;
        private Panel plinieOben;
        private Label label1;
        private PictureBox pictureBox1;
        private Panel panel3;
        private Label label2;

        private bool DateienErstellt = false;
        private bool _isSqlInstalling = false;
        /// <summary>
        /// Set while an installation runs so a second click on start returns at once instead of
        /// starting a parallel download.
        /// </summary>
        private bool _isRunning = false;

        public InstallerForm()
        {
            // Prüfung, damit der Designer funktioniert
            if (this.DesignMode)
            {
                InitializeComponent();
            }
            else
            {
                // The welcome dialog is modal, so the installer form is not built until it is
                // closed; any result other than OK ends the whole process.
                App.Setup.WelcomeForm setup = new App.Setup.WelcomeForm();
                if (DialogResult.OK == setup.ShowDialog())
                {
                    InitializeComponent();

                    // ValidateTargetPath below reassigns ProgramPfad from the text box, so after
                    // construction the property holds the text box content, not this value.
                    ProgramPfad = StringTable.StringEntry60();
                    this.ValidateTargetPath(tProgramPfad.Text);
                }
                else Environment.Exit(0);
            }
        }

        /// <summary>
        /// Target folder used by the start and cancel handlers; it is refreshed from the text box
        /// on every validation.
        /// </summary>
        private string ProgramPfad { get; set; }

        public bool ValidateTargetPath(string directoryPath)
        {
            // Starts in the failed state (red text, error label shown, start hidden); only the
            // success branch below restores the normal look.
            tProgramPfad.ForeColor = Color.Firebrick;
            lblStatusErrorPfad.Visible = true;
            // Stores the text box content, not the directoryPath argument, so the two can differ
            // when a caller passes another path.
            ProgramPfad = tProgramPfad.Text;
            btnStart.Visible = false;

            // Verzeichnis schon vorhanden?
            if (Directory.Exists(directoryPath))
            {
                int count = Directory.EnumerateFileSystemEntries(directoryPath).Count();
                if (count > 0) lblStatusErrorPfad.Text = string.Format(StringTable.StringEntry66(), count);
                else lblStatusErrorPfad.Text = StringTable.StringEntry67();
                // Any existing folder is rejected, even an empty one; only the message differs
                // (entry count versus empty).
                return false;
            }
            
            // existiert noch nicht, deshalb jetzt testen
            try
            {
                // Probes whether the path can be created by making the folder and removing it
                // again; since this runs on each TextChanged, typing creates and deletes folders
                // along the way.
                Directory.CreateDirectory(directoryPath);
                int count = Directory.EnumerateFileSystemEntries(directoryPath).Count();

                // nur, wenn das Verzeichnis leer geblieben ist (kann durch Windows als leer angezeigt werden)
                if (count == 0)
                {
                    // Delete without recursion only removes an empty folder, which the count check
                    // above ensures.
                    Directory.Delete(directoryPath);
                    lblStatusErrorPfad.Visible = false;
                    tProgramPfad.ForeColor = Color.Black;
                    btnStart.Visible = true;
                    return true;
                }
                lblStatusErrorPfad.Text = StringTable.StringEntry68();
                return false;
            }
            catch (ArgumentException)
            {
                // The catch order matters: the specific path exceptions must come before the
                // general Exception, which appends the system message.
                lblStatusErrorPfad.Text = StringTable.StringEntry69();
                return false;
            }
            catch (NotSupportedException)
            {
                lblStatusErrorPfad.Text = StringTable.StringEntry70();
                return false;
            }
            catch (PathTooLongException)
            {
                lblStatusErrorPfad.Text = StringTable.StringEntry71();
                return false;
            }
            catch (Exception ex)
            {
                lblStatusErrorPfad.Text = StringTable.StringEntry72() + ex.Message;
                return false;
            }

        }

        private async void btnStart_Click(object sender, EventArgs e)
        {
            // Start Installation
            string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // Prefix test, case-insensitive: any path under the desktop folder, or one that merely
            // starts with its text, is refused.
            if (tProgramPfad.Text.StartsWith(desktopPath, StringComparison.OrdinalIgnoreCase))
            {
                MessageBox.Show(StringTable.StringEntry191());
                return;
            }

            string targetPath = ProgramPfad;
            try
            {
                if (!Directory.Exists(targetPath))
                {
                    Directory.CreateDirectory(targetPath);
                }
            }
            catch
            {
                // Revalidation writes the error text into the error label, so the user sees why
                // the folder could not be created.
                ValidateTargetPath(targetPath);
                return;
            }

            // The guard runs after the folder is created, so a second click while busy can still
            // create the folder but does not reach the install steps.
            if (_isRunning) return;
            _isRunning = true;

            btnStart.Enabled = false;
            btnCancel.Enabled = false;
            try
            {
                UpdateProgress(StringTable.StringEntry192(), 0);

                UpdateProgress(StringTable.StringEntry193(), 15);

                byte[] zipData = await DownloadZipAsync();

                // DownloadZipAsync throws on failure rather than returning null, so this branch
                // covers an empty response; it resets the bar and leaves through finally.
                if (zipData == null || zipData.Length == 0)
                {
                    MessageBox.Show(StringTable.StringEntry194(), StringTable.StringEntry135(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    UpdateProgress(StringTable.StringEntry199(), 0);
                    return;
                }
                else
                {
                    UpdateProgress(StringTable.StringEntry195(), 40);
                                                
                    // Extraction reports progress from 40 up to 90, continuing from where the
                    // download left off.
                    await ExtractZipAsync(zipData, targetPath);                            
                }
               
                UpdateProgress(StringTable.StringEntry196(), 90);

                CheckInstalledFolders(targetPath);

                UpdateProgress(StringTable.StringEntry197(), 100);

                await Task.Delay(500);

                // Success hands the chosen path to the terms dialog and closes this form once that
                // modal dialog returns.
                var completionForm = new App.Setup.TermsForm
                {
                    ProgrammPfad = ProgramPfad,
                };

                completionForm.ShowDialog();

                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(StringTable.StringEntry198() + ex.Message, StringTable.StringEntry183(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                UpdateProgress(StringTable.StringEntry199(), 0);
            }
            finally
            {
                // Runs on every exit path, including the early return for an empty download, so
                // the buttons are always re-enabled.
                _isRunning = false;
                btnStart.Enabled = true;
                btnCancel.Enabled = true;
            }
        }

        private void UpdateProgress(string status, int percent)
        {
            // Extraction calls this from a pool thread; Invoke marshals the call to the UI thread
            // and waits for it.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string, int>(this.UpdateProgress), status, percent);
            }
            else
            {
                lblStatus.Text = status;
                // The bar is clamped to 0–100, but the label below shows the unclamped percent.
                progressBar.Value = Math.Min(100, Math.Max(0, percent));
                lblProgress.Text = string.Format(StringTable.StringEntry61(), percent);
            }
        }

        private async Task<byte[]> DownloadZipAsync()
        {
            try
            {
                string url = StringTable.StringEntry200();
                using (var client = new WebClient())
                {
                    client.DownloadProgressChanged += this.OnDownloadProgressChanged;
                    // Awaiting inside the using keeps the client alive until the download
                    // finishes; progress events come from OnDownloadProgressChanged.
                    return await client.DownloadDataTaskAsync(url);
                }
            }
            catch (Exception ex)
            {
                // Every failure is rewrapped as a plain Exception with a prefixed message, which
                // the start handler shows in its error box.
                throw new Exception(StringTable.StringEntry201() + ex.Message);
            }
        }

        private async Task ExtractZipAsync(byte[] zipData, string targetPath)
        {
            await Task.Run(() =>
            {
                string basePath = Path.GetFullPath(targetPath);
                // The trailing separator makes the prefix test exact: without it a base of C:\App
                // would accept C:\App2\x.
                if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
                {
                    basePath += Path.DirectorySeparatorChar;
                }

                using (var stream = new MemoryStream(zipData))
                {
                    using (var archive = new ZipArchive(stream, ZipArchiveMode.Read))
                    {
                        // With zero entries the loop body never runs, so the division by total
                        // cannot hit zero.
                        int total = archive.Entries.Count;
                        int index = 0;
                        foreach (ZipArchiveEntry entry in archive.Entries)
                        {
                            index++;
                            // Multiplication comes before integer division: with 4 entries the
                            // steps are 52, 65, 77 and 90.
                            int percent = 40 + index * 50 / total;
                            UpdateProgress(StringTable.StringEntry190() + entry.FullName, percent);

                            string destinationPath = Path.GetFullPath(Path.Combine(basePath, entry.FullName));
                            // GetFullPath resolves segments such as "..", so an entry that would
                            // land outside the target aborts the whole extraction.
                            if (!destinationPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                            {
                                throw new IOException("Archive entry is outside the target directory: " + entry.FullName);
                            }
                            string directory = Path.GetDirectoryName(destinationPath);
                            if (!string.IsNullOrEmpty(directory))
                            {
                                Directory.CreateDirectory(directory);
                            }
                            // Entries with an empty Name are folder entries; they only get the
                            // directory created above. Files overwrite existing ones.
                            if (!string.IsNullOrEmpty(entry.Name))
                            {
                                entry.ExtractToFile(destinationPath, true);
                            }
                        }
                    }
                }
            });
        }

        private void CheckInstalledFolders(string targetPath)
        {
            try
            {
                string[] folders = new string[]
                {
                    Path.Combine(targetPath, StringTable.StringEntry62()),
                    Path.Combine(targetPath, StringTable.StringEntry63()),
                    Path.Combine(targetPath, StringTable.StringEntry64()),
                    Path.Combine(targetPath, StringTable.StringEntry65())
                };
                foreach (string folder in folders)
                {
                    if (Directory.Exists(folder))
                    {
                    }
                }
            }
            catch { }
        }

        private void tProgramPfad_TextChanged(object sender, EventArgs e)
        {
            ValidateTargetPath(tProgramPfad.Text);
        }
        
        private void btnHilfe_Click(object sender, EventArgs e)
        { 
            new App.Setup.DatabaseSettingsForm(StringTable.StringEntry73()).Show();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // If the program already exists in the target, cancel launches it and closes. A failed
            // launch is ignored.
            string executablePath = Path.Combine(ProgramPfad, StringTable.StringEntry45());
            if (File.Exists(executablePath))
            {
                try
                {
                    Process.Start(executablePath);
                }
                catch { }
            }
            else
            {
                // No program yet: the user confirms leaving, and answering No keeps the installer
                // open.
                if (DialogResult.No == MessageBox.Show(StringTable.StringEntry74(), StringTable.StringEntry75(), MessageBoxButtons.YesNo))
                    return;
            }
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void CloseWithCancel(object sender, EventArgs e)
        {
            // Setting DialogResult before Close lets a ShowDialog caller see Cancel.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void OnDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Maps download progress 0–100 onto the bar range 15–40; for example, 60 percent gives
            // 15 + 1500 / 100 = 30.
            int percent = 15 + e.ProgressPercentage * 25 / 100;
            UpdateProgress(string.Format(StringTable.StringEntry102(), e.ProgressPercentage), percent);
        }

        /// <summary>
        /// Builds the layout: pTop docks to the top, pBottom to the bottom with the buttons, and
        /// panel1 fills the rest with the path box, progress bar and status labels. panel1 is added
        /// to the form first so it sits at the front of the z-order, and its Fill docking takes
        /// only the space the other two leave.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(InstallerForm));

            this.plinieOben = new System.Windows.Forms.Panel();
            this.lblStatusErrorPfad = new System.Windows.Forms.Label();
            this.tProgramPfad = new System.Windows.Forms.TextBox();
            this.lblProgrammpfad = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblProgress = new System.Windows.Forms.Label();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pBottom = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnHilfe = new System.Windows.Forms.Button();
            this.pTop = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.pBottom.SuspendLayout();
            this.pTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblStatusErrorPfad
            // 
            this.lblStatusErrorPfad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblStatusErrorPfad.AutoSize = true;
            this.lblStatusErrorPfad.Font = new System.Drawing.Font(StringTable.StringEntry8(), 7F);
            this.lblStatusErrorPfad.ForeColor = System.Drawing.Color.Firebrick;
            this.lblStatusErrorPfad.Location = new System.Drawing.Point(26, 192);
            this.lblStatusErrorPfad.Name = StringTable.StringEntry76();
            this.lblStatusErrorPfad.Size = new System.Drawing.Size(46, 13);
            this.lblStatusErrorPfad.TabIndex = 0;
            this.lblStatusErrorPfad.Text = StringTable.StringEntry77();
            this.lblStatusErrorPfad.Visible = false;
            // 
            // tProgramPfad
            // 
            this.tProgramPfad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tProgramPfad.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tProgramPfad.Location = new System.Drawing.Point(29, 210);
            this.tProgramPfad.Margin = new System.Windows.Forms.Padding(7, 3, 3, 3);
            this.tProgramPfad.Name = StringTable.StringEntry78();
            this.tProgramPfad.Size = new System.Drawing.Size(557, 22);
            this.tProgramPfad.TabIndex = 2;
            this.tProgramPfad.Text = StringTable.StringEntry79();
            this.tProgramPfad.TextChanged += new System.EventHandler(this.tProgramPfad_TextChanged);
            // 
            // lblProgrammpfad
            // 
            this.lblProgrammpfad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblProgrammpfad.AutoSize = true;
            this.lblProgrammpfad.Font = new System.Drawing.Font(StringTable.StringEntry8(), 7F);
            this.lblProgrammpfad.Location = new System.Drawing.Point(496, 195);
            this.lblProgrammpfad.Name = StringTable.StringEntry80();
            this.lblProgrammpfad.Size = new System.Drawing.Size(90, 13);
            this.lblProgrammpfad.TabIndex = 3;
            this.lblProgrammpfad.Text = StringTable.StringEntry81();
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Font = new System.Drawing.Font(StringTable.StringEntry14(), 9F);
            this.lblDescription.Location = new System.Drawing.Point(52, 30);
            this.lblDescription.Name = StringTable.StringEntry82();
            this.lblDescription.Size = new System.Drawing.Size(249, 30);
            this.lblDescription.TabIndex = 0;
            this.lblDescription.Text = StringTable.StringEntry83();
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(26, 87);
            this.progressBar.Name = StringTable.StringEntry84();
            this.progressBar.Size = new System.Drawing.Size(551, 25);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar.TabIndex = 6;
            // 
            // lblStatus
            // 
            this.lblStatus.Font = new System.Drawing.Font(StringTable.StringEntry14(), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.ForeColor = System.Drawing.Color.DimGray;
            this.lblStatus.Location = new System.Drawing.Point(68, 123);
            this.lblStatus.Name = StringTable.StringEntry85();
            this.lblStatus.Size = new System.Drawing.Size(462, 39);
            this.lblStatus.TabIndex = 5;
            this.lblStatus.Text = StringTable.StringEntry86();
            // 
            // lblProgress
            // 
            this.lblProgress.Font = new System.Drawing.Font(StringTable.StringEntry14(), 8F, System.Drawing.FontStyle.Bold);
            this.lblProgress.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblProgress.Location = new System.Drawing.Point(26, 123);
            this.lblProgress.Name = StringTable.StringEntry87();
            this.lblProgress.Size = new System.Drawing.Size(83, 20);
            this.lblProgress.TabIndex = 0;
            this.lblProgress.Text = StringTable.StringEntry88();
            // 
            // btnStart
            // 
            this.btnStart.BackColor = System.Drawing.Color.SteelBlue;
            this.btnStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStart.Font = new System.Drawing.Font(StringTable.StringEntry14(), 9F, System.Drawing.FontStyle.Bold);
            this.btnStart.ForeColor = System.Drawing.Color.White;
            this.btnStart.Location = new System.Drawing.Point(281, 18);
            this.btnStart.Name = StringTable.StringEntry89();
            this.btnStart.Size = new System.Drawing.Size(149, 28);
            this.btnStart.TabIndex = 2;
            this.btnStart.Text = StringTable.StringEntry90();
            this.btnStart.UseVisualStyleBackColor = false;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font(StringTable.StringEntry14(), 9F);
            this.btnCancel.Location = new System.Drawing.Point(450, 19);
            this.btnCancel.Name = StringTable.StringEntry91();
            this.btnCancel.Size = new System.Drawing.Size(136, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = StringTable.StringEntry92();
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.plinieOben);
            this.panel1.Controls.Add(this.tProgramPfad);
            this.panel1.Controls.Add(this.lblProgrammpfad);
            this.panel1.Controls.Add(this.lblStatus);
            this.panel1.Controls.Add(this.lblStatusErrorPfad);
            this.panel1.Controls.Add(this.lblProgress);
            this.panel1.Controls.Add(this.progressBar);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 86);
            this.panel1.Name = StringTable.StringEntry22();
            this.panel1.Size = new System.Drawing.Size(604, 266);
            this.panel1.TabIndex = 7;
            // 
            // plinieOben
            // 
            this.plinieOben.BackColor = System.Drawing.Color.DimGray;
            this.plinieOben.Dock = System.Windows.Forms.DockStyle.Top;
            this.plinieOben.Location = new System.Drawing.Point(0, 0);
            this.plinieOben.Name = StringTable.StringEntry93();
            this.plinieOben.Size = new System.Drawing.Size(604, 1);
            this.plinieOben.TabIndex = 12;
            // 
            // pBottom
            // 
            this.pBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.pBottom.Controls.Add(this.panel3);
            this.pBottom.Controls.Add(this.btnStart);
            this.pBottom.Controls.Add(this.btnCancel);
            this.pBottom.Controls.Add(this.btnHilfe);
            this.pBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pBottom.Location = new System.Drawing.Point(0, 352);
            this.pBottom.Name = StringTable.StringEntry94();
            this.pBottom.Size = new System.Drawing.Size(604, 62);
            this.pBottom.TabIndex = 8;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.DimGray;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = StringTable.StringEntry31();
            this.panel3.Size = new System.Drawing.Size(604, 1);
            this.panel3.TabIndex = 13;
            // 
            // btnHilfe
            // 
            this.btnHilfe.BackgroundImage = App.Setup.AppResources.iHelp;
            this.btnHilfe.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnHilfe.FlatAppearance.BorderSize = 0;
            this.btnHilfe.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnHilfe.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnHilfe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHilfe.Location = new System.Drawing.Point(15, 21);
            this.btnHilfe.Name = StringTable.StringEntry95();
            this.btnHilfe.Size = new System.Drawing.Size(26, 23);
            this.btnHilfe.TabIndex = 10;
            this.btnHilfe.UseVisualStyleBackColor = true;
            this.btnHilfe.Click += new System.EventHandler(this.btnHilfe_Click);
            // 
            // pTop
            // 
            this.pTop.Controls.Add(this.pictureBox1);
            this.pTop.Controls.Add(this.label1);
            this.pTop.Controls.Add(this.lblDescription);
            this.pTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pTop.Font = new System.Drawing.Font(StringTable.StringEntry14(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTop.Location = new System.Drawing.Point(0, 0);
            this.pTop.Name = StringTable.StringEntry96();
            this.pTop.Size = new System.Drawing.Size(604, 86);
            this.pTop.TabIndex = 11;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = App.Setup.AppResources.Install;
            this.pictureBox1.Location = new System.Drawing.Point(511, 11);
            this.pictureBox1.Name = StringTable.StringEntry97();
            this.pictureBox1.Size = new System.Drawing.Size(81, 68);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font(StringTable.StringEntry14(), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 11);
            this.label1.Name = StringTable.StringEntry20();
            this.label1.Size = new System.Drawing.Size(213, 15);
            this.label1.TabIndex = 8;
            this.label1.Text = StringTable.StringEntry98();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font(StringTable.StringEntry14(), 9F);
            this.label2.Location = new System.Drawing.Point(23, 21);
            this.label2.Name = StringTable.StringEntry12();
            this.label2.Size = new System.Drawing.Size(539, 45);
            this.label2.TabIndex = 10;
            this.label2.Text = resources.GetString(StringTable.StringEntry99());
            // 
            // InstallerForm
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(604, 414);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pTop);
            this.Controls.Add(this.pBottom);
            this.Font = new System.Drawing.Font(StringTable.StringEntry8(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.StringEntry34())));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(620, 420);
            this.Name = StringTable.StringEntry100();
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = StringTable.StringEntry101();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pBottom.ResumeLayout(false);
            this.pTop.ResumeLayout(false);
            this.pTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
    } // class
} // ns

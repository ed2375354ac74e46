/*
 * Shows one rich text box that holds either RTF obtained for the window title or, when that is
 * empty, a fallback text with a large centred heading and vertical padding. The constructor picks
 * the path only after the controls exist. Only the fallback path hooks the resize handler that
 * recomputes the padding, while both paths share the link handler.
 */
using System;
using System.Windows.Forms;

namespace App.Setup
{
    public class DatabaseSettingsForm : Form
    {
        private Panel panel1;
        private Panel pFill;
        private RichTextBox tNutzungsbedingungen;
        private System.ComponentModel.IContainer components = null;

        public DatabaseSettingsForm(string title = "Installation/Datenbankeinstellungen")
        {
            // Must run first, because every later step uses the text box created here.
            this.InitializeComponent();
            this.Text = title;

            string content = App.Categories.ContentDownloader.DownloadText(title + TextTable.StringTable.a());
            if (string.IsNullOrEmpty(content))
            {
                tNutzungsbedingungen.Resize += new EventHandler(this.OnTextResize);
                tNutzungsbedingungen.Text = TextTable.StringTable.V();
                // The heading is the box's whole current text, so a formatted copy of it is placed
                // before the existing text.
                this.InsertHeading(tNutzungsbedingungen.Text);
                this.CenterTextVertically(tNutzungsbedingungen);
            }
            else
            {
                tNutzungsbedingungen.Rtf = content;
            }

            tNutzungsbedingungen.DetectUrls = true;
            tNutzungsbedingungen.LinkClicked += new LinkClickedEventHandler(this.OnLinkClicked);
            tNutzungsbedingungen.Refresh();
        }

        public static void ApplyText(RichTextBox textBox, string text)
        {
            if (text.StartsWith(@"{\rtf", StringComparison.Ordinal))
                textBox.Rtf = text;
            else
                textBox.Text = text;
        }

        private void OnLinkClicked(object sender, LinkClickedEventArgs e)
        {
            Uri uri;
            if (!Uri.TryCreate(e.LinkText, UriKind.Absolute, out uri)
                && !Uri.TryCreate(Uri.UriSchemeHttp + Uri.SchemeDelimiter + e.LinkText, UriKind.Absolute, out uri))
            {
                return;
            }

            if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps && uri.Scheme != Uri.UriSchemeMailto)
            {
                return;
            }

            System.Diagnostics.Process.Start(uri.AbsoluteUri);
        }

        private void InsertHeading(string heading)
        {
            tNutzungsbedingungen.SelectionStart = 0;
            tNutzungsbedingungen.SelectedText = heading + TextTable.StringTable.v();
            // Selects only the heading and not the text appended after it, so the font and
            // alignment apply to the heading alone.
            tNutzungsbedingungen.Select(0, heading.Length);
            tNutzungsbedingungen.SelectionAlignment = HorizontalAlignment.Center;
            tNutzungsbedingungen.SelectionFont = new System.Drawing.Font(TextTable.StringTable.W(), 16f, System.Drawing.FontStyle.Bold);
            tNutzungsbedingungen.Select(tNutzungsbedingungen.TextLength, 0);
        }

        public void CenterTextVertically(RichTextBox textBox)
        {
            int lineHeight = textBox.Font.Height;
            int lineCount = textBox.Lines.Length;
            int textHeight = lineHeight * lineCount;
            // With Height 674 and textHeight 60, padding is 307 at top and bottom; a result of
            // zero or less leaves Padding unchanged.
            int padding = (textBox.Height - textHeight) / 2;
            if (padding > 0)
            {
                textBox.Padding = new Padding(textBox.Padding.Left, padding, textBox.Padding.Right, padding);
            }
        }

        private void OnTextResize(object sender, EventArgs e)
        {
            this.CenterTextVertically(tNutzungsbedingungen);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panel1 fills the form and pFill fills panel1 with 13 pixel padding, so the docked text
        /// box sits at 13,13 with size 830-26 by 700-26, which is 804x674.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.pFill = new Panel();
            this.tNutzungsbedingungen = new RichTextBox();
            this.panel1.SuspendLayout();
            this.pFill.SuspendLayout();
            this.SuspendLayout();

            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.pFill);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = TextTable.StringTable.L();
            this.panel1.Size = new System.Drawing.Size(830, 700);
            this.panel1.TabIndex = 124;

            this.pFill.Controls.Add(this.tNutzungsbedingungen);
            this.pFill.Dock = DockStyle.Fill;
            this.pFill.Location = new System.Drawing.Point(0, 0);
            this.pFill.Name = TextTable.StringTable.Z();
            this.pFill.Padding = new Padding(13);
            this.pFill.Size = new System.Drawing.Size(830, 700);
            this.pFill.TabIndex = 125;

            this.tNutzungsbedingungen.BorderStyle = BorderStyle.None;
            this.tNutzungsbedingungen.Dock = DockStyle.Fill;
            this.tNutzungsbedingungen.Font = new System.Drawing.Font(TextTable.StringTable.E(), 9f);
            this.tNutzungsbedingungen.Location = new System.Drawing.Point(13, 13);
            this.tNutzungsbedingungen.Name = TextTable.StringTable.z();
            this.tNutzungsbedingungen.Size = new System.Drawing.Size(804, 674);
            this.tNutzungsbedingungen.TabIndex = 0;
            this.tNutzungsbedingungen.Text = TextTable.StringTable.A();

            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.ClientSize = new System.Drawing.Size(830, 700);
            this.Controls.Add(this.panel1);
            this.Name = TextTable.StringTable.aC();
            this.panel1.ResumeLayout(false);
            this.pFill.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

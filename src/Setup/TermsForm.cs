/*
 * Shows the terms-of-use dialog. The constructor fills the rich text box with RTF from
 * ContentDownloader.DownloadText, or with a formatted, vertically centred fallback text when that
 * call returns empty. The button reads chAccept and ProgrammPfad: on acceptance it starts the file
 * under ProgrammPfad through the shell, and then it ends the process.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using TextTable;

namespace App.Setup;

public class TermsForm : Form
{
	private Panel panel1;
  private Panel pFill;
  private RichTextBox tNutzungsbedingungen;
  private Panel pOben;
  private PictureBox pic;
  private Label label2;
  private Label label4;
  private Panel pLine1;
  private Label label1;
  private Panel panel2;
  private CheckBox chAccept;
  private Button btnGo;
  private Panel panel3;

	private string programmPfad;

  private IContainer components = null;

  public TermsForm()
	{
    this.InitializeComponent();
    base.Text = StringTable.U();
    // DownloadText returns an empty string on any error as well as for an empty file, so both
    // cases take the fallback branch.
    string rtf = App.Categories.ContentDownloader.DownloadText(StringTable.u());
    if (string.IsNullOrEmpty(rtf))
		{
			this.tNutzungsbedingungen.Resize += new EventHandler(this.tNutzungsbedingungen_Resize);
			this.tNutzungsbedingungen.Text = StringTable.V();
			this.FormatHeading(this.tNutzungsbedingungen.Text);
			this.CenterTextVertically(this.tNutzungsbedingungen);
		}
		else
		{
			this.tNutzungsbedingungen.Rtf = rtf;
		}
		this.tNutzungsbedingungen.DetectUrls = true;
		this.tNutzungsbedingungen.LinkClicked += new LinkClickedEventHandler(this.tNutzungsbedingungen_LinkClicked);
		this.tNutzungsbedingungen.Refresh();
	}

	private void tNutzungsbedingungen_LinkClicked(object sender, LinkClickedEventArgs e)
	{
		// Only absolute http, https or mailto links reach Process.Start; any other link text is
		// ignored.
		if (IsWebLink(e.LinkText))
			Process.Start(e.LinkText);
	}

	private static bool IsWebLink(string text)
	{
		return Uri.TryCreate(text, UriKind.Absolute, out Uri uri)
			&& (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeMailto);
	}

	private void FormatHeading(string heading)
	{
		// Inserts the heading and v() at position 0, then selects just the heading to centre it
		// and set it in bold at 16 points. The last Select moves the caret to the end so that
		// later text does not take that format.
		this.tNutzungsbedingungen.SelectionStart = 0;
		this.tNutzungsbedingungen.SelectedText = heading + StringTable.v();
		this.tNutzungsbedingungen.Select(0, heading.Length);
		this.tNutzungsbedingungen.SelectionAlignment = HorizontalAlignment.Center;
		this.tNutzungsbedingungen.SelectionFont = new Font(StringTable.W(), 16f, FontStyle.Bold);
		this.tNutzungsbedingungen.Select(this.tNutzungsbedingungen.TextLength, 0);
	}

	public void CenterTextVertically(RichTextBox box)
	{
		// Example: a 15-pixel font and 4 lines give 60 pixels, so a 520-pixel box gets (520 - 60)
		// / 2 = 230 as its top and bottom padding. Text as tall as the box or taller leaves the
		// padding as it was.
		int lineHeight = box.Font.Height;
		int lineCount = box.Lines.Length;
		int textHeight = lineHeight * lineCount;
		int offset = (box.Height - textHeight) / 2;
		if (offset > 0)
		{
			box.Padding = new Padding(box.Padding.Left, offset, box.Padding.Right, offset);
		}
	}

	private void tNutzungsbedingungen_Resize(object sender, EventArgs e)
	{
		this.CenterTextVertically(this.tNutzungsbedingungen);
	}

	public string ProgrammPfad
	{
		get => programmPfad;
		set => programmPfad = value;
	}

	private void btnGo_Click(object sender, EventArgs e)
	{
		// ProgrammPfad must be set before the click, because Path.Combine throws on null.
		string setupPath = System.IO.Path.Combine(ProgrammPfad, StringTable.w());
    if (this.chAccept.Checked)
		{
			MessageBox.Show(StringTable.X(), StringTable.x());
			try
			{
				Process.Start(new ProcessStartInfo
				{
					FileName = setupPath,
					Verb = StringTable.Y(),
					UseShellExecute = true
				});
			}
			catch (Win32Exception)
			{
				// The start was declined or failed; the installer ends all the same.
			}
		}
		else if (DialogResult.Cancel == MessageBox.Show(StringTable.y(), string.Empty, MessageBoxButtons.OKCancel))
		{
			// btnGo carries DialogResult.OK, which would close a modal form; setting None keeps
			// the dialog open after Cancel.
			this.DialogResult = DialogResult.None;
			return;
		}
		// Reached after the start attempt on acceptance, or after OK on the prompt shown when the
		// box is not ticked; it ends the whole process.
		Environment.Exit(0);
	}

  protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
    this.panel1 = new Panel();
    this.pFill = new Panel();
    this.tNutzungsbedingungen = new RichTextBox();
    this.pOben = new Panel();
    this.pic = new PictureBox();
    this.label2 = new Label();
    this.label4 = new Label();
    this.pLine1 = new Panel();
    this.label1 = new Label();
    this.panel2 = new Panel();
    this.chAccept = new CheckBox();
    this.btnGo = new Button();
    this.panel3 = new Panel();
    this.panel1.SuspendLayout();
    this.pFill.SuspendLayout();
    this.pOben.SuspendLayout();
    ((ISupportInitialize)this.pic).BeginInit();
    this.panel2.SuspendLayout();
    this.SuspendLayout();
    this.panel1.BackColor = Color.White;
    this.panel1.Controls.Add(this.pFill);
    this.panel1.Controls.Add(this.pOben);
    this.panel1.Controls.Add(this.panel2);
    this.panel1.Dock = DockStyle.Fill;
    this.panel1.ForeColor = SystemColors.ControlText;
    this.panel1.Location = new Point(0, 0);
    this.panel1.Name = StringTable.L();
    this.panel1.Size = new Size(830, 700);
    this.panel1.TabIndex = 124;
    this.pFill.Controls.Add(this.tNutzungsbedingungen);
    this.pFill.Dock = DockStyle.Fill;
    this.pFill.Location = new Point(0, 91);
    this.pFill.Name = StringTable.Z();
    this.pFill.Padding = new Padding(13);
    this.pFill.Size = new Size(830, 546);
    this.pFill.TabIndex = 125;
    this.tNutzungsbedingungen.BorderStyle = BorderStyle.None;
    this.tNutzungsbedingungen.Dock = DockStyle.Fill;
    this.tNutzungsbedingungen.Font = new Font(StringTable.E(), 9f);
    this.tNutzungsbedingungen.Location = new Point(13, 13);
    this.tNutzungsbedingungen.Name = StringTable.z();
    this.tNutzungsbedingungen.Size = new Size(804, 520);
    this.tNutzungsbedingungen.TabIndex = 0;
    this.tNutzungsbedingungen.Text = StringTable.A();
    this.pOben.BackColor = Color.FromArgb(224, 224, 224);
    this.pOben.Controls.Add(this.pic);
    this.pOben.Controls.Add(this.label2);
    this.pOben.Controls.Add(this.label4);
    this.pOben.Controls.Add(this.pLine1);
    this.pOben.Controls.Add(this.label1);
    this.pOben.Dock = DockStyle.Top;
    this.pOben.Font = new Font(StringTable.E(), 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
    this.pOben.Location = new Point(0, 0);
    this.pOben.Margin = new Padding(4);
    this.pOben.Name = StringTable.e();
    this.pOben.Size = new Size(830, 91);
    this.pOben.TabIndex = 125;
    this.pic.Anchor = AnchorStyles.Top | AnchorStyles.Right;
    this.pic.Image = AppResources.Install;
    this.pic.Location = new Point(751, 11);
    this.pic.Name = StringTable.F();
    this.pic.Size = new Size(69, 70);
    this.pic.TabIndex = 6;
    this.pic.TabStop = false;
    this.label2.AutoSize = true;
    this.label2.Font = new Font(StringTable.f(), 10f);
    this.label2.Location = new Point(27, 43);
    this.label2.Name = StringTable.G();
    this.label2.Size = new Size(302, 38);
    this.label2.TabIndex = 3;
    this.label2.Text = StringTable.g();
    this.label4.AutoSize = true;
    this.label4.Font = new Font(StringTable.H(), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
    this.label4.Location = new Point(181, 21);
    this.label4.Name = StringTable.h();
    this.label4.Size = new Size(41, 17);
    this.label4.TabIndex = 5;
    this.label4.Text = StringTable.I();
    this.pLine1.BackColor = Color.DimGray;
    this.pLine1.Dock = DockStyle.Bottom;
    this.pLine1.Font = new Font(StringTable.i(), 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
    this.pLine1.Location = new Point(0, 90);
    this.pLine1.Margin = new Padding(4);
    this.pLine1.Name = StringTable.J();
    this.pLine1.Size = new Size(830, 1);
    this.pLine1.TabIndex = 0;
    this.label1.AutoSize = true;
    this.label1.Font = new Font(StringTable.j(), 22f, FontStyle.Bold);
    this.label1.ForeColor = Color.SteelBlue;
    this.label1.Location = new Point(22, -3);
    this.label1.Margin = new Padding(4, 0, 4, 0);
    this.label1.Name = StringTable.K();
    this.label1.Size = new Size(166, 54);
    this.label1.TabIndex = 2;
    this.label1.Text = StringTable.k();
    this.panel2.BackColor = Color.White;
    this.panel2.Controls.Add(this.chAccept);
    this.panel2.Controls.Add(this.btnGo);
    this.panel2.Controls.Add(this.panel3);
    this.panel2.Dock = DockStyle.Bottom;
    this.panel2.Font = new Font(StringTable.H(), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
    this.panel2.Location = new Point(0, 637);
    this.panel2.Margin = new Padding(4);
    this.panel2.Name = StringTable.N();
    this.panel2.Size = new Size(830, 63);
    this.panel2.TabIndex = 126;
    this.chAccept.AutoSize = true;
    this.chAccept.BackColor = Color.White;
    this.chAccept.Checked = true;
    this.chAccept.CheckState = CheckState.Checked;
    this.chAccept.Font = new Font(StringTable.H(), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
    this.chAccept.Location = new Point(27, 23);
    this.chAccept.Margin = new Padding(0);
    this.chAccept.Name = StringTable.aA();
    this.chAccept.Size = new Size(330, 21);
    this.chAccept.TabIndex = 2;
    this.chAccept.Text = StringTable.aa();
    this.chAccept.UseVisualStyleBackColor = false;
    this.btnGo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
    this.btnGo.BackColor = Color.LightSteelBlue;
    this.btnGo.DialogResult = DialogResult.OK;
    this.btnGo.FlatAppearance.BorderColor = Color.Black;
    this.btnGo.FlatAppearance.MouseDownBackColor = Color.LightSteelBlue;
    this.btnGo.Font = new Font(StringTable.E(), 9f);
    this.btnGo.Location = new Point(644, 15);
    this.btnGo.Margin = new Padding(4);
    this.btnGo.Name = StringTable.m();
    this.btnGo.Size = new Size(172, 35);
    this.btnGo.TabIndex = 3;
    this.btnGo.Text = StringTable.aB();
    this.btnGo.UseVisualStyleBackColor = false;
    this.btnGo.Click += new EventHandler(this.btnGo_Click);
    this.panel3.BackColor = Color.DimGray;
    this.panel3.Dock = DockStyle.Top;
    this.panel3.Font = new Font(StringTable.i(), 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
    this.panel3.Location = new Point(0, 0);
    this.panel3.Margin = new Padding(4);
    this.panel3.Name = StringTable.p();
    this.panel3.Size = new Size(830, 1);
    this.panel3.TabIndex = 1;
    this.AutoScaleDimensions = new SizeF(6f, 13f);
    this.AutoScaleMode = AutoScaleMode.Font;
    this.BackColor = Color.FromArgb(64, 64, 64);
    this.ClientSize = new Size(830, 700);
    this.Controls.Add(this.panel1);
    this.Name = StringTable.ab();
    this.panel1.ResumeLayout(false);
    this.pFill.ResumeLayout(false);
    this.pOben.ResumeLayout(false);
    this.pOben.PerformLayout();
    ((ISupportInitialize)this.pic).EndInit();
    this.panel2.ResumeLayout(false);
    this.panel2.PerformLayout();
    this.ResumeLayout(false);
  }
}

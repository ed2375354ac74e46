/*
 * A welcome dialog whose continue button stays disabled until chNutzungsbedingungen is ticked. The
 * button carries DialogResult.OK, so a click closes the dialog when it is shown modally. Clicking
 * label5 opens a DatabaseSettingsForm built with StringTable.d().
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using TextTable;

namespace App.Setup;

public class WelcomeForm : Form
{
	private Panel pOben;
  private Panel pLine1;
  private Panel panel1;
  private Panel panel2;
  private Button btnGo;
  private CheckBox chNutzungsbedingungen;
  private Panel panel3;
  private Label label2;
  private Label label1;
  private Label label3;
  private Label label4;
  private Label label5;
  private Label label6;
	private PictureBox pic;

	/// <summary>
	/// Rebuilt on each read from B(), MainDomain and b(); MainDomain is taken once per instance
	/// from C().
	/// </summary>
	public string httpsUri
	{
		get
		{
			return StringTable.B() + this.MainDomain + StringTable.b();
		}
	}

	private string MainDomain = StringTable.C();

  private IContainer components = null;

  public WelcomeForm()
	{
    this.InitializeComponent();
  }

	private void chNutzungsbedingungen_CheckedChanged(object sender, EventArgs e)
	{
    // Unticking disables the button again and sets its text back to c(), the caption it starts
    // with.
    this.btnGo.Enabled = this.chNutzungsbedingungen.Checked;
    this.btnGo.Text = this.chNutzungsbedingungen.Checked ? StringTable.D() : StringTable.c();
  }

	private void label5_Click(object sender, EventArgs e)
	{
		using (DatabaseSettingsForm dialog = new DatabaseSettingsForm(StringTable.d()))
		{
			dialog.ShowDialog();
		}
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
    ComponentResourceManager resources = new ComponentResourceManager(typeof(WelcomeForm));
    this.pOben = new Panel();
    this.pic = new PictureBox();
    this.label2 = new Label();
    this.label4 = new Label();
    this.pLine1 = new Panel();
    this.label1 = new Label();
    this.panel1 = new Panel();
    this.chNutzungsbedingungen = new CheckBox();
    this.btnGo = new Button();
    this.panel2 = new Panel();
    this.label5 = new Label();
    this.label3 = new Label();
    this.panel3 = new Panel();
    this.label6 = new Label();
    this.pOben.SuspendLayout();
    ((ISupportInitialize)this.pic).BeginInit();
    this.panel1.SuspendLayout();
    this.panel3.SuspendLayout();
    this.SuspendLayout();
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
    this.pOben.Size = new Size(661, 91);
    this.pOben.TabIndex = 0;
    this.pic.Image = AppResources.Install;
    this.pic.Location = new Point(589, 11);
    this.pic.Name = StringTable.F();
    this.pic.Size = new Size(58, 70);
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
    this.pLine1.Size = new Size(661, 1);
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
    this.panel1.BackColor = Color.White;
    this.panel1.Controls.Add(this.chNutzungsbedingungen);
    this.panel1.Controls.Add(this.btnGo);
    this.panel1.Controls.Add(this.panel2);
    this.panel1.Dock = DockStyle.Bottom;
    this.panel1.Font = new Font(StringTable.H(), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
    this.panel1.Location = new Point(0, 349);
    this.panel1.Margin = new Padding(4);
    this.panel1.Name = StringTable.L();
    this.panel1.Size = new Size(661, 63);
    this.panel1.TabIndex = 1;
    this.chNutzungsbedingungen.AutoSize = true;
    this.chNutzungsbedingungen.BackColor = Color.White;
    this.chNutzungsbedingungen.Font = new Font(StringTable.H(), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
    this.chNutzungsbedingungen.Location = new Point(27, 23);
    this.chNutzungsbedingungen.Margin = new Padding(0);
    this.chNutzungsbedingungen.Name = StringTable.l();
    this.chNutzungsbedingungen.Size = new Size(417, 21);
    this.chNutzungsbedingungen.TabIndex = 2;
    this.chNutzungsbedingungen.Text = StringTable.M();
    this.chNutzungsbedingungen.UseVisualStyleBackColor = false;
    this.chNutzungsbedingungen.CheckedChanged += new EventHandler(this.chNutzungsbedingungen_CheckedChanged);
    this.btnGo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
    this.btnGo.BackColor = Color.LightSteelBlue;
    this.btnGo.DialogResult = DialogResult.OK;
    this.btnGo.Enabled = false;
    this.btnGo.FlatAppearance.BorderColor = Color.Black;
    this.btnGo.FlatAppearance.MouseDownBackColor = Color.LightSteelBlue;
    this.btnGo.Font = new Font(StringTable.E(), 9f);
    this.btnGo.Location = new Point(475, 15);
    this.btnGo.Margin = new Padding(4);
    this.btnGo.Name = StringTable.m();
    this.btnGo.Size = new Size(172, 35);
    this.btnGo.TabIndex = 3;
    this.btnGo.Text = StringTable.c();
    this.btnGo.UseVisualStyleBackColor = false;
    this.panel2.BackColor = Color.DimGray;
    this.panel2.Dock = DockStyle.Top;
    this.panel2.Font = new Font(StringTable.i(), 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
    this.panel2.Location = new Point(0, 0);
    this.panel2.Margin = new Padding(4);
    this.panel2.Name = StringTable.N();
    this.panel2.Size = new Size(661, 1);
    this.panel2.TabIndex = 1;
    this.label5.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
    this.label5.AutoSize = true;
    this.label5.Font = new Font(StringTable.H(), 11.25f, FontStyle.Underline, GraphicsUnit.Point, 0);
    this.label5.ForeColor = Color.DarkGreen;
    this.label5.Location = new Point(24, 215);
    this.label5.Margin = new Padding(0);
    this.label5.Name = StringTable.n();
    this.label5.Padding = new Padding(0, 5, 0, 0);
    this.label5.Size = new Size(159, 25);
    this.label5.TabIndex = 4;
    this.label5.Text = StringTable.O();
    this.label5.Click += new EventHandler(this.label5_Click);
    this.label3.AutoSize = true;
    this.label3.Font = new Font(StringTable.f(), 10f);
    this.label3.Location = new Point(24, 24);
    this.label3.Name = StringTable.o();
    this.label3.Size = new Size(561, 171);
    this.label3.TabIndex = 4;
    this.label3.Text = resources.GetString(StringTable.P());
    this.panel3.BackColor = Color.White;
    this.panel3.Controls.Add(this.label6);
    this.panel3.Controls.Add(this.label5);
    this.panel3.Controls.Add(this.label3);
    this.panel3.Dock = DockStyle.Fill;
    this.panel3.Location = new Point(0, 91);
    this.panel3.Margin = new Padding(4);
    this.panel3.Name = StringTable.p();
    this.panel3.Padding = new Padding(11, 13, 11, 13);
    this.panel3.Size = new Size(661, 258);
    this.panel3.TabIndex = 3;
    this.label6.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
    this.label6.AutoSize = true;
    this.label6.Font = new Font(StringTable.f(), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
    this.label6.Location = new Point(189, 225);
    this.label6.Name = StringTable.Q();
    this.label6.Size = new Size(218, 15);
    this.label6.TabIndex = 5;
    this.label6.Text = StringTable.q();
    this.AutoScaleDimensions = new SizeF(7f, 17f);
    this.AutoScaleMode = AutoScaleMode.Font;
    this.ClientSize = new Size(661, 412);
    this.Controls.Add(this.panel3);
    this.Controls.Add(this.panel1);
    this.Controls.Add(this.pOben);
    this.Font = new Font(StringTable.H(), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
    this.Icon = (Icon)resources.GetObject(StringTable.R());
    this.Margin = new Padding(4);
    this.MaximumSize = new Size(677, 451);
    this.MinimumSize = new Size(677, 451);
    this.Name = StringTable.I();
    this.Text = StringTable.r();
    this.pOben.ResumeLayout(false);
    this.pOben.PerformLayout();
    ((ISupportInitialize)this.pic).EndInit();
    this.panel1.ResumeLayout(false);
    this.panel1.PerformLayout();
    this.panel3.ResumeLayout(false);
    this.panel3.PerformLayout();
    this.ResumeLayout(false);
  }
}

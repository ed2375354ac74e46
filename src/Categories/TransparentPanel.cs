/*
 * Makes a Panel that paints its BackColor at an adjustable opacity over whatever lies beneath it.
 */
namespace App.Categories
{
  public class TransparentPanel : System.Windows.Forms.Panel
  {
    private int _alpha = 128;
    public int Alpha
    {
      get => _alpha;
      set
      {
        // Clamps to the valid alpha range; for example, 300 becomes 255 and -5 becomes 0.
        _alpha = System.Math.Max(0, System.Math.Min(255, value));
        this.Invalidate(); // repaint when changed
      }
    }

    public TransparentPanel()
    {
      this.SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
      this.SetStyle(System.Windows.Forms.ControlStyles.Opaque, false);
      this.BackColor = System.Drawing.Color.Transparent;
    }

    protected override System.Windows.Forms.CreateParams CreateParams
    {
      get
      {
        System.Windows.Forms.CreateParams cp = base.CreateParams;
        // Windows then paints the siblings underneath first, so they show through.
        cp.ExStyle |= 0x20; // WS_EX_TRANSPARENT
        return cp;
      }
    }

    protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
    {
      using System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(_alpha, this.BackColor));
      // Replaces the normal background paint. With the default Transparent BackColor, whose RGB is
      // white, this draws white at Alpha.
      e.Graphics.FillRectangle(brush, this.ClientRectangle);
    }
  }
}

using System.Drawing;
using System.Windows.Forms;

namespace PatrolMaster3
{
    /// <summary>
    /// A horizontal separator line across the control's width.
    /// </summary>
    public class HLine : UserControl
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int y = Height / 2;
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, y, Width, y);
            e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, y + 1, Width, y + 1);
        }
    }
}

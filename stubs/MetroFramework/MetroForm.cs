// Stand-in for MetroFramework 1.3, written from the program's callers (not the original library).
// A MetroForm has no system border: its Size is its client area. It draws its own header (the title where
// DisplayHeader is set; where ControlBox is set, a close box and, with MinimizeBox, a minimise box), is moved by
// dragging the header (the top padding) and resized from its bottom-right corner.

using System.Drawing;
using System.Windows.Forms;

namespace MetroFramework.Forms
{
    public class MetroForm : Form
    {
        private const int BoxWidth = 25, BoxHeight = 20, GripSize = 12;

        private Point dragStart, dragOrigin;
        private bool moving, sizing;

        public MetroForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            Padding = new Padding(20, 60, 20, 20);
            ResizeRedraw = true;
        }

        public MetroColorStyle Style { get; set; }

        public MetroFormShadowType ShadowType { get; set; } = MetroFormShadowType.Flat;

        public bool DisplayHeader { get; set; } = true;

        public bool Resizable { get; set; } = true;

        public bool Movable { get; set; } = true;

        // The boxes at the top right, right to left: close, then minimise.
        private Rectangle CloseBox => new Rectangle(ClientSize.Width - BoxWidth - 5, 5, BoxWidth, BoxHeight);

        private Rectangle MinimiseBox => new Rectangle(CloseBox.X - BoxWidth, 5, BoxWidth, BoxHeight);

        private Rectangle Grip => new Rectangle(ClientSize.Width - GripSize, ClientSize.Height - GripSize, GripSize, GripSize);

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.DrawRectangle(SystemPens.ControlDark, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            if (DisplayHeader)
            {
                TextRenderer.DrawText(g, Text, MetroFonts.Title, new Rectangle(20, 20, ClientSize.Width - 40, 40), ForeColor,
                    TextFormatFlags.EndEllipsis);
            }
            if (ControlBox)
            {
                TextRenderer.DrawText(g, "\u00D7", MetroFonts.Title, CloseBox, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                if (MinimizeBox)
                {
                    TextRenderer.DrawText(g, "_", MetroFonts.Title, MinimiseBox, ForeColor,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.Bottom);
                }
            }
            if (Resizable)
            {
                for (int i = 4; i < GripSize; i += 4)
                {
                    g.DrawLine(SystemPens.ControlDark, ClientSize.Width - i, ClientSize.Height - 2, ClientSize.Width - 2, ClientSize.Height - i);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (ControlBox && CloseBox.Contains(e.Location))
            {
                Close();
            }
            else if (ControlBox && MinimizeBox && MinimiseBox.Contains(e.Location))
            {
                WindowState = FormWindowState.Minimized;
            }
            else
            {
                sizing = Resizable && Grip.Contains(e.Location);
                moving = !sizing && Movable && e.Y < Padding.Top;
                dragStart = Cursor.Position;
                dragOrigin = sizing ? new Point(Width, Height) : Location;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Point offset = new Point(Cursor.Position.X - dragStart.X, Cursor.Position.Y - dragStart.Y);
            if (moving)
            {
                Location = new Point(dragOrigin.X + offset.X, dragOrigin.Y + offset.Y);
            }
            else if (sizing)
            {
                Size = new Size(dragOrigin.X + offset.X, dragOrigin.Y + offset.Y);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            moving = sizing = false;
        }
    }
}

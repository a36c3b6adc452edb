// Stand-in for MetroFramework 1.3, written from the program's callers (not the original library).

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace MetroFramework.Controls
{
    public class MetroLabel : Label
    {
        private MetroLabelSize fontSize = MetroLabelSize.Medium;
        private MetroLabelWeight fontWeight = MetroLabelWeight.Light;

        public MetroLabel()
        {
            UIThread.Follow(this);
            Font = MetroFonts.Label(fontSize, fontWeight);
        }

        public MetroLabelSize FontSize
        {
            get { return fontSize; }
            set
            {
                fontSize = value;
                Font = MetroFonts.Label(fontSize, fontWeight);
            }
        }

        public MetroLabelWeight FontWeight
        {
            get { return fontWeight; }
            set
            {
                fontWeight = value;
                Font = MetroFonts.Label(fontSize, fontWeight);
            }
        }

        public MetroColorStyle Style { get; set; }

        public MetroThemeStyle Theme { get; set; }
    }

    public class MetroButton : Button
    {
        private MetroButtonSize fontSize = MetroButtonSize.Small;

        public MetroButton()
        {
            UIThread.Follow(this);
            Font = MetroFonts.Button(fontSize);
        }

        public MetroButtonSize FontSize
        {
            get { return fontSize; }
            set
            {
                fontSize = value;
                Font = MetroFonts.Button(fontSize);
            }
        }

        public bool UseSelectable { get; set; }

        public MetroThemeStyle Theme { get; set; }

        // A MetroButton draws its own face, its caption centred in the whole button (Mono's Button leaves out a
        // caption that does not fit within its inner margins, as on a dialog scaled down from its designed font).
        protected override void OnPaint(PaintEventArgs e)
        {
            bool pressed = Capture && MouseButtons == MouseButtons.Left && ClientRectangle.Contains(PointToClient(MousePosition));
            ButtonRenderer.DrawButton(e.Graphics, ClientRectangle,
                !Enabled ? PushButtonState.Disabled : pressed ? PushButtonState.Pressed : PushButtonState.Normal);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    public class MetroCheckBox : CheckBox
    {
        private MetroCheckBoxSize fontSize = MetroCheckBoxSize.Small;

        public MetroCheckBox()
        {
            UIThread.Follow(this);
            Font = MetroFonts.CheckBox(fontSize);
        }

        public MetroCheckBoxSize FontSize
        {
            get { return fontSize; }
            set
            {
                fontSize = value;
                Font = MetroFonts.CheckBox(fontSize);
            }
        }

        public MetroColorStyle Style { get; set; }

        public MetroThemeStyle Theme { get; set; }

        public bool UseSelectable { get; set; }
    }

    public class MetroComboBox : ComboBox
    {
        private MetroComboBoxSize fontSize = MetroComboBoxSize.Medium;

        public MetroComboBox()
        {
            UIThread.Follow(this);
            Font = MetroFonts.ComboBox(fontSize);
        }

        public MetroComboBoxSize FontSize
        {
            get { return fontSize; }
            set
            {
                fontSize = value;
                Font = MetroFonts.ComboBox(fontSize);
            }
        }

        public MetroThemeStyle Theme { get; set; }

        public bool UseSelectable { get; set; }
    }

    public class MetroProgressBar : ProgressBar
    {
        public MetroProgressBar()
        {
            UIThread.Follow(this);
        }

        // Hides ProgressBar.Style (ProgressBarStyle); the Metro colour is cosmetic here.
        public new MetroColorStyle Style { get; set; }
    }

    public class MetroProgressSpinner : Control
    {
        private int maximum = 100;
        private int value;

        public MetroProgressSpinner()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public int Maximum
        {
            get { return maximum; }
            set
            {
                maximum = Math.Max(0, value);
                Invalidate();
            }
        }

        public int Value
        {
            get { return value; }
            set
            {
                this.value = value;
                Invalidate();
            }
        }

        public MetroColorStyle Style { get; set; }

        public MetroThemeStyle Theme { get; set; }

        public bool UseSelectable { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int side = Math.Min(ClientSize.Width, ClientSize.Height) - 4;
            if (side <= 0)
            {
                return;
            }
            Rectangle bounds = new Rectangle((ClientSize.Width - side) / 2, (ClientSize.Height - side) / 2, side, side);
            float sweep = maximum > 0 ? 360f * Math.Max(0, Math.Min(value, maximum)) / maximum : 90f;
            using (Pen pen = new Pen(ForeColor, 3f))
            {
                e.Graphics.DrawArc(pen, bounds, -90f, Math.Max(sweep, 1f));
            }
        }
    }

    // Under Mono, Control.Invoke on a control whose window is not created yet runs on the calling thread,
    // which then creates the window there, where no message loop paints it. The program makes hidden rows
    // visible from worker threads through Invoke, as Windows allows; so each control creates its window
    // together with its parent, on the parent's (UI) thread.
    internal static class UIThread
    {
        internal static void Follow(Control control)
        {
            control.ParentChanged += (sender, e) =>
            {
                Control parent = control.Parent;
                if (parent == null)
                {
                    return;
                }
                if (parent.IsHandleCreated)
                {
                    IntPtr handle = control.Handle;
                }
                else
                {
                    parent.HandleCreated += (s, args) => { IntPtr handle = control.Handle; };
                }
            };
        }
    }
}

// Stand-in for MetroFramework 1.3, written from the program's callers (not the original library).

using System.Windows.Forms;

namespace MetroFramework.Forms
{
    public class MetroForm : Form
    {
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_MOVE = 0xF010;

        private bool resizable = true;
        private bool movable = true;

        public MetroColorStyle Style { get; set; }

        public MetroFormShadowType ShadowType { get; set; } = MetroFormShadowType.Flat;

        public bool DisplayHeader { get; set; } = true;

        public bool Resizable
        {
            get { return resizable; }
            set
            {
                resizable = value;
                FormBorderStyle = value ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle;
            }
        }

        public bool Movable
        {
            get { return movable; }
            set { movable = value; }
        }

        protected override void WndProc(ref Message m)
        {
            // Drop the system "move" command (caption drag, Alt+Space > Move) when not movable.
            if (!movable && m.Msg == WM_SYSCOMMAND && ((int)(long)m.WParam & 0xFFF0) == SC_MOVE)
            {
                return;
            }
            base.WndProc(ref m);
        }
    }
}

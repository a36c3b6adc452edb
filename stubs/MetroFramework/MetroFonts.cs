// Stand-in for MetroFramework 1.3, written from the program's callers (not the original library).

using System.Drawing;
using System.Windows.Forms;

namespace MetroFramework
{
    public static class MetroFonts
    {
        private const string FamilyName = "Segoe UI";

        public static Font Label(MetroLabelSize size, MetroLabelWeight weight)
        {
            FontStyle style = weight == MetroLabelWeight.Bold ? FontStyle.Bold : FontStyle.Regular;
            return Create(PixelSize((int)size), style);
        }

        // The form's title: 24 px.
        internal static readonly Font Title = Create(24f, FontStyle.Regular);

        internal static Font Button(MetroButtonSize size)
        {
            return Create(PixelSize((int)size), FontStyle.Regular);
        }

        internal static Font CheckBox(MetroCheckBoxSize size)
        {
            return Create(PixelSize((int)size), FontStyle.Regular);
        }

        internal static Font ComboBox(MetroComboBoxSize size)
        {
            return Create(PixelSize((int)size), FontStyle.Regular);
        }

        // Small = 12 px, Medium = 14 px, Tall = 18 px.
        private static float PixelSize(int size)
        {
            switch (size)
            {
                case 0: return 12f;
                case 2: return 18f;
                default: return 14f;
            }
        }

        private static Font Create(float pixels, FontStyle style)
        {
            return new Font(FamilyName, pixels, style, GraphicsUnit.Pixel);
        }
    }

    public static class MetroMessageBox
    {
        public static DialogResult Show(IWin32Window owner, string text, string title)
        {
            return MessageBox.Show(owner, text, title);
        }
    }
}

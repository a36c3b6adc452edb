// Stand-in for MetroFramework 1.3, written from the program's callers (not the original library).

using System.ComponentModel;
using System.Windows.Forms;

namespace MetroFramework.Components
{
    public class MetroStyleManager : Component, ISupportInitialize
    {
        public MetroStyleManager(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        // Theming is not applied; the owner and style are only stored.
        public ContainerControl Owner { get; set; }

        public MetroColorStyle Style { get; set; }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public class MetroStyleExtender : Component
    {
        public MetroStyleExtender(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        public MetroThemeStyle Theme { get; set; }
    }
}

// Stand-in for MetroFramework (not served by any registry here): only the members the forms set.
// Each class is the plain WinForms control it derives from, keeping the Metro properties the
// designers set; the Metro styling itself is not drawn.
using System.Windows.Forms;

namespace MetroFramework
{
    public enum MetroLabelWeight { Regular }
}

namespace MetroFramework.Forms
{
    public enum MetroFormShadowType { None }

    public class MetroForm : Form
    {
        public MetroFormShadowType ShadowType { get; set; }
    }
}

namespace MetroFramework.Controls
{
    public class MetroLabel : Label
    {
        public MetroLabelWeight FontWeight { get; set; }
        public bool UseCustomBackColor { get; set; }
        public bool UseCustomForeColor { get; set; }
    }

    public class MetroButton : Button
    {
        public bool UseCustomBackColor { get; set; }
        public bool UseCustomForeColor { get; set; }
        public bool UseSelectable { get; set; }
    }
}

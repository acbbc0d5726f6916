using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// The options window. What it holds is not in the source, so it opens empty.
    /// </summary>
    public sealed class OptionsDialog : Form
    {
        public OptionsDialog()
        {
            Text = "Options";
            StartPosition = FormStartPosition.CenterParent;
        }
    }

    /// <summary>
    /// The help window of the map editor. Its text is not in the source, so it opens empty.
    /// </summary>
    public sealed class HelpForm : Form
    {
        public HelpForm(MainForm mainForm)
        {
            Text = "Help";
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}

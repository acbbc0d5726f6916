// Stand-in for the DevExpress WinForms editors (not served by any registry): only the members that
// 001_App calls, built on Windows Forms controls.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>A drop-down list; its items live on the control itself.</summary>
    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit Properties => this;
    }

    /// <summary>A button showing the chosen colour that opens a colour dialog when clicked.</summary>
    public class ColorPickEdit : Button
    {
        private object editValue;

        public RepositoryItemColorPickEdit Properties { get; } = new RepositoryItemColorPickEdit();

        /// <summary>The chosen colour, or Color.Empty when none is chosen.</summary>
        public object EditValue
        {
            get => editValue;
            set
            {
                editValue = value;
                BackColor = Color.IsEmpty ? Properties.AutomaticColor : Color;
            }
        }

        public Color Color
        {
            get => EditValue is Color color ? color : Color.Empty;
            set => EditValue = value;
        }

        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);
            using (var dialog = new ColorDialog { Color = Color })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    Color = dialog.Color;
                }
            }
        }
    }

    /// <summary>The editor's settings: the colour shown for an empty value and its buttons.</summary>
    public class RepositoryItemColorPickEdit : ISupportInitialize
    {
        public Color AutomaticColor { get; set; } = Color.Black;
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { }
    }
}

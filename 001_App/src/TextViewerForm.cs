/*
 * Shows a read-only rich text log. AppendText writes a colored, formatted line at the end and
 * scrolls to it. Text changes and form load both refit the window to the text through DoResize,
 * capped at the screen's working area.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App;

public sealed partial class TextViewerForm : Form
{
    private const int WmMouseMove = 512;
    private readonly IContainer components;
    private RichTextBox readmeRtf;

    public TextViewerForm()
    {
        InitializeComponent();
    }

    protected override CreateParams CreateParams
    {
        get
        {
            var createParams = base.CreateParams;
            // Adds extended window style bits read from embedded data to the base form's styles.
            createParams.ExStyle |= EmbeddedDataReader.ReadInt32(5848);
            return createParams;
        }
    }

    public void AppendText(string text = null, Color? color = null)
    {
        // A missing color falls back to black, so an earlier line's color never carries over.
        if (!color.HasValue)
        {
            color = Color.Black;
        }
        readmeRtf.SelectionColor = color.Value;
        // Inserting at the selection fires TextChanged, which resizes the window; null or empty
        // text adds only a line break.
        readmeRtf.SelectedText += !string.IsNullOrEmpty(text)
            ? string.Format(EmbeddedStringReader.ReadPrefixedString(12590), DateTime.Now, text, Environment.NewLine)
            : Environment.NewLine;
        // Moving the caret to the end makes the next append land after this one.
        readmeRtf.SelectionStart = readmeRtf.Text.Length;
        readmeRtf.ScrollToCaret();
    }

    public void AddMessage(string text = null, Color? color = null) => AppendText(text, color);

    /// <summary>
    /// Fits the window to the text, up to the screen's working area.
    /// </summary>
    private void DoResize(Form form)
    {
        Size text = TextRenderer.MeasureText(readmeRtf.Text, readmeRtf.Font);
        Rectangle screen = Screen.FromControl(form).WorkingArea;
        // Text of 500x300 with a 17-pixel scrollbar and a 12-pixel font gives 517x312, unless the
        // working area is smaller.
        form.ClientSize = new Size(
            Math.Min(text.Width + SystemInformation.VerticalScrollBarWidth, screen.Width),
            Math.Min(text.Height + readmeRtf.Font.Height, screen.Height));
    }

    private void TextViewerForm_Load(object sender, EventArgs e)
    {
        DoResize(this);
    }

    private void readmeRtf_TextChanged(object sender, EventArgs e)
    {
        DoResize(this);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}

/*
 * A console-style overlay window tied to a game: AppendText writes styled lines into a read-only
 * rich text box, the input box reacts to two key characters, a combo box picks the input colour,
 * and a timer fades the window while none of its parts has focus. Most sizes, thresholds, flags
 * and strings are read by offset from EmbeddedData and StringResources rather than written in
 * place. Every change to the output text resets the fade, so new output makes the window visible
 * again. The game passed to the constructor must be a MainGame, because the colour and key
 * handlers cast it to return focus.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace App
{
    public sealed partial class EditorForm : Form
    {
        /// <summary>
        /// Win32 values for the vertical-scroll message and its scroll-to-bottom code.
        /// </summary>
        public const int WmVScroll = 277;
        public const int SbBottom = 7;
        public const float ScaleFactor = 0.75f;
        public const int ThresholdLow = 50;
        public const int MaxLength = 100;
        private readonly Microsoft.Xna.Framework.Game game;
        private global::System.ComponentModel.IContainer components;
        private global::System.Windows.Forms.TextBox inputBox;
        private global::System.Windows.Forms.RichTextBox outputBox;
        private global::System.Windows.Forms.ComboBox colorSelector;
        private global::System.Windows.Forms.Timer fadeTimer;
        /// <summary>
        /// P/Invoke binding to the Win32 SendMessage function, used by ScrollToBottom to message
        /// the output box's window handle directly.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        public static extern int SendMessage(global::System.IntPtr windowHandle, int message, global::System.IntPtr wParam, global::System.IntPtr lParam);
        /// <summary>
        /// Fade state: the countdown runs down first, and only once it reaches its limit does the
        /// phase drop; OnFadeTimerTick turns the phase into opacity, and ResetFade restores both
        /// fields.
        /// </summary>
        public int FadeCountdown = EmbeddedData.ReadInt(3276);
        public int FadePhase = EmbeddedData.ReadInt(3280);
        /// <summary>
        /// InitializeComponent must run first because it creates every control touched below. The
        /// game is stored before SelectedIndex is set, since that assignment can raise
        /// OnColorSelected, which casts and calls the game.
        /// </summary>
        public EditorForm(Microsoft.Xna.Framework.Game game)
        {
            InitializeComponent();
            this.BackColor = global::System.Drawing.Color.Black;
            this.Opacity = EmbeddedData.ReadDouble(3284);
            this.game = game;
            this.colorSelector.SelectedIndex = EmbeddedData.ReadInt(3292);
            this.colorSelector.ForeColor = global::System.Drawing.Color.LightGray;
            this.outputBox.Text = string.Empty;
            this.inputBox.Text = string.Empty;
        }
        /// <summary>
        /// Sealed, and it only forwards to the base property.
        /// </summary>
        public sealed override Color BackColor
        {
            set
            {
                base.BackColor = value;
            }
            get
            {
                return base.BackColor;
            }
        }
        /// <summary>
        /// Shrinks the form by a per-preset amount and moves the controls so the layout stays
        /// consistent; Small keeps the default shrink values. For example, a width shrink of 40
        /// turns an 800-wide form into 760 and narrows the output and input boxes by the same 40,
        /// so their right margins stay unchanged.
        /// </summary>
        public void AlignContents(DisplaySettings.ResolutionPreset preset)
        {
            int widthShrink = EmbeddedData.ReadInt(2876);
            int heightShrink = EmbeddedData.ReadInt(2880);
            switch (preset)
            {
                case DisplaySettings.ResolutionPreset.Medium:
                    heightShrink = EmbeddedData.ReadInt(2884);
                    break;
                case DisplaySettings.ResolutionPreset.Large:
                case DisplaySettings.ResolutionPreset.Huge:
                    widthShrink = EmbeddedData.ReadInt(2888);
                    heightShrink = EmbeddedData.ReadInt(2892);
                    break;
                case DisplaySettings.ResolutionPreset.Small:
                    break;
            }
            this.Width = this.Width - widthShrink;
            this.Height = this.Height - heightShrink;
            outputBox.Width = outputBox.Width - widthShrink;
            outputBox.Height = outputBox.Height - heightShrink;
            inputBox.Width = inputBox.Width - widthShrink;
            // The input box and combo box are moved up rather than resized in height, so they stay
            // under the shortened output box.
            inputBox.Location = new global::System.Drawing.Point(inputBox.Location.X, inputBox.Location.Y - heightShrink);
            colorSelector.Location = new global::System.Drawing.Point(colorSelector.Location.X, colorSelector.Location.Y - heightShrink);
        }
        /// <summary>
        /// True when every character equals one code from the data; an empty line also gives true,
        /// because All holds for an empty sequence.
        /// </summary>
        static bool IsSeparatorLine(string line)
        {
            return line.All((character) => character == EmbeddedData.ReadInt(4472));
        }
        private void OnOutputLinkClicked(object sender, global::System.Windows.Forms.LinkClickedEventArgs e)
        {
            OpenLink(e.LinkText);
        }
        /// <summary>
        /// The link goes to Process.Start only when it passes IsOpenableLink.
        /// </summary>
        private static void OpenLink(string link)
        {
            if (IsOpenableLink(link))
            {
                global::System.Diagnostics.Process.Start(link);
            }
        }
        /// <summary>
        /// Links are lower-cased before the prefix tests, so the stored prefixes match only their
        /// lower-case forms. Blank links and links with either of the first two prefixes get a
        /// result from embedded flags; any other link is accepted only if it starts with the third
        /// prefix.
        /// </summary>
        private static bool IsOpenableLink(string link)
        {
            if (string.IsNullOrWhiteSpace(link))
            {
                return EmbeddedData.ReadInt(2900) != 0;
            }
            if (link.ToLower().StartsWith(StringResources.ReadString(2396)) || link.ToLower().StartsWith(StringResources.ReadString(2405)))
            {
                return EmbeddedData.ReadInt(2896) != 0;
            }
            return link.ToLower().StartsWith(StringResources.ReadString(2416));
        }
        public void AppendText(string text)
        {
            AppendText(text, global::System.Drawing.Color.White);
        }
        /// <summary>
        /// Moves the selection to the end so the colour and fonts apply only to newly appended
        /// text. The text is trimmed and split on one character, and only lines longer than a
        /// threshold are written. Each branch sets SelectionFont before or after appending, and
        /// that font stays in effect for later appends. A style opened on one line therefore
        /// carries over to the following lines until a closing line resets it.
        /// </summary>
        public void AppendText(string text, global::System.Drawing.Color color)
        {
            // Decides whether the two header branches below still apply; the second header branch
            // reassigns it, which can turn off header styling for the rest of this call.
            bool headerShown = (byte)EmbeddedData.ReadInt(2904) != 0;
            outputBox.SelectionStart = outputBox.TextLength;
            outputBox.SelectionLength = EmbeddedData.ReadInt(2908);
            outputBox.SelectionColor = color;
            string[] lines = text.Trim().Split((char)EmbeddedData.ReadInt(2920));
            // The start index and step both come from the data, so which lines are visited depends
            // on those values.
            for (int index = EmbeddedData.ReadInt(2924); index < lines.Length; index += EmbeddedData.ReadInt(2984))
            {
                string line = lines[index];
                if (line.Length > EmbeddedData.ReadInt(2928))
                {
                    if (line.Contains(StringResources.ReadString(2423)) && !headerShown)
                    {
                        outputBox.SelectionFont = new global::System.Drawing.Font(outputBox.SelectionFont.FontFamily, EmbeddedData.ReadFloat(2932), (global::System.Drawing.FontStyle)EmbeddedData.ReadInt(2936));
                        outputBox.AppendText(line);
                        outputBox.SelectionFont = new global::System.Drawing.Font(outputBox.SelectionFont, (global::System.Drawing.FontStyle)EmbeddedData.ReadInt(2940));
                        outputBox.AppendText(StringResources.ReadString(2259));
                    }
                    else if (line.Contains(StringResources.ReadString(2426)) && !headerShown)
                    {
                        outputBox.SelectionFont = new global::System.Drawing.Font(outputBox.SelectionFont.FontFamily, EmbeddedData.ReadFloat(2944), (global::System.Drawing.FontStyle)EmbeddedData.ReadInt(2948));
                        outputBox.AppendText(line);
                        outputBox.SelectionFont = new global::System.Drawing.Font(outputBox.SelectionFont, (global::System.Drawing.FontStyle)EmbeddedData.ReadInt(2952));
                        outputBox.AppendText(StringResources.ReadString(2259));
                        headerShown = (byte)EmbeddedData.ReadInt(2956) != 0;
                    }
                    else if (IsSeparatorLine(line))
                    {
                        outputBox.AppendText(line + StringResources.ReadString(2259));
                    }
                    else if (line.StartsWith(StringResources.ReadString(2429)))
                    {
                        // If the same line also ends with the marker, the style is closed on that
                        // line; otherwise it stays open for the following lines.
                        bool closesMarker = line.EndsWith(StringResources.ReadString(2429));
                        outputBox.SelectionFont = new global::System.Drawing.Font(outputBox.SelectionFont, (global::System.Drawing.FontStyle)EmbeddedData.ReadInt(2960));
                        outputBox.AppendText(line.Replace(StringResources.ReadString(2434), string.Empty));
                        if (closesMarker)
                        {
                            outputBox.SelectionFont = new global::System.Drawing.Font(outputBox.SelectionFont, (global::System.Drawing.FontStyle)EmbeddedData.ReadInt(2964));
                        }
                        outputBox.AppendText(StringResources.ReadString(2259));
                    }
                    else if (line.EndsWith(StringResources.ReadString(2429)))
                    {
                        outputBox.AppendText(line.Replace(StringResources.ReadString(2434), string.Empty));
                        outputBox.SelectionFont = new global::System.Drawing.Font(outputBox.SelectionFont, (global::System.Drawing.FontStyle)EmbeddedData.ReadInt(2968));
                        outputBox.AppendText(StringResources.ReadString(2259));
                    }
                    else if (line.StartsWith(StringResources.ReadString(2434)))
                    {
                        bool closesMarker = line.EndsWith(StringResources.ReadString(2434));
                        outputBox.SelectionFont = new global::System.Drawing.Font(outputBox.SelectionFont, (global::System.Drawing.FontStyle)EmbeddedData.ReadInt(2972));
                        outputBox.AppendText(line.Replace(StringResources.ReadString(2434), string.Empty));
                        if (closesMarker)
                        {
                            outputBox.SelectionFont = new global::System.Drawing.Font(outputBox.SelectionFont, (global::System.Drawing.FontStyle)EmbeddedData.ReadInt(2976));
                        }
                        outputBox.AppendText(StringResources.ReadString(2259));
                    }
                    else if (line.EndsWith(StringResources.ReadString(2434)))
                    {
                        outputBox.AppendText(line.Replace(StringResources.ReadString(2434), string.Empty));
                        outputBox.SelectionFont = new global::System.Drawing.Font(outputBox.SelectionFont, (global::System.Drawing.FontStyle)EmbeddedData.ReadInt(2980));
                        outputBox.AppendText(StringResources.ReadString(2259));
                    }
                    else
                    {
                        outputBox.AppendText(line + StringResources.ReadString(2259));
                    }
                }
            }
            // A newline ends the whole block and is followed by a scroll, so the newest output is
            // visible.
            outputBox.AppendText(Environment.NewLine);
            ScrollToBottom();
        }
        public void RefreshView()
        {
            ResetFade();
            inputBox.Focus();
        }
        private void ScrollToBottom()
        {
            // Accessing Handle on a disposed control throws, so the method returns early while the
            // box is gone or being disposed.
            if (outputBox == null || outputBox.IsDisposed || outputBox.Disposing)
            {
                return;
            }
            SendMessage(outputBox.Handle, EmbeddedData.ReadInt(2988), new global::System.IntPtr(EmbeddedData.ReadInt(2992)), global::System.IntPtr.Zero);
        }
        /// <summary>
        /// Hands focus back to the game, then maps the index to a colour in the order the four
        /// items are added in InitializeComponent; any other index leaves the colour unchanged.
        /// </summary>
        private void OnColorSelected(object sender, global::System.EventArgs e)
        {
            ((MainGame)game).ReturnFocus();
            switch (colorSelector.SelectedIndex)
            {
                case 0:
                    inputBox.ForeColor = global::System.Drawing.Color.LightGray;
                    break;
                case 1:
                    inputBox.ForeColor = global::System.Drawing.Color.Yellow;
                    break;
                case 2:
                    inputBox.ForeColor = global::System.Drawing.Color.Cyan;
                    break;
                case 3:
                    inputBox.ForeColor = global::System.Drawing.Color.LimeGreen;
                    break;
            }
        }
        /// <summary>
        /// One configured key character submits the text, or returns focus to the game when the
        /// text is too short. Another configured key clears the text. Whether the key is marked
        /// handled comes from the data in both cases.
        /// </summary>
        private void OnInputKeyPress(object sender, global::System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == EmbeddedData.ReadInt(2996))
            {
                if (inputBox.Text.Length > EmbeddedData.ReadInt(3000))
                {
                    // If the command is not accepted, the text is echoed to the output with a
                    // prefix and then cleared; the input is cleared in both cases.
                    if (ExecuteCommand(inputBox.Text))
                    {
                        inputBox.Text = string.Empty;
                    }
                    else
                    {
                        AppendText(StringResources.ReadString(2437) + inputBox.Text);
                        inputBox.Text = string.Empty;
                    }
                }
                else
                {
                    ((MainGame)game).ReturnFocus();
                }
                e.Handled = EmbeddedData.ReadInt(3004) != 0;
            }
            else if (e.KeyChar == EmbeddedData.ReadInt(3008))
            {
                if (inputBox.Text.Length > EmbeddedData.ReadInt(3012))
                {
                    inputBox.Text = string.Empty;
                }
                e.Handled = EmbeddedData.ReadInt(3016) != 0;
            }
        }
        private bool ExecuteCommand(string command)
        {
            return EmbeddedData.ReadInt(3020) != 0;
        }
        /// <summary>
        /// The vertical position is measured from the bottom of the primary screen. For example,
        /// with zero offsets, a screen 1080 high, a form 300 high and location.Y of 0, top is 780,
        /// so the form's lower edge sits on the screen's bottom edge.
        /// </summary>
        public void PositionPopup(global::System.Drawing.Point location)
        {
            int left = location.X + EmbeddedData.ReadInt(3024);
            int top = location.Y + EmbeddedData.ReadInt(3028);
            global::System.Drawing.Rectangle screenBounds = global::System.Windows.Forms.Screen.PrimaryScreen.Bounds;
            this.Location = new global::System.Drawing.Point(left, top + screenBounds.Height - this.Height);
        }
        /// <summary>
        /// While the form or any of its three controls has focus, the fade is reset unless the
        /// opacity already equals the stored value, and nothing else happens.
        /// </summary>
        private void OnFadeTimerTick(object sender, global::System.EventArgs e)
        {
            if (this.Focused || inputBox.Focused || outputBox.Focused || colorSelector.Focused)
            {
                if (this.Opacity != EmbeddedData.ReadDouble(3032))
                {
                    ResetFade();
                }
                return;
            }
            // The countdown is lowered only while it is above its floor, and the phase only while
            // it is above its own floor, so opacity stops falling at a fixed minimum.
            if (FadeCountdown > EmbeddedData.ReadInt(3040))
            {
                FadeCountdown -= EmbeddedData.ReadInt(3044);
            }
            if (FadeCountdown <= EmbeddedData.ReadInt(3048) && FadePhase > EmbeddedData.ReadInt(3052))
            {
                FadePhase -= EmbeddedData.ReadInt(3056);
            }
            // Opacity is the phase scaled by the ratio of two stored factors, so each drop in
            // phase lowers opacity by one fixed step.
            this.Opacity = FadePhase * EmbeddedData.ReadFloat(3060) / EmbeddedData.ReadFloat(3064);
        }
        /// <summary>
        /// Restores the phase, the countdown and the opacity together; OnFadeTimerTick restarts its
        /// countdown from here.
        /// </summary>
        private void ResetFade()
        {
            FadePhase = EmbeddedData.ReadInt(3068);
            FadeCountdown = EmbeddedData.ReadInt(3072);
            this.Opacity = EmbeddedData.ReadDouble(3076);
        }
        private void OnOutputTextChanged(object sender, global::System.EventArgs e)
        {
            ResetFade();
        }
        /// <summary>
        /// components owns fadeTimer, so disposing it also stops and releases the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The controls and their event handlers are wired here, so the constructor must call this
        /// before using any control.
        /// </summary>
        private void InitializeComponent()
        {
            components = new global::System.ComponentModel.Container();
            inputBox = new global::System.Windows.Forms.TextBox();
            outputBox = new global::System.Windows.Forms.RichTextBox();
            colorSelector = new global::System.Windows.Forms.ComboBox();
            fadeTimer = new global::System.Windows.Forms.Timer(components);
            this.SuspendLayout();
            inputBox.BackColor = global::System.Drawing.Color.Black;
            inputBox.BorderStyle = (global::System.Windows.Forms.BorderStyle)EmbeddedData.ReadInt(3084);
            inputBox.Font = new global::System.Drawing.Font(StringResources.ReadString(2468), EmbeddedData.ReadFloat(3088), (global::System.Drawing.FontStyle)EmbeddedData.ReadInt(3092), (global::System.Drawing.GraphicsUnit)EmbeddedData.ReadInt(3096), (byte)EmbeddedData.ReadInt(3100));
            inputBox.ForeColor = global::System.Drawing.Color.LightGray;
            inputBox.Location = new global::System.Drawing.Point(EmbeddedData.ReadInt(3104), EmbeddedData.ReadInt(3108));
            inputBox.Name = StringResources.ReadString(2481);
            inputBox.Size = new global::System.Drawing.Size(EmbeddedData.ReadInt(3112), EmbeddedData.ReadInt(3116));
            inputBox.TabIndex = EmbeddedData.ReadInt(3120);
            inputBox.Text = StringResources.ReadString(2508);
            inputBox.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(OnInputKeyPress);
            outputBox.BackColor = global::System.Drawing.Color.Black;
            outputBox.BorderStyle = (global::System.Windows.Forms.BorderStyle)EmbeddedData.ReadInt(3124);
            outputBox.Font = new global::System.Drawing.Font(StringResources.ReadString(2468), EmbeddedData.ReadFloat(3128), (global::System.Drawing.FontStyle)EmbeddedData.ReadInt(3132), (global::System.Drawing.GraphicsUnit)EmbeddedData.ReadInt(3136), (byte)EmbeddedData.ReadInt(3140));
            outputBox.ForeColor = global::System.Drawing.Color.LightGray;
            outputBox.Location = new global::System.Drawing.Point(EmbeddedData.ReadInt(3144), EmbeddedData.ReadInt(3148));
            outputBox.Name = StringResources.ReadString(2613);
            outputBox.ReadOnly = EmbeddedData.ReadInt(3152) != 0;
            outputBox.Size = new global::System.Drawing.Size(EmbeddedData.ReadInt(3156), EmbeddedData.ReadInt(3160));
            outputBox.TabIndex = EmbeddedData.ReadInt(3164);
            outputBox.Text = StringResources.ReadString(2508);
            outputBox.LinkClicked += new global::System.Windows.Forms.LinkClickedEventHandler(OnOutputLinkClicked);
            outputBox.TextChanged += new global::System.EventHandler(OnOutputTextChanged);
            colorSelector.BackColor = global::System.Drawing.Color.Black;
            colorSelector.DropDownStyle = (global::System.Windows.Forms.ComboBoxStyle)EmbeddedData.ReadInt(3168);
            colorSelector.FlatStyle = (global::System.Windows.Forms.FlatStyle)EmbeddedData.ReadInt(3172);
            colorSelector.Font = new global::System.Drawing.Font(StringResources.ReadString(2468), EmbeddedData.ReadFloat(3176), (global::System.Drawing.FontStyle)EmbeddedData.ReadInt(3180), (global::System.Drawing.GraphicsUnit)EmbeddedData.ReadInt(3184), (byte)EmbeddedData.ReadInt(3188));
            colorSelector.ForeColor = global::System.Drawing.Color.LightGray;
            colorSelector.FormattingEnabled = EmbeddedData.ReadInt(3192) != 0;
            colorSelector.Items.AddRange(new object[] {
            StringResources.ReadString(2636),
            StringResources.ReadString(2643),
            StringResources.ReadString(2652),
            StringResources.ReadString(2665)});
            colorSelector.Location = new global::System.Drawing.Point(EmbeddedData.ReadInt(3216), EmbeddedData.ReadInt(3220));
            colorSelector.Name = StringResources.ReadString(2678);
            colorSelector.Size = new global::System.Drawing.Size(EmbeddedData.ReadInt(3224), EmbeddedData.ReadInt(3228));
            colorSelector.TabIndex = EmbeddedData.ReadInt(3232);
            colorSelector.SelectedIndexChanged += new global::System.EventHandler(OnColorSelected);
            fadeTimer.Enabled = EmbeddedData.ReadInt(3236) != 0;
            fadeTimer.Tick += new global::System.EventHandler(OnFadeTimerTick);
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(EmbeddedData.ReadFloat(3240), EmbeddedData.ReadFloat(3244));
            this.AutoScaleMode = (global::System.Windows.Forms.AutoScaleMode)EmbeddedData.ReadInt(3248);
            this.ClientSize = new global::System.Drawing.Size(EmbeddedData.ReadInt(3252), EmbeddedData.ReadInt(3256));
            this.Controls.Add(colorSelector);
            this.Controls.Add(outputBox);
            this.Controls.Add(inputBox);
            this.FormBorderStyle = (global::System.Windows.Forms.FormBorderStyle)EmbeddedData.ReadInt(3260);
            this.Name = StringResources.ReadString(2709);
            this.ShowInTaskbar = EmbeddedData.ReadInt(3264) != 0;
            this.StartPosition = (global::System.Windows.Forms.FormStartPosition)EmbeddedData.ReadInt(3268);
            this.Text = StringResources.ReadString(2738);
            this.TopMost = EmbeddedData.ReadInt(3272) != 0;
            this.ResumeLayout();
        }
    }
}

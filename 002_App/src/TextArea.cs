/*
 * A text box widget that holds either one editable line or a fixed buffer of ushort.MaxValue
 * (65535) styled lines that works as a scrolling log. New multi-line text is added only through
 * InsertLine, which word-wraps lines wider than the box with SplitLine and, once the buffer is
 * full, shifts older lines toward index 0 to make room. Single-line text changes through the Text
 * setter and AppendChar, and both ignore read-only and multi-line boxes. Draw paints the
 * background texture, then as many of the last filled lines as fit in Height, from top to bottom.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


using Color = Microsoft.Xna.Framework.Color;


namespace App
{
    internal sealed class TextArea : Widget
    {

        private const int ENTER_INTERVAL = 100;


        private readonly SpriteFont font;
        /// <summary>
        /// Has one slot in single-line mode and 65535 in multi-line mode. Draw reads slots from 0
        /// up to the count of filled slots, which matches how InsertLine packs filled slots
        /// together from index 0.
        /// </summary>
        private readonly StyledText[] lines;


        private bool hasFocus;

        private readonly bool readOnly;
        private readonly bool multiLine;
        private readonly bool hScrollBar;
        private readonly bool vScrollBar;


        public TextArea(
            UiElement editorWindow,
            int width,
            int height,
            Texture2D texture,
            Vector2 position,
            SpriteFont font,
            bool multiLine,
            bool readOnly,
            bool hScrollBar,
            bool vScrollBar,
            string tag = ""
        ) : base(
            editorWindow,
            width,
            height,
            position,
            texture,
            tag
        )
        {
            this.font = font;

            this.multiLine = multiLine;
            this.readOnly = readOnly;

            this.hScrollBar = hScrollBar;
            this.vScrollBar = vScrollBar;

            this.HasFocus = false;

            // Every slot gets its own empty StyledText up front, so InsertLine, Clear and Draw can
            // read lines[i].Text on any slot. An empty text marks a free slot.
            if (multiLine)
            {
                lines = new StyledText[ushort.MaxValue];

                for (int i = 0; i < lines.Length; ++i)
                    lines[i] = new(string.Empty, this.font);
            }

            else
            {
                lines = new StyledText[1];
                lines[0] = new StyledText(string.Empty, this.font);
            }
        }

        /// <summary>
        /// Shorter form for a plain editable single-line box: not read-only, no scroll bars, one
        /// slot.
        /// </summary>
        public TextArea(
            UiElement editorWindow,
            int width,
            int height,
            Texture2D texture,
            Vector2 position,
            SpriteFont font,
            string tag = ""
        ) : base(
            editorWindow,
            width,
            height,
            position,
            texture,
            tag
        )
        {
            this.font = font;

            this.multiLine = false;
            this.readOnly = false;
            this.hScrollBar = false;
            this.vScrollBar = false;

            this.HasFocus = false;

            lines = new StyledText[1];
            lines[0] = new StyledText(string.Empty, this.font);
        }


        public bool HasFocus { get => hasFocus; set => hasFocus = value; }

        public bool ReadOnly { get => readOnly; }

        public bool MultiLine { get => multiLine; }

        public bool HScrollBar { get => hScrollBar; }

        public bool VScrollBar { get => vScrollBar; }

        /// <summary>
        /// Counts slots whose text is not empty by scanning the whole array on every read, which is
        /// 65535 checks in multi-line mode.
        /// </summary>
        public int NonEmptyLineCount
        {
            get
            {
                int output = 0;

                for (int i = 0; i < lines.Length; ++i)
                    if (lines[i].Text != string.Empty)
                        ++output;

                return output;
            }
        }

        /// <summary>
        /// In multi-line mode, the number of lines with text, which InsertLine compares with
        /// ushort.MaxValue (65535) to decide whether the oldest lines are shifted out.
        /// </summary>
        public int LineCount
        {
            get
            {
                if (!multiLine)
                    return 1;
                else
                    return NonEmptyLineCount;
            }
        }

        public string Text
        {
            get
            {
                if (!multiLine)
                    return lines[0].Text;
                else
                    return lines.Aggregate(string.Empty, (l, r) => l + (r is null ? string.Empty : r.Text) + Environment.NewLine);
            }

            set
            {
                // Writes are dropped for read-only and multi-line boxes, so multi-line content
                // changes only through InsertLine and Clear.
                if (ReadOnly || MultiLine)
                    return;

                lines[0].Text = value;
            }
        }


        /// <summary>
        /// Greedy word wrap. Words are split on single spaces, and each word keeps a trailing space
        /// that counts toward the width. A word wider than Width on its own still gets a line of
        /// its own.
        /// </summary>
        private StyledText[] SplitLine(StyledText originalLine)
        {
            StyledText line = new(string.Empty, font);

            List<StyledText> output = new();

            string[] words = originalLine.Text.Split(' ');

            int increment = 0;

            for (int i = 0; i < words.Length; i++)
            {
                int lastIncrement = increment;
                Vector2 partMeasure = font.MeasureString(words[i] + ' ');

                // The width is the running sum of each placed word measured with its trailing
                // space. The test is strict, so a word that would end exactly at Width moves to
                // the next line. Example: with Width 100, where "aa " and "bb " each measure 40,
                // the sums are 40 and then 80. Both are below 100, so "aa bb " stays one line, but
                // a third 40-wide word would reach 120 and start a new line.
                if (lastIncrement + (int)partMeasure.X < Width)
                {
                    Vector2 partMeasure2 = font.MeasureString(words[i] + ' ');
                    increment += (int)partMeasure2.X;

                    line.Text += words[i] + ' ';
                }
                else
                {
                    // A first word wider than Width starts the first line rather than an empty one.
                    if (line.Text != string.Empty)
                        output.Add(line);
                    line = new(string.Empty, font);

                    // The width count restarts from this word alone on the fresh line.
                    increment = 0;

                    Vector2 partMeasure2 = font.MeasureString(words[i] + ' ');
                    increment += (int)partMeasure2.X;

                    line.Text += words[i] + ' ';
                }
            }

            if (line.Text != string.Empty)
                output.Add(line);

            return output.ToArray();
        }


        public void InsertLine(StyledText newLine)
        {
            if (!multiLine)
                return;

            // Only lines wider than the box are wrapped. A narrower line is stored as the same
            // StyledText object that was passed in.
            if (newLine.MeasureWidth() > Width)
            {
                StyledText[] temp = SplitLine(newLine);
                int length = temp.Length;

                // When the pieces would not fit in the buffer, every line moves up by the number
                // of pieces, which drops that many of the oldest lines from the top, and the
                // pieces fill the last slots. Example with 3 pieces: slot i takes the line from
                // slot i + 3, and slots 65532 to 65534 receive the pieces.
                if (LineCount + length >= ushort.MaxValue)
                {
                    for (int i = 0; i < LineCount; ++i)
                    {
                        if (i == ushort.MaxValue - length)
                        {
                            for (int j = 0; j < temp.Count(); j++)
                                lines[i + j] = temp[j];
                            return;
                        }
                        else
                            lines[i] = lines[i + length];
                    }

                    return;
                }
                else
                {
                    // Otherwise the pieces go into consecutive slots, starting at the first empty
                    // one.
                    for (int i = 0; i < ushort.MaxValue; ++i)
                    {
                        if (lines[i].Text == string.Empty)
                        {
                            for (int j = 0; j < temp.Count(); j++)
                                lines[i + j] = temp[j];
                            return;
                        }
                    }
                }
            }
            else
            {
                // With a full buffer, each line moves up one slot, the line in slot 0 is dropped
                // and the new line lands in slot 65534.
                if (LineCount >= ushort.MaxValue)
                {
                    for (int i = 0; i < LineCount; ++i)
                        lines[i] = (i == ushort.MaxValue - 1 ? newLine : lines[i + 1]);
                    return;
                }

                // The new line goes into the first slot with empty text.
                for (int i = 0; i < ushort.MaxValue; ++i)
                {
                    if (lines[i].Text == string.Empty)
                    {
                        lines[i] = newLine;
                        return;
                    }
                }
            }
        }

        public void AppendChar(char newChar)
        {
            // Characters go only to editable single-line boxes, and they are added through the
            // Text setter, which applies the same checks.
            if (MultiLine || ReadOnly)
                return;

            this.Text += newChar;
        }

        public void Clear()
        {
            // Each slot is replaced with a new empty StyledText rather than having its text
            // emptied, so a StyledText object passed earlier to InsertLine is not itself changed.
            if (multiLine)
            {
                for (int i = 0; i < ushort.MaxValue; ++i)
                    lines[i] = new(string.Empty, font);
                return;
            }

            lines[0] = new(string.Empty, font);
        }


        /// <summary>
        /// The lines are drawn one under another from Position.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Line height comes from the box's font, so all lines are assumed to share one font
            // height. It is measured on a space, since an empty line measures zero high.
            int lineHeight = (int)font.MeasureString(" ").Y;
            // This is the number of rows that fit in the box, rounded up so a partly visible last
            // row still counts. Example: Height 100 with a 24-pixel line gives 100 / 24 ≈ 4.17,
            // which rounds up to 5 rows.
            int lineCount = (int)Math.Ceiling((double)Height / (double)lineHeight);

            int j = 0;

            spriteBatch.Draw(
                Texture,
                new Rectangle((int)Position.X, (int)Position.Y, Width, Height),
                null,
                Color.White,
                0.0f,
                Vector2.Zero,
                SpriteEffects.None,
                0.0f
            );

            // With more filled lines than rows, only the newest lines are drawn, so the view
            // follows the end of the log. For example, with 8 filled lines and 5 rows, slots 3 to
            // 7 are drawn. Otherwise every filled line is drawn, starting from slot 0. The counter
            // j gives each drawn line its row offset.
            if (NonEmptyLineCount > lineCount)
            {
                for (int i = NonEmptyLineCount - lineCount; i < NonEmptyLineCount; ++i)
                {
                    spriteBatch.DrawString(
                        font,
                        lines[i].Text,
                        new Vector2(Position.X, Position.Y + (j * lineHeight)),
                        Color.White
                    );
                    ++j;
                }
            }
            else
            {
                for (int i = 0; i < NonEmptyLineCount; ++i)
                {
                    spriteBatch.DrawString(
                        font,
                        lines[i].Text,
                        new Vector2(Position.X, Position.Y + (j * lineHeight)),
                        Color.White
                    );
                    ++j;
                }
            }
        }
    }
}

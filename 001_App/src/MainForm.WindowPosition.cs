/*
 * Moves the window and switches controls on and off, taking most numbers, flags and messages from
 * EmbeddedDataReader and EmbeddedStringReader at fixed offsets instead of literals. Twelve preset
 * handlers each set Location and the enabled state of FirstBox and SecondBox from four stored
 * values. ApplyLayoutFromInputs and the two validators take the coordinates from the boxes' text
 * instead. The validators clamp each coordinate between a stored minimum and the Grid size, report
 * through SetStatus and write a corrected value back into the box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace App {
    public sealed partial class MainForm : Form {

        /// <summary>
        /// The label is rebuilt on every call so it follows LevelTrack: with the track at 5, the
        /// text is the stored prefix followed by the decimal form of 5 plus the stored offset.
        /// </summary>
        void ApplyLevel(object sender, EventArgs e) {
            string text = EmbeddedStringReader.ReadPrefixedString(7316);
            int rot = LevelTrack.Value + EmbeddedDataReader.ReadInt32(3752);
            ColumnModeRadio.Text = text + rot.ToString();
        }

        /// <summary>
        /// Check and uncheck read separate stored flags, so whether each one enables or disables
        /// LevelTrack comes from the data, not from the handler name.
        /// </summary>
        void EnableTrackOnCheck(object sender, EventArgs e) {
            LevelTrack.Enabled = EmbeddedDataReader.ReadInt32(3756) != 0;
        }

        void EnableTrackOnUncheck(object sender, EventArgs e) {
            LevelTrack.Enabled = EmbeddedDataReader.ReadInt32(3760) != 0;
        }

        void OnPickClick(object sender, EventArgs e) {
            // Does the same as OnMarkSourceCommitted. Both open the mark picker.
            PickMark();
        }

        /// <summary>
        /// Each preset reads X, Y, then the FirstBox and SecondBox flags, and the next preset
        /// starts 16 offsets later. Presets 01 to 12 cover 3764 to 3952, and ApplyLayoutFromInputs
        /// continues the run at 3956.
        /// </summary>
        void ApplyLayoutPreset01(object sender, EventArgs e) {
            Location = new Point(EmbeddedDataReader.ReadInt32(3764), EmbeddedDataReader.ReadInt32(3768));
            FirstBox.Enabled = EmbeddedDataReader.ReadInt32(3772) != 0;
            SecondBox.Enabled = EmbeddedDataReader.ReadInt32(3776) != 0;
        }

        void ApplyLayoutPreset02(object sender, EventArgs e) {
            Location = new Point(EmbeddedDataReader.ReadInt32(3780), EmbeddedDataReader.ReadInt32(3784));
            FirstBox.Enabled = EmbeddedDataReader.ReadInt32(3788) != 0;
            SecondBox.Enabled = EmbeddedDataReader.ReadInt32(3792) != 0;
        }

        void ApplyLayoutPreset03(object sender, EventArgs e) {
            Location = new Point(EmbeddedDataReader.ReadInt32(3796), EmbeddedDataReader.ReadInt32(3800));
            FirstBox.Enabled = EmbeddedDataReader.ReadInt32(3804) != 0;
            SecondBox.Enabled = EmbeddedDataReader.ReadInt32(3808) != 0;
        }

        void ApplyLayoutPreset04(object sender, EventArgs e) {
            Location = new Point(EmbeddedDataReader.ReadInt32(3812), EmbeddedDataReader.ReadInt32(3816));
            FirstBox.Enabled = EmbeddedDataReader.ReadInt32(3820) != 0;
            SecondBox.Enabled = EmbeddedDataReader.ReadInt32(3824) != 0;
        }

        void ApplyLayoutPreset05(object sender, EventArgs e) {
            Location = new Point(EmbeddedDataReader.ReadInt32(3828), EmbeddedDataReader.ReadInt32(3832));
            FirstBox.Enabled = EmbeddedDataReader.ReadInt32(3836) != 0;
            SecondBox.Enabled = EmbeddedDataReader.ReadInt32(3840) != 0;
        }

        void ApplyLayoutPreset06(object sender, EventArgs e) {
            Location = new Point(EmbeddedDataReader.ReadInt32(3844), EmbeddedDataReader.ReadInt32(3848));
            FirstBox.Enabled = EmbeddedDataReader.ReadInt32(3852) != 0;
            SecondBox.Enabled = EmbeddedDataReader.ReadInt32(3856) != 0;
        }

        void ApplyLayoutPreset07(object sender, EventArgs e) {
            Location = new Point(EmbeddedDataReader.ReadInt32(3860), EmbeddedDataReader.ReadInt32(3864));
            FirstBox.Enabled = EmbeddedDataReader.ReadInt32(3868) != 0;
            SecondBox.Enabled = EmbeddedDataReader.ReadInt32(3872) != 0;
        }

        void ApplyLayoutPreset08(object sender, EventArgs e) {
            Location = new Point(EmbeddedDataReader.ReadInt32(3876), EmbeddedDataReader.ReadInt32(3880));
            FirstBox.Enabled = EmbeddedDataReader.ReadInt32(3884) != 0;
            SecondBox.Enabled = EmbeddedDataReader.ReadInt32(3888) != 0;
        }

        void ApplyLayoutPreset09(object sender, EventArgs e) {
            Location = new Point(EmbeddedDataReader.ReadInt32(3892), EmbeddedDataReader.ReadInt32(3896));
            FirstBox.Enabled = EmbeddedDataReader.ReadInt32(3900) != 0;
            SecondBox.Enabled = EmbeddedDataReader.ReadInt32(3904) != 0;
        }

        void ApplyLayoutPreset10(object sender, EventArgs e) {
            Location = new Point(EmbeddedDataReader.ReadInt32(3908), EmbeddedDataReader.ReadInt32(3912));
            FirstBox.Enabled = EmbeddedDataReader.ReadInt32(3916) != 0;
            SecondBox.Enabled = EmbeddedDataReader.ReadInt32(3920) != 0;
        }

        void ApplyLayoutPreset11(object sender, EventArgs e) {
            Location = new Point(EmbeddedDataReader.ReadInt32(3924), EmbeddedDataReader.ReadInt32(3928));
            FirstBox.Enabled = EmbeddedDataReader.ReadInt32(3932) != 0;
            SecondBox.Enabled = EmbeddedDataReader.ReadInt32(3936) != 0;
        }

        void ApplyLayoutPreset12(object sender, EventArgs e) {
            Location = new Point(EmbeddedDataReader.ReadInt32(3940), EmbeddedDataReader.ReadInt32(3944));
            FirstBox.Enabled = EmbeddedDataReader.ReadInt32(3948) != 0;
            SecondBox.Enabled = EmbeddedDataReader.ReadInt32(3952) != 0;
        }

        void ApplyLayoutFromInputs(object sender, EventArgs e) {
            // Text that is not an Int32 in either box leaves the window where it is.
            if (int.TryParse(FirstBox.Text, out int x) && int.TryParse(SecondBox.Text, out int y)) {
                Location = new Point(x, y);
            }
            // The box flags are set whether or not both parses succeeded, so rejected text still
            // changes which boxes are enabled.
            FirstBox.Enabled = EmbeddedDataReader.ReadInt32(3956) != 0;
            SecondBox.Enabled = EmbeddedDataReader.ReadInt32(3960) != 0;
        }

        void ValidateFirstBox(object sender, EventArgs e) {
            // num keeps this default when Convert.ToInt32 throws, because the assignment inside
            // try never completes. The bare catch covers both text such as "abc" and values past
            // Int32 such as "99999999999".
            int num = EmbeddedDataReader.ReadInt32(3964);
            try {
                num = Convert.ToInt32(FirstBox.Text);
            } catch {
                SetStatus(EmbeddedStringReader.ReadPrefixedString(7343), Color.Red);
                // Parse failure and a value below the minimum both reset the box to the same
                // stored text, and num to the stored default.
                FirstBox.Text = EmbeddedStringReader.ReadPrefixedString(7418);
            }
            // This check also runs after a parse failure, on the default left in num, so the
            // lower-bound message can follow the parse message in the same call.
            if (num < EmbeddedDataReader.ReadInt32(3968)) {
                SetStatus(EmbeddedStringReader.ReadPrefixedString(7421), Color.Red);
                FirstBox.Text = EmbeddedStringReader.ReadPrefixedString(7418);
                num = EmbeddedDataReader.ReadInt32(3964);
            }
            // Over the limit, the box text and num are both set to Grid.Width.
            if (num > Grid.Width) {
                SetStatus(EmbeddedStringReader.ReadPrefixedString(7530), null);
                num = Grid.Width;
                FirstBox.Text = num.ToString();
            }
            // Only X changes and Y is kept: with Grid.Width at 800 and text "1000", the window
            // moves to x 800 and the box shows "800".
            Location = new Point(num, Location.Y);
        }

        void ValidateSecondBox(object sender, EventArgs e) {
            // Works like ValidateFirstBox for Y, with its own default, minimum and messages, but
            // it shares the reset text at 7418.
            int num = EmbeddedDataReader.ReadInt32(3972);
            try {
                num = Convert.ToInt32(SecondBox.Text);
            } catch {
                SetStatus(EmbeddedStringReader.ReadPrefixedString(7688), Color.Red);
                SecondBox.Text = EmbeddedStringReader.ReadPrefixedString(7418);
            }
            if (num < EmbeddedDataReader.ReadInt32(3976)) {
                SetStatus(EmbeddedStringReader.ReadPrefixedString(7763), Color.Red);
                SecondBox.Text = EmbeddedStringReader.ReadPrefixedString(7418);
                num = EmbeddedDataReader.ReadInt32(3972);
            }
            // Over the limit, the box text and num are both set to Grid.Height.
            if (num > Grid.Height) {
                SetStatus(EmbeddedStringReader.ReadPrefixedString(7872), null);
                num = Grid.Height;
                SecondBox.Text = num.ToString();
            }
            // Only Y changes here, so the two validators can run in either order without undoing
            // each other's coordinate.
            Location = new Point(Location.X, num);
        }

        /// <summary>
        /// Neither this handler nor HideOptionGroups hard-codes true or false, so what each does to
        /// the groups depends only on the stored flags.
        /// </summary>
        void ShowOptionGroups(object sender, EventArgs e) {
            optionGroupA.Enabled = EmbeddedDataReader.ReadInt32(3980) != 0;
            optionGroupB.Enabled = EmbeddedDataReader.ReadInt32(3984) != 0;
        }

        void HideOptionGroups(object sender, EventArgs e) {
            optionGroupA.Enabled = EmbeddedDataReader.ReadInt32(3988) != 0;
            optionGroupB.Enabled = EmbeddedDataReader.ReadInt32(3992) != 0;
        }

        void OnMarkSourceCommitted(object sender, EventArgs e) {
            PickMark();
        }

        /// <summary>
        /// The designer container is disposed only when disposing is true, while base.Dispose runs
        /// on both paths so the Form still releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}

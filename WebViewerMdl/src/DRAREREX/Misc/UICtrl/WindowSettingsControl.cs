/*
 * A fixed-layout UserControl that edits a WindowSettings with two check boxes, for Visible and
 * AllowedMove, and four spin boxes from 0 to 100 for the left, top, width and height of
 * RelativePosition. The WindowSettings property builds a new object from the controls on each read
 * and copies a given object into them on each write, so the controls are the only state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRAREREX.Misc.UICtrl
{
    /// <summary>
    /// Edits WindowSettings: whether the window shows and may be moved, and its place as percents
    /// of the screen.
    /// </summary>
    public class WindowSettingsControl : UserControl
    {
        private readonly CheckBox _visible = new CheckBox { Name = "checkVisible", Text = "Show window", Location = new Point(5, 5), AutoSize = true };
        private readonly CheckBox _allowedMove = new CheckBox { Name = "checkAllowedMove", Text = "Allow moving", Location = new Point(130, 5), AutoSize = true };
        private readonly NumericUpDown[] _position = new NumericUpDown[4];

        public WindowSettingsControl()
        {
            Controls.Add(_visible);
            Controls.Add(_allowedMove);
            var names = new[] { "Left %", "Top %", "Width %", "Height %" };
            for (var i = 0; i < _position.Length; i++)
            {
                Controls.Add(new Label { Name = "label" + i, Text = names[i], Location = new Point(5 + 62 * i, 35), AutoSize = true });
                // Minimum stays at its default of 0 and Maximum is 100, so each box holds a
                // percent. Column i starts at x = 5 + 62 * i, so the last box starts at 191 and
                // ends at 246, inside the 260-pixel width.
                _position[i] = new NumericUpDown { Name = "numeric" + i, Location = new Point(5 + 62 * i, 55), Width = 55, Maximum = 100 };
                Controls.Add(_position[i]);
            }
            Size = new Size(260, 97);
        }

        /// <summary>
        /// Whether the show setting can be edited.
        /// </summary>
        public bool EnableShow
        {
            // Only the show check box is switched; the move check box and the position boxes stay
            // editable.
            get { return _visible.Enabled; }
            set { _visible.Enabled = value; }
        }

        public WindowSettings WindowSettings
        {
            get
            {
                return new WindowSettings
                {
                    Visible = _visible.Checked,
                    AllowedMove = _allowedMove.Checked,
                    RelativePosition = new Rectangle((int)_position[0].Value, (int)_position[1].Value, (int)_position[2].Value, (int)_position[3].Value),
                };
            }
            set
            {
                // A null value leaves the controls as they were.
                if (value == null)
                {
                    return;
                }
                _visible.Checked = value.Visible;
                _allowedMove.Checked = value.AllowedMove;
                var position = value.RelativePosition;
                var values = new[] { position.Left, position.Top, position.Width, position.Height };
                for (var i = 0; i < _position.Length; i++)
                {
                    // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum to
                    // Maximum, so each value is clamped first: a width of 120 becomes 100 and a
                    // left of -5 becomes 0.
                    _position[i].Value = Math.Max(0, Math.Min(100, values[i]));
                }
            }
        }
    }
}

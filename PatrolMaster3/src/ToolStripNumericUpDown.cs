/*
 * Wraps a NumericUpDown so it can sit in a ToolStrip. Value, Maximum and Minimum forward straight
 * to the inner control. The inner ValueChanged is hooked and unhooked as the host attaches or
 * detaches it, and is re-raised as this item's own ValueChanged.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace PatrolMaster3
{
    /// <summary>
    /// Restricts designer offering of this item to ToolStrip containers.
    /// </summary>
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip)]
    public class ToolStripNumericUpDown :ToolStripControlHost
    {
        public ToolStripNumericUpDown()
            : base(new NumericUpDown())
        {
        }

        /// <summary>
        /// The "as" cast gives null if the hosted control were not a NumericUpDown; the constructor
        /// always hosts one.
        /// </summary>
        public NumericUpDown NumericUpDownControl
        {
            get
            {
                return Control as NumericUpDown;
            }
        }

        public decimal Value
        {
            get
            {
                return NumericUpDownControl.Value;
            }
            // NumericUpDown rejects values outside Minimum to Maximum with
            // ArgumentOutOfRangeException.
            set
            {
                NumericUpDownControl.Value = value;
            }
        }

        public decimal Maximum
        {
            get
            {
                return NumericUpDownControl.Maximum;
            }
            set
            {
                NumericUpDownControl.Maximum = value;
            }
        }

        public decimal Minimum
        {
            get
            {
                return NumericUpDownControl.Minimum;
            }
            set
            {
                NumericUpDownControl.Minimum = value;
            }
        }

        protected override void OnSubscribeControlEvents(Control c)
        {
            base.OnSubscribeControlEvents(c);
            NumericUpDown n = (NumericUpDown)c;
            n.ValueChanged += new System.EventHandler(OnValueChanged);
        }
        protected override void OnUnsubscribeControlEvents(Control c)
        {
            base.OnUnsubscribeControlEvents(c);
            NumericUpDown n = (NumericUpDown)c;
            // A new delegate to the same method and target compares equal, so this removes the
            // handler added in OnSubscribeControlEvents.
            n.ValueChanged -= new System.EventHandler(OnValueChanged);
        }
        public event EventHandler ValueChanged;

        /// <summary>
        /// Re-raises with this item as sender, so subscribers see the tool strip item rather than
        /// the inner control; with no subscribers nothing happens.
        /// </summary>
        private void OnValueChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, e);
            }
        }
    }
}

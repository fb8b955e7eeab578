using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace VellaTro.DataViewList
{
   /// <summary>
    /// Menu strip numeric up down(to be used in ToolStip)
    /// </summary>
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip)]
    public class ToolStripNumericUpDown : ToolStripControlHost
    {

        // Call the base constructor passing in a NumericUpDown instance.
        public ToolStripNumericUpDown()
            : base(new NumericUpDown())
        {

        }

        /// <summary>
        /// Gets the hosted NumericUpDown control.
        /// </summary>
        public NumericUpDown NumericUpDownControl
        {
            // Returns null if the hosted control is not a NumericUpDown.
            get { return Control as NumericUpDown; }
        }

        public decimal Value
        {
            get { return this.NumericUpDownControl.Value; }
            // NumericUpDown throws ArgumentOutOfRangeException when the value lies outside Minimum
            // to Maximum. Set the limits first.
            set { this.NumericUpDownControl.Value = value; }
        }

        public decimal Maximum
        {
            get { return this.NumericUpDownControl.Maximum ; }
            // Lowering Maximum below Value pulls Value down to the new limit.
            set { this.NumericUpDownControl.Maximum = value ; }
        }

        public decimal Minimum
        {
            get { return this.NumericUpDownControl.Minimum; }
            // Raising Minimum above Value pulls Value up to the new limit.
            set { this.NumericUpDownControl.Minimum = value; }
        }

        /// <summary>
        ///   Subscribe and unsubscribe from the numeric up down's events so you can re-wire events
        ///   passed from the host toolstrip.
        /// </summary>
        protected override void OnSubscribeControlEvents(Control control)
        {

            // Call the base so the base events are connected.
            base.OnSubscribeControlEvents(control);

            // Cast the control to a NumericUpDown control.
            NumericUpDown numSpinner = control as NumericUpDown;

            // Add the event.
            numSpinner.ValueChanged += new EventHandler(OnValueChanged);
        }

        /// <summary>
        /// This must remove the same handler that OnSubscribeControlEvents added. Otherwise a
        /// control that is swapped out keeps raising ValueChanged.
        /// </summary>
        protected override void OnUnsubscribeControlEvents(Control control)
        {
            // Call the base method so the basic events are unsubscribed.
            base.OnUnsubscribeControlEvents(control);

            // Cast the control to a NumericUpDown control.
            NumericUpDown numSpinner = control as NumericUpDown;

            // Remove the event.
            numSpinner.ValueChanged -= new EventHandler(OnValueChanged);
        }

        // Declare the ValueChanged event.
        public event EventHandler ValueChanged;

        // Raise the ValueChanged event.
        public void OnValueChanged(object sender, EventArgs e)
        {
            // The sender is this host item rather than the inner spinner, so toolbar handlers
            // receive the ToolStrip item.
            if (ValueChanged != null)
                ValueChanged(this, e);
        }


    }
}

using System.Drawing;
using System.Windows.Forms;

namespace PatrolMaster3
{
    /// <summary>
    /// A dialog of labelled fields, one a row, with OK and Cancel below them. OK closes it only
    /// when Accept agrees.
    /// </summary>
    public class PromptForm : Form
    {
        private const int FieldLeft = 140;
        private readonly FlowLayoutPanel _buttons = new FlowLayoutPanel();
        private int _nextTop = 10;

        protected PromptForm(string caption)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            Button okButton = new Button();
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            _buttons.AutoSize = true;
            _buttons.Controls.Add(okButton);
            _buttons.Controls.Add(cancelButton);
            Controls.Add(_buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        protected T AddField<T>(string label, T control) where T : Control
        {
            Label caption = new Label();
            caption.Text = label;
            caption.SetBounds(10, _nextTop + 3, FieldLeft - 14, 18);
            control.SetBounds(FieldLeft, _nextTop, 240, control.Height);
            _nextTop = control.Bottom + 8;
            Controls.Add(caption);
            Controls.Add(control);
            return control;
        }

        protected TextBox AddPassword(string label)
        {
            TextBox box = AddField(label, new TextBox());
            box.UseSystemPasswordChar = true;
            return box;
        }

        /// <summary>
        /// The buttons go below the fields, and the dialog takes the size of both.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            _buttons.Location = new Point(FieldLeft, _nextTop);
            ClientSize = new Size(FieldLeft + 250, _buttons.Bottom + 10);
        }

        /// <summary>
        /// Whether OK may close the dialog; a refusal tells the user why.
        /// </summary>
        protected virtual bool Accept()
        {
            return true;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK && !Accept())
            {
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }
    }
}

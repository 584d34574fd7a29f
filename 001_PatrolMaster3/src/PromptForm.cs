using System.Windows.Forms;

namespace PatrolMaster3
{
    /// <summary>
    /// A dialog of labelled fields with OK and Cancel. OK closes it only when Accept agrees.
    /// </summary>
    public class PromptForm : Form
    {
        private readonly TableLayoutPanel _fields = new TableLayoutPanel();

        protected PromptForm(string caption)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(8);
            _fields.ColumnCount = 2;
            _fields.AutoSize = true;
            _fields.Dock = DockStyle.Top;
            Button okButton = new Button();
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.AutoSize = true;
            buttons.Dock = DockStyle.Bottom;
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);
            Controls.Add(_fields);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        protected T AddField<T>(string label, T control) where T : Control
        {
            Label caption = new Label();
            caption.Text = label;
            caption.AutoSize = true;
            caption.Anchor = AnchorStyles.Left;
            control.Width = 220;
            _fields.Controls.Add(caption);
            _fields.Controls.Add(control);
            return control;
        }

        protected TextBox AddPassword(string label)
        {
            TextBox box = AddField(label, new TextBox());
            box.UseSystemPasswordChar = true;
            return box;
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

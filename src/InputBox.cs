/*
 * Builds a fixed-size modal dialog holding a prompt, a text box pre-filled with value, and OK and
 * Cancel buttons. It returns the dialog result and writes the typed text back through value only
 * on OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZalleDor
{
    public static class InputBox
    {
        public static DialogResult Display(string title, string prompt, ref string value)
        {
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button btnOK = new Button();
            Button btnCancel = new Button();

            form.Text = title;
            label.Text = prompt;
            textBox.Text = value;
            btnOK.Text = "OK";
            btnCancel.Text = "Cancel";
            // A button's DialogResult closes the modal form with that result when the button is
            // clicked.
            btnOK.DialogResult = DialogResult.OK;
            btnCancel.DialogResult = DialogResult.Cancel;

            label.SetBounds(9, 10, 372, 30);
            textBox.SetBounds(12, 45, 372, 20);
            btnOK.SetBounds(228, 75, 75, 23);
            btnCancel.SetBounds(309, 75, 75, 23);

            form.ClientSize = new Size(396, 107);
            form.Controls.AddRange(new Control[] { label, textBox, btnOK, btnCancel });
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            // Enter presses OK and Escape presses Cancel.
            form.AcceptButton = btnOK;
            form.CancelButton = btnCancel;

            DialogResult dialogResult = form.ShowDialog();
            // Cancel, Escape and closing the window all leave value as "".
            value = dialogResult == DialogResult.OK ? textBox.Text : "";
            return dialogResult;
        }
    }
}

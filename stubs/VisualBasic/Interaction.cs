// Stand-in for Microsoft.VisualBasic's Interaction.InputBox: Debian's Mono has no Microsoft.VisualBasic runtime.
// A small modal dialog at x, y: the prompt, a text box holding the default, OK (Enter) and Cancel.
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.VisualBasic
{
    public static class Interaction
    {
        // the text typed, or "" on Cancel
        public static string InputBox(string prompt, string title, string defaultResponse, int xPos, int yPos)
        {
            using (Form dialog = new Form())
            {
                Label label = new Label();
                TextBox text = new TextBox();
                Button ok = new Button();
                Button cancel = new Button();

                dialog.Text = title;
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.StartPosition = FormStartPosition.Manual;
                dialog.Location = new Point(xPos, yPos);
                dialog.ClientSize = new Size(360, 105);
                label.Text = prompt;
                label.SetBounds(10, 10, 340, 20);
                text.Text = defaultResponse;
                text.SetBounds(10, 35, 340, 20);
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                ok.SetBounds(190, 70, 75, 25);
                cancel.Text = "Cancel";
                cancel.DialogResult = DialogResult.Cancel;
                cancel.SetBounds(275, 70, 75, 25);
                dialog.Controls.AddRange(new Control[] { label, text, ok, cancel });
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;

                if (dialog.ShowDialog() == DialogResult.OK)
                    return text.Text;
                else
                    return "";
            }
        }
    }
}

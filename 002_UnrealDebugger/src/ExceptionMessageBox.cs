/*
 * Builds the whole layout of the error dialog in its constructor, and the caller shows it. The OK
 * button closes the dialog through its DialogResult, and Enter presses it through AcceptButton.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UnrealDebugger
{
    /// <summary>
    /// Shows an error: its message, the details (the whole exception, inner ones included) and an
    /// OK button.
    /// </summary>
    public class ExceptionMessageBox : Form
    {
        public ExceptionMessageBox(Exception exception)
        {
            Label message = new Label();
            message.Dock = DockStyle.Top;
            message.Height = 40;
            message.Text = exception.Message;

            TextBox details = new TextBox();
            details.Dock = DockStyle.Fill;
            details.Multiline = true;
            details.ReadOnly = true;
            details.ScrollBars = ScrollBars.Both;
            details.Text = exception.ToString();

            Button ok = new Button();
            ok.Dock = DockStyle.Bottom;
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;

            // Docking is laid out from the last added control back to the first. The Fill box,
            // added first, therefore takes whatever space the top label and bottom button leave.
            Controls.Add(details);
            Controls.Add(message);
            Controls.Add(ok);
            AcceptButton = ok;
            Text = "Error";
            ClientSize = new Size(500, 300);
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}

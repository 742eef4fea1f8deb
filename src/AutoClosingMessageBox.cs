/*
 * Builds a fixed dialog with a label and an OK button, and the static Show displays it modally and
 * disposes it afterwards. A WinForms Timer started on Shown closes the box once, and the timer is
 * disposed when the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DentistApplication
{
    /// <summary>
    /// A small modal message that closes itself after the given time, or at once on OK.
    /// </summary>
    internal class AutoClosingMessageBox : Form
    {
        private AutoClosingMessageBox(string text, string caption, int milliseconds)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(360, 120);
            Label label = new Label { Text = text, Font = Theme.GetFont(10f, FontStyle.Regular), Location = new Point(16, 16), Size = new Size(328, 56) };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(268, 80), Size = new Size(76, 28) };
            Controls.Add(label);
            Controls.Add(ok);
            AcceptButton = ok;
            // Math.Max keeps the interval at 1 ms or more, because a Timer rejects zero or
            // negative intervals; a value of 0 becomes 1 and the box closes almost at once.
            Timer timer = new Timer { Interval = Math.Max(1, milliseconds) };
            timer.Tick += delegate { timer.Stop(); Close(); };
            Shown += delegate { timer.Start(); };
            FormClosed += delegate { timer.Dispose(); };
        }

        public static void Show(string text, string caption, int milliseconds)
        {
            using (AutoClosingMessageBox box = new AutoClosingMessageBox(text, caption, milliseconds))
                box.ShowDialog();
        }
    }
}

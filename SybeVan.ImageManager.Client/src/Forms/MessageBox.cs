using System;
using System.Drawing;
using System.Windows.Forms;

namespace SybeVan.ImageManager.Client.Forms
{
    /// <summary>
    /// The client's message dialog: a system icon beside any content control, with an OK button
    /// (or Yes and No for the questions). The static helpers show a text the same way.
    /// </summary>
    public class MessageBox : Form
    {
        #region Constructors

        public MessageBox(MessageBoxIcon icon, string caption, Control content)
            : this(icon, caption, content, MessageBoxButtons.OK)
        {
        }

        private MessageBox(MessageBoxIcon icon, string caption, Control content, MessageBoxButtons buttons)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            PictureBox iconBox = new PictureBox();
            iconBox.Image = GetIcon(icon).ToBitmap();
            iconBox.Bounds = new Rectangle(12, 12, 32, 32);
            Controls.Add(iconBox);

            content.Location = new Point(56, 12);
            content.Size = content.GetPreferredSize(new Size(400, 0));
            Controls.Add(content);

            int width = Math.Max(content.Right + 12, 280);
            int top = Math.Max(content.Bottom, iconBox.Bottom) + 16;
            if (buttons == MessageBoxButtons.YesNo)
            {
                AddButton("&No", DialogResult.No, width - 87, top);
                AcceptButton = AddButton("&Yes", DialogResult.Yes, width - 168, top);
            }
            else
            {
                AcceptButton = AddButton("&OK", DialogResult.OK, width - 87, top);
            }
            ClientSize = new Size(width, top + 38);
        }

        #endregion

        #region Static methods

        public static void ShowError(IWin32Window owner, string text, string caption)
        {
            Show(owner, text, caption, MessageBoxIcon.Error, MessageBoxButtons.OK);
        }

        public static void ShowWarning(IWin32Window owner, string text, string caption)
        {
            Show(owner, text, caption, MessageBoxIcon.Warning, MessageBoxButtons.OK);
        }

        public static void ShowInformation(IWin32Window owner, string text, string caption)
        {
            Show(owner, text, caption, MessageBoxIcon.Information, MessageBoxButtons.OK);
        }

        /// <summary>Asks a Yes/No question; returns DialogResult.Yes or DialogResult.No.</summary>
        public static DialogResult ShowQuestion(IWin32Window owner, string text, string caption)
        {
            return Show(owner, text, caption, MessageBoxIcon.Question, MessageBoxButtons.YesNo);
        }

        /// <summary>Asks to confirm a step that cannot be undone; returns DialogResult.Yes or DialogResult.No.</summary>
        public static DialogResult ShowConfirm(IWin32Window owner, string text, string caption)
        {
            return Show(owner, text, caption, MessageBoxIcon.Warning, MessageBoxButtons.YesNo);
        }

        private static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxIcon icon, MessageBoxButtons buttons)
        {
            Label label = new Label();
            label.Text = text;
            label.MaximumSize = new Size(400, 0);
            using (MessageBox messageBox = new MessageBox(icon, caption, label, buttons))
            {
                DialogResult result = messageBox.ShowDialog(owner);
                // Closing the window with its close box counts as the negative answer.
                return (buttons == MessageBoxButtons.YesNo && result != DialogResult.Yes) ? DialogResult.No : result;
            }
        }

        #endregion

        #region Private methods

        private Button AddButton(string text, DialogResult result, int left, int top)
        {
            Button button = new Button();
            button.Text = text;
            button.DialogResult = result;
            button.Bounds = new Rectangle(left, top, 75, 26);
            Controls.Add(button);
            return button;
        }

        private static Icon GetIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error:
                    return SystemIcons.Error;
                case MessageBoxIcon.Warning:
                    return SystemIcons.Warning;
                case MessageBoxIcon.Question:
                    return SystemIcons.Question;
                default:
                    return SystemIcons.Information;
            }
        }

        #endregion
    }
}

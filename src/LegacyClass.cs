/*
 * Shows modal message boxes with a single OK button. Every box uses the caption fixed when the
 * object was built, and the three methods differ only in their icon. Each method returns the
 * button the user pressed.
 */
using System.Windows.Forms;

namespace SampleClassLibrary
{
    public class LegacyClass
    {
        /// <summary>
        /// This is set once in the constructor and becomes the title of every box.
        /// </summary>
        private readonly string caption;

        public LegacyClass(string caption)
        {
            this.caption = caption;
        }

        public DialogResult Error(string message)
        {
            return MessageBox.Show(message, this.caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public DialogResult Warn(string message)
        {
            return MessageBox.Show(message, this.caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public DialogResult Note(string message)
        {
            return MessageBox.Show(message, this.caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}

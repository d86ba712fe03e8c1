using System.Windows.Forms;

namespace Net2Base.Generic
{
    /// <summary>
    /// Shows a message to the user.
    /// </summary>
    public static class FlexibleMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon = MessageBoxIcon.None)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}

using System.Windows.Forms;

namespace SysFramework.Tools
{
    /// <summary>
    /// Buttons of an alert.
    /// </summary>
    public enum Choice
    {
        YesNo = MessageBoxButtons.YesNo
    }

    /// <summary>
    /// Icon of an alert.
    /// </summary>
    public enum IconType
    {
        INFORMATION = MessageBoxIcon.Information
    }

    /// <summary>
    /// Shows alerts and the About dialog.
    /// </summary>
    public static class SysUtil
    {
        public static DialogResult ShowAlert(string title, string message, Choice choice, IconType icon)
        {
            return MessageBox.Show(message, title, (MessageBoxButtons)choice, (MessageBoxIcon)icon);
        }

        public static void ShowAboutUs(string title, string productName, string copyright, string version)
        {
            MessageBox.Show(productName + "\n" + copyright + "\n" + version, title);
        }
    }
}

using System.Windows.Forms;

namespace PrinoVex.Gadgets
{
    /// <summary>
    /// Buttons of an alert.
    /// </summary>
    public enum Choice
    {
        OK = MessageBoxButtons.OK
    }

    /// <summary>
    /// Shows alerts to the user.
    /// </summary>
    public static class Util
    {
        public static void ShowAlert(string title, string message, Choice choice = Choice.OK)
        {
            MessageBox.Show(message, title, (MessageBoxButtons)choice);
        }
    }
}

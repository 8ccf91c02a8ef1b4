using System;
using System.Windows.Forms;

namespace SkypeChatExporter
{
    /// <summary>
    /// Starts the main window, "Skype Chat Viewer", once the form's check has offered to close
    /// a running Skype; Cancel there ends the program without a window.
    /// </summary>
    class SkypeChatViewer
    {
        [STAThread]
        static void Main()
        {
            SkypeChatExporter form = new SkypeChatExporter();
            if (form.checkAndKilledSkype())
                Application.Run(form);
        }
    }
}

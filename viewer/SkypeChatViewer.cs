using System;
using System.Windows.Forms;

namespace SkypeChatExporter
{
    /// <summary>
    /// Starts the main window, "Skype Chat Viewer".
    /// </summary>
    class SkypeChatViewer
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new SkypeChatExporter());
        }
    }
}

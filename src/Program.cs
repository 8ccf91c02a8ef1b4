/*
 * Runs the exporter from the command line without showing its form: it sets the database path,
 * loads contacts, then exports each listed conversation into the target directory.
 */
using System;


namespace SkypeChatExporter
{
    class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // With fewer than two arguments, only usage is printed and nothing is opened.
            if (args.Length < 2)
            {
                Console.WriteLine(@".\SkypeChatExporter.exe [pathToDbFile] [pathToExportDir]");
                return;
            }

            SkypeChatExporter skype = new SkypeChatExporter();
            skype.textBoxDataBasePath = args[0];

            skype.label4.Text = "Messages";

            skype.listView1.Items.Clear();
            skype.conversationMessages = new System.Windows.Forms.ListViewItem[0];
            skype.tryLoad(DisplayType.ContactsOnly, true);
            skype.tabControl1.Focus();


            foreach (System.Windows.Forms.ListViewItem item in skype.listViewConversations.Items)
            {
                // The as cast gives null for an item whose Tag is not a Conversation.
                skype.exportConversation(item.Tag as Conversation, args[1]);
            }
        }
    }
}

/*
 * Holds a list of Conversation objects and a directory path string together, exposed through two
 * plain get/set properties.
 */
using System.Collections.Generic;

namespace SkypeChatExporter
{
    public class convsAndSaveDir
    {
        List<Conversation> conversations;
        string saveDirectory;
        
        public List<Conversation> convs
        {
            // Hands back the stored list itself, not a copy; it is null until assigned.
            get { return conversations; }
            set { conversations = value; }
        }
        public string saveDir
        {
            get { return saveDirectory; }
            set { saveDirectory = value; }
        }
    }
}

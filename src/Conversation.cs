/*
 * Defines integer code tables for display filters, event kinds and database formats, plus a
 * Conversation record with a chat's name, identity, numeric id, optional JSON and kind code. The
 * constructor parses the id and kind from raw strings, and ToString yields the display name for
 * text rendering.
 */
using System;

namespace SkypeChatExporter
{
    /// <summary>
    /// Filter codes handed to the loader; the command-line path passes ContactsOnly.
    /// </summary>
    public static class DisplayType
    {
        public static int ContactsOnly = 0;
        public static int GroupsOnly = 1;
        public static int Recent = 2;
    }

    public static class EventType
    {
        public static int ParticipantAdded = 1;
        public static int ParticipantRemoved = 2;
    }

    public static class DatabaseType
    {
        public static int SkypeLite1x_Mobile = 0;
        public static int Skype7x_Desktop = 1;
        public static int Skype8x_Mobile = 2;       
    }

    public class Conversation
    {
        public string DisplayName { get; set; }
        public string Identity { get; set; }
        public string Json { get; set; }
        public int ConvoId { get; set; }

        /// <summary>
        /// Holds the conversation kind: 8 or 1 for a contact, 19 for a group, taken from the id
        /// prefix or the desktop type column; setType can overwrite it after construction.
        /// </summary>
        private int type = 0;
        public Conversation(string _displayName, string _identity, string _type, string _convo_id, string _jsonData = null)
        {
            DisplayName = _displayName;
            Identity = _identity;
            // Int32.Parse throws on null or non-numeric text, so a row without a numeric id fails
            // construction instead of defaulting.
            ConvoId = Int32.Parse(_convo_id); 
            Json = _jsonData;
            // Same parsing rule as the id, e.g. "19" becomes 19.
            type = Int32.Parse(_type);
        }

        public int getType()
        {
            return type;
        }

        public void setType(int newType)
        {
            type = newType;
        }
        public override string ToString()
        {
            return DisplayName;
        }
    }
}

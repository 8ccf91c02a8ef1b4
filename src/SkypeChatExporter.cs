/*
 * A Windows Forms viewer that opens a chat SQLite database, detects which of three schemas it
 * uses, lists its conversations, shows one conversation's messages and writes conversations out as
 * one JSON object per file. tryLoad probes the schema, builds conversationArr and hands it to
 * refreshConversationsFilter. A double-click passes the selected item's Tag to backgroundWorker1:
 * DoWork reads the messages under loadLock, and the completed handler turns them into rows through
 * translateMessages and refreshMessagesFilter. parseDisplayName and parseParticipants query the
 * open connection and memoize into parseCache and participantCache, which are cleared only when
 * another file is opened. The filter boxes only re-filter stored arrays, the radio buttons, check
 * boxes and Set/Refresh reload the list, and timer1 keeps captions and menu state in step with the
 * loaded file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.IO;
using System.Diagnostics;
using System.Data.SQLite;

namespace SkypeChatExporter
{
    partial class SkypeChatExporter : Form
    {
        /// <summary>
        /// Path of the loaded database. The timer, the message filter box and the message context
        /// menu all read an empty string as "nothing loaded"; tryLoad builds its connection string
        /// from it.
        /// </summary>
        public string textBoxDataBasePath = "";
        /// <summary>
        /// The full, unfiltered conversation list from the last load. refreshConversationsFilter
        /// copies from it, so typing in the contact filter never loses items.
        /// </summary>
        public ListViewItem[] conversationArr = new ListViewItem[0]; 
        /// <summary>
        /// Opened by tryLoad and used by every query in this class; it is replaced on each load.
        /// </summary>
        private SQLiteConnection connection;
        /// <summary>
        /// Set by tryLoad's schema probe and read by every query and parser to choose table names
        /// and column layouts.
        /// </summary>
        private int databaseType_ = DatabaseType.SkypeLite1x_Mobile;
        /// <summary>
        /// One dictionary holding both directions: id to display name, and display name to id (the
        /// reverse entry is added only if that key is still free). Failed lookups are stored as id
        /// to id.
        /// </summary>
        private Dictionary<string, string> parseCache = new Dictionary<string, string>();
        /// <summary>
        /// Participant ids per conversation key, filled by parseParticipants; a failed read stores
        /// an empty array.
        /// </summary>
        private Dictionary<string, string[]> participantCache = new Dictionary<string, string[]>();
        /// <summary>
        /// The conversation last double-clicked. The Export button writes this one, set as soon as
        /// its load starts.
        /// </summary>
        private Conversation currentConversation;
        /// <summary>
        /// Held by a load, by an export's reads and by the worker reading a conversation, so no two
        /// of them share the connection, the database type and the caches at the same time.
        /// </summary>
        private readonly object loadLock = new object();
        /// <summary>
        /// The full, unfiltered message rows of the shown conversation. refreshMessagesFilter
        /// copies from it into listView1.
        /// </summary>
        public ListViewItem[] conversationMessages = new ListViewItem[0];
        /// <summary>
        /// The user32 SendMessage with a string lParam marshalled as UTF-16; timer1_Tick uses it on
        /// the two filter boxes.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern int SendMessage(IntPtr hWnd, int msg, int wParam, [MarshalAs(UnmanagedType.LPWStr)] string lParam);

        /// <summary>
        /// InitializeComponent builds the controls and wires every handler below.
        /// </summary>
        public SkypeChatExporter()
        {
            // Must run before any control field is touched; every field from the designer is null
            // until then.
            InitializeComponent();
        }

        /// <summary>
        /// Looks only at the first running process whose name equals the text in the check. Yes
        /// kills that process and returns true, No returns true and leaves it running, and only
        /// Cancel returns false. With no match it returns true without asking.
        /// </summary>
        public bool checkAndKilledSkype()
        {
            foreach (Process proc in Process.GetProcesses(System.Environment.MachineName))
            {
                if (proc.ProcessName.Equals("Skype"))
                {
                    DialogResult result = MessageBox.Show("You must close skype to use this program\nDo you wish to do this now?", "Close Skype?", MessageBoxButtons.YesNoCancel);

                    if (result == DialogResult.Yes)
                    {
                        proc.Kill();
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        return false;
                    }

                    return true;
                }
            }
            return true;
        }

        /// <summary>
        /// Reloads the conversation list for displayType_. It probes the schema, optionally empties
        /// both caches, reads the conversation rows, filters and labels them, orders them and
        /// stores them in conversationArr before applying the contact filter. A failure in one row
        /// shows a message box and the loop goes on to the next row; a failure anywhere else ends
        /// the load through the outer catch.
        /// </summary>
        public void tryLoad(int displayType_, bool disposeCache = false)
        {
            // The lock covers the whole try, so a load never overlaps the worker's message read or
            // an export's reads on the same connection and caches.
            lock (loadLock)
            try
            {
                // Reset before probing: the probe below only sets the type when the first query
                // fails, so a stale type from the previous file would otherwise survive.
                this.databaseType_ = DatabaseType.SkypeLite1x_Mobile;
                // Only a new file needs this. Ids from another database would otherwise hit cached
                // names and participants of the old one.
                if (disposeCache)
                {
                    parseCache.Clear();
                    participantCache.Clear();
                }
                // Cleared before the file check, so a missing file or a failed open leaves the
                // list empty.
                listViewConversations.Items.Clear();
                // A new connection is built on every load, whether or not the file exists. The
                // previous one is closed first.
                if (connection != null)
                    connection.Dispose();
                connection = new SQLiteConnection("data source=" + textBoxDataBasePath);

                if (File.Exists(textBoxDataBasePath))
                {
                    try
                    {
                        // Opening failure shows the exception and returns; conversationArr still
                        // holds the previous file's items.
                        connection.Open();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace);
                        return;
                    }
                    // tryLoad runs on the UI thread. The timer re-enables this box on its next
                    // tick after any failure, as long as a path is set.
                    groupBox3.Enabled = false; //Disable the group box while we load.

                    SQLiteCommand cmd = connection.CreateCommand();
                    SQLiteDataReader rd;
                    try
                    {
                        // Schema probe, in order: a "user" table means the Lite mobile layout,
                        // otherwise "Accounts" means the desktop layout, otherwise
                        // "profilecachev8" means the 8.x layout. If all three fail, the last
                        // exception reaches the outer catch.
                        cmd.CommandText = "select * from user";
                        rd = cmd.ExecuteReader();
                    }
                    catch
                    {
                        try{
                            cmd.CommandText = "select * from Accounts";
                            rd = cmd.ExecuteReader();
                            this.databaseType_ = DatabaseType.Skype7x_Desktop;
                        }catch{
                            cmd.CommandText = "select * from profilecachev8";
                            rd = cmd.ExecuteReader();
                            this.databaseType_ = DatabaseType.Skype8x_Mobile;
                        }
                    }
                    //We know there will only be one local user for this db file.
                    rd.Read();
                    //Cache the local user name for messages.
                    if (this.databaseType_ == DatabaseType.SkypeLite1x_Mobile && !parseCache.ContainsKey("8:" + rd["entry_id"].ToString()))
                    {
                        // Name building: with first "Ann" and last "Lee" this gives "Ann Lee";
                        // with first "Ann" and an empty last it gives "Ann " with a trailing
                        // space; with an empty first it gives the last name alone.
                        string firstname = rd["first_name"].ToString();
                        string lastname = rd["last_name"].ToString();

                        if (firstname.Length > 0)
                        {
                            lastname = firstname + " " + lastname;
                        }

                        // Three entries are made: "8:" plus the id, the bare id, and the name
                        // mapped back to "8:" plus the id. This lets both prefixed and unprefixed
                        // ids resolve.
                        parseCache.Add("8:" + rd["entry_id"].ToString(), lastname);

                        //Secondary cache will store display names -> skype ids so we can do string queries later
                        if (!parseCache.ContainsKey(rd["entry_id"].ToString()))
                        {
                            parseCache.Add(rd["entry_id"].ToString(), lastname);
                        }
                        if (!parseCache.ContainsKey(lastname))
                        {
                            parseCache.Add(lastname, "8:" + rd["entry_id"].ToString());
                        }
                    }

                    // Chooses the conversation query. In the Lite layout, every display type
                    // ranked above ContactsOnly reads the conversation table newest first, while
                    // ContactsOnly reads the person table. In the desktop layout, only
                    // ContactsOnly skips the ordering. In the 8.x layout, all rows are read
                    // unordered and sorted after the loop.
                    SQLiteCommand cmd2 = connection.CreateCommand();
                    if (this.databaseType_ == DatabaseType.SkypeLite1x_Mobile)
                    {
                        if (displayType_ > DisplayType.ContactsOnly)
                            cmd2.CommandText = "select * from conversation order by consumption_horizon desc";
                        else
                            cmd2.CommandText = "select * from person";
                    }
                    else if (this.databaseType_ == DatabaseType.Skype7x_Desktop)
                    {
                        if (displayType_ == DisplayType.ContactsOnly)
                            cmd2.CommandText = "select * from Conversations";
                        else
                            cmd2.CommandText = "select * from Conversations order by last_activity_timestamp desc";
                    }
                    else if (this.databaseType_ == DatabaseType.Skype8x_Mobile)
                    {
                        cmd2.CommandText = "select * from conversationsv13";
                    }
                    SQLiteDataReader rd2 = cmd2.ExecuteReader();
                    this.listViewConversations.Items.Clear();

                    // Counts every row read, including rows that are skipped, so the warning at
                    // the end appears only when the table itself is empty.
                    int ct = 0;
                    var items = new List<ListViewItem>();

                    while (rd2.Read())
                    {
                        ct++;
                        try
                        {
                            Conversation c = null;
                            if (this.databaseType_ == DatabaseType.SkypeLite1x_Mobile)
                            {
                                // The Lite layout passes the entry id twice and uses the running
                                // row count as the third identifier, since these tables give no
                                // separate numeric id here.
                                c = new Conversation(rd2["entry_id"].ToString(), rd2["entry_id"].ToString(), "1", ct.ToString(), null);
                            }
                            else if (this.databaseType_ == DatabaseType.Skype7x_Desktop)
                            {
                                // The desktop layout uses the row's own type and its numeric id.
                                // That id is what parseParticipants later needs for group members.
                                c = new Conversation(rd2["identity"].ToString(), rd2["identity"].ToString(), rd2["type"].ToString(), rd2["id"].ToString(), null);
                            }
                            else if (this.databaseType_ == DatabaseType.Skype8x_Mobile)
                            {
                                // The first character of nsp_pk is dropped: a key "C8:bob" becomes
                                // "8:bob". The code that queries 8.x tables puts a 'C' back in
                                // front. The raw nsp_data is kept for ordering by composetime.
                                c = new Conversation(rd2["nsp_pk"].ToString().Substring(1), rd2["nsp_pk"].ToString().Substring(1), "1", ct.ToString(), rd2["nsp_data"].ToString());
                            }

                            // The desktop layout marks groups as 2. They become 19 here, so the
                            // rest of this class treats 19 as "group" in every layout.
                            if (this.databaseType_ == DatabaseType.Skype7x_Desktop && c.getType() == 2)
                                c.setType(19); //GROUP TYPE - Always a group in desktop mode.

                            // Mobile layouts take their type from the text before the first colon:
                            // "19:abc" gives type 19 and "8:bob" gives type 8. A key with no colon
                            // is not listed. A prefix that is not a number throws, which the
                            // per-row catch reports.
                            bool typeResolved = this.databaseType_ == DatabaseType.Skype7x_Desktop;
                            if (!typeResolved)
                            {
                                int colonIndex = c.DisplayName.IndexOf(':');
                                if (colonIndex != -1)
                                {
                                    c.setType(int.Parse(c.DisplayName.Substring(0, colonIndex)));
                                    typeResolved = true;
                                }
                            }

                            if (typeResolved)
                            {
                                // Availability is only checked in ContactsOnly and Recent modes.
                                // isContactAvailable returns 0 for "not available", and every
                                // other value counts as available.
                                bool contactAvailable = true;
                                if (this.databaseType_ == DatabaseType.SkypeLite1x_Mobile && (displayType_ == DisplayType.ContactsOnly || displayType_ == DisplayType.Recent) && isContactAvailable(rd2["entry_id"].ToString()) == 0)
                                    contactAvailable = false;

                                if (this.databaseType_ == DatabaseType.Skype7x_Desktop && (displayType_ == DisplayType.ContactsOnly || displayType_ == DisplayType.Recent) && isContactAvailable(rd2["identity"].ToString()) == 0)
                                    contactAvailable = false;

                                if (this.databaseType_ == DatabaseType.Skype8x_Mobile && (displayType_ == DisplayType.ContactsOnly || displayType_ == DisplayType.Recent) && isContactAvailable(rd2["nsp_pk"].ToString()) == 0)
                                    contactAvailable = false;

                                // A row is listed when it is a group, or the mode is GroupsOnly,
                                // or the contact is available, or "Show removed contacts" is
                                // checked. In every case its key must not be empty.
                                if ((c.getType() == 19 || !(displayType_ == DisplayType.ContactsOnly || displayType_ == DisplayType.Recent) || contactAvailable || checkBox2.Checked) && !c.DisplayName.Equals(""))
                                {
                                    // Types 8 and 1 are one-to-one contacts. They are listed only
                                    // in ContactsOnly and Recent, and their text is "Name [id
                                    // without prefix]". The copy-contact menu items rely on that
                                    // text.
                                    if (c.getType() == 8 || c.getType() == 1)
                                    {
                                        if (displayType_ == DisplayType.ContactsOnly || displayType_ == DisplayType.Recent)
                                        {
                                            var lvi = new ListViewItem(parseDisplayName(c.DisplayName) + " [" + c.DisplayName.Substring(c.DisplayName.IndexOf(":") + 1) + "]");
                                            lvi.Tag = c;
                                            // Counting messages runs a full message query per
                                            // contact, so this is the slow part of a load.
                                            int messageCt = getSkypeMessages(c).Length;
                                            // With T the slider value: in ContactsOnly, a contact
                                            // is kept when its count is at least T, or when the
                                            // count is 0 and checkBox3 is checked. In Recent, it
                                            // is kept when its count is at least T-1. For T=5,
                                            // ContactsOnly keeps a count of 5 but not 4, while
                                            // Recent keeps 4 but not 3.
                                            if (!(messageCt <= thresholdMessageCt.Value - 1 && (messageCt != thresholdMessageCt.Value - 1 || displayType_ == DisplayType.ContactsOnly)) || (messageCt == 0 && checkBox3.Checked && displayType_ == DisplayType.ContactsOnly))
                                            {
                                                // Image indices: 4 is an unavailable contact, 0 is
                                                // at or over the threshold, 1 is under it, and 2 is
                                                // a group. contextMenuStrip2_Opening reads 0, 1
                                                // and 4 as "single contact".
                                                if (!contactAvailable)
                                                {
                                                    lvi.ImageIndex = lvi.StateImageIndex = 4;
                                                }
                                                else if (messageCt >= thresholdMessageCt.Value)
                                                {
                                                    lvi.ImageIndex = lvi.StateImageIndex = 0;
                                                }
                                                else if (messageCt < thresholdMessageCt.Value)
                                                {
                                                    lvi.ImageIndex = lvi.StateImageIndex = 1;
                                                }
                                                // In Recent mode, contacts with no messages are
                                                // dropped unless "Show dead conversations" is
                                                // checked. For T=1 this is the only thing that hides
                                                // them.
                                                if (!(displayType_ == DisplayType.Recent && !checkBox1.Checked && messageCt == 0))
                                                    items.Add(lvi);
                                            }
                                        }
                                    }

                                    //Store the groups participants in the display name for later use.
                                    //Or in the case of Desktop skype, there is special parsing required.
                                    if (c.getType() == 19 && (displayType_ == DisplayType.GroupsOnly || displayType_ == DisplayType.Recent))
                                    {
                                        // Groups with no messages are kept only when checkBox1 is
                                        // checked.
                                        int messageCt = getSkypeMessages(c).Length;

                                        if (this.checkBox1.Checked || (!this.checkBox1.Checked && messageCt > 0))
                                        {
                                            String[] ppnts = new String[0];
                                            // The participant key differs by layout: the desktop
                                            // numeric row id, the 8.x key with its 'C' restored,
                                            // or the Lite key as stored.
                                            if (databaseType_ == DatabaseType.Skype7x_Desktop)
                                                ppnts = parseParticipants(rd2["id"].ToString());
                                            else if (databaseType_ == DatabaseType.Skype8x_Mobile)
                                                ppnts = parseParticipants('C'+c.DisplayName);
                                            else
                                                ppnts = parseParticipants(c.DisplayName);

                                            StringBuilder name = new StringBuilder();
                                            // At most six names are used (indices 0 to 5) to keep
                                            // the item text short.
                                            for (int z = 0; z < ppnts.Length; z++)
                                            {
                                                if (z > 5)
                                                    break;
                                                name.Append(parseDisplayName(ppnts[z])+", ");
                                            }
                                            string nm = name.ToString();

                                            //Make sure there is actually a result.
                                            if (nm.Length > 0)
                                            {
                                                // Drops the trailing ", " left by the loop. A group
                                                // whose participants cannot be read has an empty
                                                // name and is not listed.
                                                nm = nm.Substring(0, nm.LastIndexOf(','));
                                                var lvi = new ListViewItem(nm);
                                                lvi.Tag = c;
                                                // Image 2 marks a group. contextMenuStrip2_Opening
                                                // shows the participant copy items for it.
                                                lvi.ImageIndex = lvi.StateImageIndex = 2;
                                                items.Add(lvi);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace);
                        }
                    }

                    // Each item gets a key from orderSkype8Mobile. Ascending order reversed gives
                    // newest first, and items whose time cannot be read (key 0) end up last.
                    if (this.databaseType_ == DatabaseType.Skype8x_Mobile && displayType_ != DisplayType.ContactsOnly)
                    {
                        items = items.OrderBy(obj => orderSkype8Mobile(obj)).Reverse().ToList();
                    }

                    if (displayType_ == DisplayType.ContactsOnly)
                    {
                        // ContactsOnly lists are sorted alphabetically by their shown text in
                        // every layout.
                        items = items.OrderBy(obj => obj.Text).ToList();
                    }
                    // Stored before filtering. Clearing the list afterwards does not touch the
                    // array.
                    conversationArr = items.ToArray();
                    refreshConversationsFilter();
                    items.Clear();
                    cmd2.Dispose();
                    groupBox3.Enabled = true;
                    // Only an empty conversation table triggers this; rows that were all filtered
                    // out leave the list empty with no warning.
                    if (ct == 0)
                        MessageBox.Show("No contacts could be found within the specified database.", "Skype Chat Viewer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show("Error, file does not exist");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Sort key for 8.x conversations: the text after the first composetime key in the kept
        /// JSON, up to the next quote, parsed with DateTime.Parse and turned into seconds. Any
        /// failure returns 0.
        /// </summary>
        private double orderSkype8Mobile(ListViewItem param)
        {
            try
            {
                Conversation c = param.Tag as Conversation;
                string key = "composetime\":\"";
                string date = c.Json.Substring(c.Json.IndexOf(key) + key.Length);
                date = date.Substring(0, date.IndexOf("\""));

                // Ticks count from year 1, so the result is seconds since then. Only the order
                // matters to the caller.
                return TimeSpan.FromTicks(DateTime.Parse(date).Ticks).TotalSeconds;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Rebuilds the visible contact list from conversationArr. Matching is a case-insensitive
        /// substring test on the item text, so "ann" matches "Ann Lee [ann.lee]".
        /// </summary>
        private void refreshConversationsFilter()
        {
            listViewConversations.Items.Clear();

            if (contactFilterBox.Text.Length == 0)
            {
                // An empty filter adds the whole array in one call.
                listViewConversations.Items.AddRange(conversationArr);
            }
            else
            {
                // BeginUpdate and EndUpdate stop a redraw after each matching item.
                listViewConversations.BeginUpdate();
                foreach (ListViewItem item in conversationArr)
                {
                    if (item.Text.ToLower().Contains(contactFilterBox.Text.ToLower()))
                    {
                        listViewConversations.Items.Add(item);
                    }
                }
                listViewConversations.EndUpdate();
            }
        }

        /// <summary>
        /// Turns messages into list rows. Known markup is reduced to readable text: shared files,
        /// call start and end, member changes, contact cards and emoticons. Each message is then
        /// split into one row per line. A failed step puts fixed failure text in the row and
        /// colours it Wheat; rewritten event rows are coloured Snow. Call and member events also
        /// rewrite the sender and sender id on the SkypeMessage itself, and the copy menu items
        /// read those values.
        /// </summary>
        private ListViewItem[] translateMessages(SkypeMessage[] messages)
        {
            List<ListViewItem> items = new List<ListViewItem>();
            foreach (SkypeMessage message in messages)
            {
                ListViewItem lvi = new ListViewItem(message.sender);
                string msg = message.msgData;

                #region Filter Shared File Messages for Desktop Skype
                // All three markers must appear. The file name is then read from the OriginalName
                // attribute, first with plain quotes and then with backslash-escaped quotes.
                if (msg.Contains("<URIObject ") && msg.Contains("To view this shared") && msg.Contains(", go to: "))
                {
                    try
                    {
                        int i1 = msg.IndexOf("<OriginalName v=\"");
                        if (i1 > -1)
                        {
                            // Keeps only the text between OriginalName v=" and the next quote, so
                            // the row shows the file name alone.
                            msg = msg.Substring(i1 + "<OriginalName v=\"".Length);
                            msg = msg.Substring(0, msg.IndexOf("\""));
                            lvi.BackColor = Color.Snow;
                        }
                        else
                        {
                            int i2 = msg.IndexOf("<OriginalName v=\\\"");
                            if (i2 == -1)
                            {
                                msg = "Failed to parse shared file message.";
                                lvi.BackColor = Color.Wheat;
                            }
                            else
                            {
                                msg = msg.Substring(msg.IndexOf("<OriginalName v=\\\"") + "<OriginalName v=\\\"".Length);
                                msg = msg.Substring(0, msg.IndexOf("\\\""));
                                lvi.BackColor = Color.Snow;
                            }
                        }
                    }
                    catch
                    {
                        msg = "Failed to parse shared file message.";
                        lvi.BackColor = Color.Wheat;
                    }
                }
                #endregion
                #region Filter Call Started Messages
                // Each marker comes in two forms: one with plain quotes and one with
                // backslash-escaped quotes. The same markers are checked for call end below.
                string startCallOpt1 = "<partlist type=\"started\" alt=\"\">";
                string startCallOpt1Participant = "<part identity=\"";
                string startCallOpt2 = "<partlist type=\\\"started\\\" alt=\\\"\\\">";
                string startCallOpt2Participant = "<part identity=\\\"";
                if (msg.StartsWith(startCallOpt1) || msg.StartsWith(startCallOpt2))
                {
                    try
                    {
                        String participant = "";
                        if (msg.StartsWith(startCallOpt1))
                        {
                            // Takes the first part identity value as the participant. In the 8.x
                            // layout "8:" is prefixed before the name lookup, matching how 8.x ids
                            // are cached.
                            msg = msg.Substring(msg.IndexOf(startCallOpt1Participant) + startCallOpt1Participant.Length);
                            participant = msg.Substring(0, msg.IndexOf("\""));
                        }
                        else
                        {
                            msg = msg.Substring(msg.IndexOf(startCallOpt2Participant) + startCallOpt2Participant.Length);
                            participant = msg.Substring(0, msg.IndexOf("\\\""));
                        }
                        if (this.databaseType_ == DatabaseType.Skype8x_Mobile)
                        {
                            lvi.Text = parseDisplayName("8:" + participant);
                        }
                        else
                        {
                            lvi.Text = parseDisplayName(participant);
                        }
                        // The row text is replaced, so the markup of the rest of the call event is
                        // not shown.
                        msg = "Call started";
                        //Reset the sender of the message
                        message.sender = lvi.Text;
                        message.senderID = participant;
                        lvi.BackColor = Color.Snow;
                    }
                    catch
                    {
                        msg = "Failed to parse call started event message.";
                        lvi.BackColor = Color.Wheat;
                    }
                }
                #endregion
                #region Filter Call Ended Messages
                string endCallOpt1 = "<partlist type=\"ended\" alt=\"\">";
                string endCallOpt1Participant = "<part identity=\"";
                string endCallOpt2 = "<partlist type=\\\"ended\\\" alt=\\\"\\\">";
                string endCallOpt2Participant = "<part identity=\\\"";
                if (msg.StartsWith(endCallOpt1) || msg.StartsWith(endCallOpt2))
                {
                    try
                    {
                        String participant = "";
                        if (msg.StartsWith(endCallOpt1))
                        {
                            msg = msg.Substring(msg.IndexOf(endCallOpt1Participant) + endCallOpt1Participant.Length);
                            participant = msg.Substring(0, msg.IndexOf("\""));
                        }
                        else
                        {
                            msg = msg.Substring(msg.IndexOf(endCallOpt2Participant) + endCallOpt2Participant.Length);
                            participant = msg.Substring(0, msg.IndexOf("\\\""));
                        }
                        if (this.databaseType_ == DatabaseType.Skype8x_Mobile)
                        {
                            lvi.Text = parseDisplayName("8:" + participant);
                        }
                        else
                        {
                            lvi.Text = parseDisplayName(participant);
                        }
                        msg = "Call ended";
                        //Reset the sender of the message
                        message.sender = lvi.Text;
                        message.senderID = participant;
                        lvi.BackColor = Color.Snow;
                    }
                    catch
                    {
                        msg = "Failed to parse call ended event message.";
                        lvi.BackColor = Color.Wheat;
                    }
                }
                #endregion
                #region Filter remove/add user messages
                // Initiator and targets are read from their tags. For example, initiator A with
                // targets B and C gives "A added B, C". A single target equal to the initiator
                // gives "A has joined the conversation", or "has left" for deletemember.
                if (msg.StartsWith("<addmember><eventtime>") || msg.StartsWith("<deletemember><eventtime>"))
                {
                    try
                    {
                        String participant = msg;
                        participant = participant.Substring(participant.IndexOf("<initiator>") + "<initiator>".Length);
                        String participantID = participant.Substring(0, participant.IndexOf("</initiator>"));
                        participant = parseDisplayName(participantID);

                        var eventType = EventType.ParticipantAdded;
                        var eventText = new StringBuilder(participant + " added ");

                        if (msg.StartsWith("<deletemember>"))
                        {
                            eventType = EventType.ParticipantRemoved;
                            eventText = new StringBuilder(participant + " removed ");
                        }

                        int targetCount = 0;
                        String endText = "";

                        // Each pass cuts msg at the end of the current target, so the loop ends
                        // when no "<target>" is left. endText keeps the name of the last target.
                        while (msg.Contains("<target>"))
                        {
                            targetCount++;
                            msg = msg.Substring(msg.IndexOf("<target>") + "<target>".Length);
                            string targetName = parseDisplayName(msg.Substring(0, msg.IndexOf("</target>")));
                            msg = msg.Substring(msg.IndexOf("</target>"));

                            eventText.Append(targetName + ", ");
                            endText = targetName;
                        }

                        if (targetCount == 1 && endText.Equals(participant))
                        {
                            if (eventType == EventType.ParticipantAdded)
                                eventText = new StringBuilder(participant + " has joined the conversation");
                            else if (eventType == EventType.ParticipantRemoved)
                                eventText = new StringBuilder(participant + " has left the conversation");
                        }

                        //Trim back message.
                        msg = (!(targetCount > 1 || !endText.Equals(participant)) ? eventText.ToString() : eventText.ToString().Substring(0, eventText.ToString().LastIndexOf(",")));

                        lvi.Text = participant;

                        //Reset the sender of the message
                        message.sender = lvi.Text;
                        message.senderID = participantID;
                        lvi.BackColor = Color.Snow;
                    }
                    catch
                    {
                        msg = "Failed to parse participant group event message.";
                        lvi.BackColor = Color.Wheat;
                    }
                }
                #endregion
                #region Filter Unknown contact enclosed tags
                // Removes the opening contacts tag up to its first ">", so the contact entries
                // that follow are handled by the loop below.
                if (msg.StartsWith("<contacts altText="))
                {
                    try
                    {
                        // Replace removes every copy of that opening tag, not only the first.
                        msg = msg.Replace(msg.Substring(0, msg.IndexOf(">") + 1), "");
                    }
                    catch
                    {
                        msg = "Failed to remove unnecessary content from message.";
                        lvi.BackColor = Color.Wheat;
                    }
                }
                #endregion
                StringBuilder contactBuilder = new StringBuilder();
                #region Filter Contact messages
                // Each pass reads one contact's s= value (plain or backslash-escaped quotes),
                // looks up its name and cuts msg past the entry's "/>". A failure sets the failure
                // text, which has no "<c ", so the loop ends.
                while (msg.Contains("<c ") || msg.StartsWith("<contacts><c "))
                {
                    try
                    {
                        int ix = msg.IndexOf("s=\"");
                        string contact;
                        if (ix > -1)
                        {
                            contact = msg.Substring(ix + "s=\"".Length);
                            contact = contact.Substring(0, contact.IndexOf("\""));
                        }
                        else
                        {
                            contact = msg.Substring(msg.IndexOf("s=\\\"") + "s=\\\"".Length);
                            contact = contact.Substring(0, contact.IndexOf("\\\""));
                        }

                        if (this.databaseType_ != DatabaseType.Skype8x_Mobile)
                        {
                            contact = parseDisplayName(contact);
                        }
                        else
                        {
                            contact = parseDisplayName("8:" + contact);
                        }

                        // Entries are joined with the two-character text backslash-r that
                        // Regex.Escape gives for a carriage return. The line split below turns
                        // each one into its own row.
                        contactBuilder.Append("Contacts enclosed, \"" + contact + ".\""
                         + Regex.Escape("\r"));
                        if (msg.IndexOf("/>") == -1)
                            throw new FormatException("Contact entry has no end.");
                        msg = msg.Substring(msg.IndexOf("/>") + 2);
                        lvi.BackColor = Color.Snow;
                    }
                    catch
                    {
                        msg = "Failed to parse contacts enclosed message.";
                        lvi.BackColor = Color.Wheat;
                    }
                }
                // Any parsed contacts replace msg, even when a later entry failed. The last
                // separator is dropped.
                if (contactBuilder.ToString().Length > 0)
                {
                    msg = contactBuilder.ToString().Substring(0, contactBuilder.ToString().LastIndexOf(Regex.Escape("\r")));
                }

                #endregion
                #region Filter Emoticons
                // Emoticon tags are removed whole, each up to the "/>" that follows it. A tag with
                // no "/>" after it gives the failure text below.
                while (msg.Contains("<e_m ts="))
                {
                    try
                    {
                        int i1 = msg.IndexOf("<e_m ts=");
                        // The search starts at the tag, so a "/>" earlier in the text is ignored.
                        // For a tag at 10 whose "/>" is at 30, the removed text is 22 characters
                        // long, ending with "/>".
                        int i2 = msg.IndexOf("/>", i1);

                        if (i2 > i1)
                        {
                            string res = msg.Substring(i1);
                            res = res.Substring(0, i2 - i1 + 2);
                            // Replace removes every identical emoticon tag at once, and the loop
                            // goes on to the next different one.
                            msg = msg.Replace(res, "");
                        }
                        else
                        {
                            throw new FormatException("Emoticon tag has no end.");
                        }
                    }
                    catch
                    {
                        // This text has no emoticon tag, so the loop ends.
                        msg = "Failed to remove emoticons from message.";
                        lvi.BackColor = Color.Wheat;
                    }
                }
                #endregion
                // Splits on real line breaks first. Then it removes the two-character text
                // backslash-n and splits on the two-character text backslash-r, which come from
                // escaped text and from the contact joining above. Every piece becomes a row
                // tagged with the same message.
                foreach (string split in msg.Split(new String[] { Environment.NewLine }, StringSplitOptions.None))
                {
                    String trimmedSplit = split.Replace(Regex.Escape("\n"), "");
                    String[] finalizedSplit = trimmedSplit.Split(new String[] { Regex.Escape("\r") }, StringSplitOptions.None);
                    foreach (String finalized in finalizedSplit)
                    {
                        ListViewItem finalMsg = new ListViewItem(lvi.Text);
                        finalMsg.BackColor = lvi.BackColor;
                        finalMsg.SubItems.Add(finalized);
                        finalMsg.SubItems.Add(message.msgDate.ToString());
                        finalMsg.Tag = message;
                        // A row starts a new run when the previous row's message sender differs
                        // from this row's text. The first row of a run gets image 0. Later rows
                        // show "..." and keep the name as a tooltip, so a three-line message from
                        // one sender shows its name once.
                        if (items.Count == 0 || (items.Count > 0 && !(items[items.Count - 1].Tag as SkypeMessage).sender.Equals(finalMsg.Text)))
                        {
                            finalMsg.ImageIndex = 0;

                        }
                        else
                        {
                            finalMsg.ToolTipText = finalMsg.SubItems[0].Text;
                            finalMsg.SubItems[0].Text = "...";
                        }
                        items.Add(finalMsg);
                    }
                }
            }
            return items.ToArray();
        }

        /// <summary>
        /// Returns a conversation's participant ids, cached by the given key. Each layout reads its
        /// own table: desktop by numeric conversation id, Lite by conversation id, and 8.x from the
        /// members inside the conversation's JSON. Any failure shows a message box and caches an
        /// empty array, so the failing query is not repeated.
        /// </summary>
        private String[] parseParticipants(String conversationId)
        {
            try
            {
                if (!participantCache.ContainsKey(conversationId))
                {
                    if (this.databaseType_ == DatabaseType.Skype7x_Desktop)
                    {
                        SQLiteCommand cmd = connection.CreateCommand();
                        // Rows are ordered by identity, so group names list members alphabetically
                        // by id and not by join order.
                        cmd.CommandText = "select * from Participants where convo_id = @id order by identity";
                        cmd.Parameters.AddWithValue("@id", conversationId);
                        SQLiteDataReader rd = cmd.ExecuteReader();
                        List<String> l = new List<String>();
                        while (rd.Read())
                        {
                            l.Add(rd["identity"].ToString());
                        }
                        participantCache.Add(conversationId, l.ToArray()); //cache for the future.
                        return l.ToArray();
                    }
                    else if (this.databaseType_ == DatabaseType.SkypeLite1x_Mobile)
                    {
                        SQLiteCommand cmd = connection.CreateCommand();
                        cmd.CommandText = "select * from particiapnt where conversation_id = @id order by person_id";
                        cmd.Parameters.AddWithValue("@id", conversationId);
                        SQLiteDataReader rd = cmd.ExecuteReader();
                        List<String> l = new List<String>();
                        while (rd.Read())
                        {
                            l.Add(rd["person_id"].ToString());
                        }
                        participantCache.Add(conversationId, l.ToArray()); //cache for the future.
                        return l.ToArray();

                    }
                    else if (this.databaseType_ == DatabaseType.Skype8x_Mobile)
                    {
                        SQLiteCommand cmd = connection.CreateCommand();
                        cmd.CommandText = "select * from conversationsv13 where nsp_pk = @id order by nsp_pk";
                        cmd.Parameters.AddWithValue("@id", conversationId);
                        SQLiteDataReader rd = cmd.ExecuteReader();
                        List<String> l = new List<String>();

                        // The 8.x key is unique per conversation, so only the first row is read.
                        // With no row, reading the column throws into the catch.
                        rd.Read();
                        String part = rd["nsp_data"].ToString();
                        // The _threadMembers section is cut off at its first "],". Each "id":"..."
                        // value inside it is taken in order, and the text is cut past that exact
                        // id each time.
                        if (part.Contains("\"_threadMembers\""))
                        {
                            part = part.Substring(part.IndexOf("\"_threadMembers\""));
                            part = part.Substring(0, part.IndexOf("],")+"],".Length);

                            string key = "\"id\":\"";
                            while (part.Contains(key))
                            {
                                String id = part.Substring(part.IndexOf(key) + key.Length);
                                id = id.Substring(0, id.IndexOf("\""));
                                part = part.Substring(part.IndexOf(key + id + "\"") + (key + id + "\"").Length);
                                l.Add(id);
                            }
                        }
                        else
                        {
                            // Fallback for JSON stored as an escaped string. Here members appear
                            // as \"MemberMri\":\"...\"}. An entry without that end is skipped.
                            string key = "\\\"MemberMri\\\":\\\"";

                            while (part.Contains(key))
                            {
                                try
                                {
                                    String id = part.Substring(part.IndexOf(key) + key.Length);
                                    id = id.Substring(0, id.IndexOf("\\\"}"));
                                    part = part.Substring(part.IndexOf(key + id + "\\\"}") + (key + id + "\"}").Length);
                                    l.Add(id);
                                }catch{
                                    part = part.Substring(part.IndexOf(key) + key.Length);
                                }
                            }
                        }

                        participantCache.Add(conversationId, l.ToArray()); //cache for the future.
                        return l.ToArray();
                    }
                    else
                    {
                        // An unknown database type gives no participants and caches nothing.
                        return new string[0];
                    }
                }
                else
                {
                    return participantCache[conversationId];
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace);
                if (!participantCache.ContainsKey(conversationId))
                    participantCache.Add(conversationId, new string[0]);
                return new string[0];
            }
        }

        /// <summary>
        /// Returns a readable name for an id and caches it both ways. The desktop layout reads
        /// Contacts.displayname, Lite joins first_name and last_name, and 8.x reads the dn value
        /// from the mini profile JSON. An empty name falls back to the id. A missing row or any
        /// parse failure caches and returns the id itself.
        /// </summary>
        private String parseDisplayName(String entryId)
        {
            try
            {
                if (!parseCache.ContainsKey(entryId))
                {
                    if (this.databaseType_ == DatabaseType.Skype7x_Desktop)
                    {
                        SQLiteCommand cmd = connection.CreateCommand();
                        cmd.CommandText = "select * from Contacts where skypename = @id order by skypename";
                        cmd.Parameters.AddWithValue("@id", entryId);
                        SQLiteDataReader rd = cmd.ExecuteReader();

                        // With no matching row the column read throws, and the catch stores the id
                        // as its own name.
                        rd.Read(); //There should only ever be one person per entry_id

                        String dn = rd["displayname"].ToString();
                        if (dn.Length == 0)
                            dn = entryId;

                        parseCache.Add(entryId, dn); //cache for the future.
                        if (!parseCache.ContainsKey(dn))
                        {
                            parseCache.Add(dn, entryId); //display name to skype id cache
                        }
                        return dn;
                    }
                    else if (this.databaseType_ == DatabaseType.SkypeLite1x_Mobile)
                    {
                        SQLiteCommand cmd = connection.CreateCommand();
                        cmd.CommandText = "select first_name,last_name from person where entry_id = @id order by entry_id";
                        cmd.Parameters.AddWithValue("@id", entryId);
                        SQLiteDataReader rd = cmd.ExecuteReader();

                        rd.Read(); //There should only ever be one person per entry_id


                        String fn = rd["first_name"].ToString();
                        String ln = rd["last_name"].ToString();

                        // Lite naming: "Ann" and "Lee" give "Ann Lee", "Ann" alone gives "Ann",
                        // "Lee" alone gives "Lee", and no names gives the id after its first
                        // colon, so "8:ann" becomes "ann".
                        if (fn.Length > 0 && ln.Length > 0)
                        {
                            ln = fn + " " + ln;
                        }

                        if (ln.Length == 0 && fn.Length > 0)
                        {
                            ln = fn;
                        }
                        if (ln.Length == 0)
                        {
                            ln = entryId.Substring(entryId.IndexOf(":") + 1);
                        }

                        parseCache.Add(entryId, ln); //cache for the future.
                        if (!parseCache.ContainsKey(ln))
                        {
                            parseCache.Add(ln, entryId); //display name to skype id cache
                        }
                        return ln;
                    }
                    else if (this.databaseType_ == DatabaseType.Skype8x_Mobile)
                    {
                        SQLiteCommand cmd = connection.CreateCommand();
                        cmd.CommandText = "select * from miniprofilecachev8 where nsp_pk = @id";
                        // 8.x profile keys carry the leading 'C' that the conversation loader
                        // dropped, so it is added back here.
                        cmd.Parameters.AddWithValue("@id", "C" + entryId);
                        SQLiteDataReader rd = cmd.ExecuteReader();

                        rd.Read(); //There should only ever be one person per entry_id

                        String json = rd["nsp_data"].ToString();
                        //Skype 8 stores its data as JSON
                        // Reads the "dn" value up to the next "\",\"" text. If the key is missing,
                        // this picks the wrong text or throws, and the catch then caches the id.
                        String dName = json.Substring(json.IndexOf("dn\":\"") + "dn\":\"".Length); //Note this is a conversion of the "dn" (display name) JSON based first props/last props.
                        dName = dName.Substring(0, dName.IndexOf("\",\""));


                        if (dName.Length == 0)
                        {
                            dName = entryId;
                        }

                        parseCache.Add(entryId, dName); //cache for the future.
                        if (!parseCache.ContainsKey(dName))
                        {
                            parseCache.Add(dName, entryId); //display name to skype id cache
                        }
                        return dName;
                    }
                    else
                    {
                        // Unknown database types return the id uncached.
                        return entryId;
                    }
                }
                else
                {
                    return parseCache[entryId];
                }
            }
            catch
            {
                if (!parseCache.ContainsKey(entryId))
                {
                    parseCache.Add(entryId, entryId); //Step it into cache so we don't have to query failed misses over again and again.
                }
                return entryId;
            }
        }

        /// <summary>
        /// Returns 0 for "not available", 1 for available and 2 when the row is not found in the
        /// desktop and Lite layouts. Callers only compare with 0, so 2 counts as available. In the
        /// 8.x layout a missing profile returns 0.
        /// </summary>
        private int isContactAvailable(String entryId)
        {
            if (this.databaseType_ == DatabaseType.Skype7x_Desktop)
            {
                SQLiteCommand cmd = connection.CreateCommand();
                cmd.CommandText = "select * from Contacts where skypename = @id order by skypename";
                cmd.Parameters.AddWithValue("@id", entryId);
                SQLiteDataReader rd = cmd.ExecuteReader();
                if (rd.Read())
                {
                    int availability = int.Parse(rd["availability"].ToString());
                    int contactType = int.Parse(rd["type"].ToString());
                    // The listed availability values and contact type 10 are read as unavailable;
                    // every other combination is available.
                    if (availability == 8 || availability == 9 || availability == 0 || contactType == 10)
                        return 0;
                    return 1;
                }
            }
            else if (this.databaseType_ == DatabaseType.SkypeLite1x_Mobile)
            {
                SQLiteCommand cmd = connection.CreateCommand();
                cmd.CommandText = "select * from person where entry_id = @id order by entry_id desc";
                cmd.Parameters.AddWithValue("@id", entryId);
                SQLiteDataReader rd = cmd.ExecuteReader();
                if (rd.Read())
                {
                    int r = 0;
                    // Only a contact_type equal to that exact text is available.
                    if (rd["contact_type"].ToString().Equals("SKYPE"))
                    {
                        r = 1;
                    }
                    return r;
                }
            }
            else if (this.databaseType_ == DatabaseType.Skype8x_Mobile)
            {
                SQLiteCommand cmd = connection.CreateCommand();
                cmd.CommandText = "select * from profilecachev8 where nsp_pk = @id";
                cmd.Parameters.AddWithValue("@id", entryId);
                SQLiteDataReader rd = cmd.ExecuteReader();
                if (rd.Read())
                {
                    int r = 1;
                    String json = rd["nsp_data"].ToString();
                    // Takes the value after isBlocked up to the next comma. Only "true" marks the
                    // contact unavailable. A missing key throws to the caller, where tryLoad's
                    // per-row catch reports it.
                    json = json.Substring(json.IndexOf("isBlocked\":") + "isBlocked\":".Length);
                    json = json.Substring(0, json.IndexOf(','));

                    if (json.Equals("true"))
                    {
                        r = 0;
                    }
                    return r;
                }
                return 0;
            }
            return 2;
        }

        #region Lazy Loading Conversation
        /// <summary>
        /// Loads the selected conversation off the UI thread. Both lists are disabled until
        /// RunWorkerCompleted turns them back on.
        /// </summary>
        private void listViewConversations_DoubleClick(object sender, EventArgs e)
        {
            if (listViewConversations.SelectedItems.Count == 0)
            {
                return;
            }

            while (backgroundWorker1.IsBusy)
            {
                backgroundWorker1.CancelAsync(); //Cancel the current conversation we are watching
            }
            listView1.Enabled = false;
            listViewConversations.Enabled = false;
            // The worker receives the item's Tag, a Conversation, as e.Argument.
            backgroundWorker1.RunWorkerAsync(listViewConversations.SelectedItems[0].Tag);
            // Set after the worker starts; the Export button uses it even before the messages
            // arrive.
            currentConversation = listViewConversations.SelectedItems[0].Tag as Conversation;
        }

        /// <summary>
        /// Reads every message of a conversation in display order. Messages with empty data are
        /// dropped. 8.x rows match any nsp_pk that contains "C&lt;id&gt;" but no longer
        /// conversation key that itself contains it ("C8:bob" for "C8:bo"), and are reversed after
        /// reading.
        /// </summary>
        private SkypeMessage[] getSkypeMessages(Conversation c)
        {
            List<SkypeMessage> messages = new List<SkypeMessage>();
            SQLiteCommand cmd = connection.CreateCommand();
            if (this.databaseType_ == DatabaseType.SkypeLite1x_Mobile)
            {
                // Lite and desktop rows come ordered by time already; 8.x rows are reversed after
                // reading.
                cmd.CommandText = "select * from chatItem where conversation_link = @conversation order by time";
                cmd.Parameters.AddWithValue("@conversation", c.Identity);
            }
            else if (this.databaseType_ == DatabaseType.Skype7x_Desktop)
            {
                // The desktop layout takes the sender's name straight from the row, without a
                // parseDisplayName lookup.
                cmd.CommandText = "select timestamp,from_dispname,author,body_xml from Messages where chatname = @conversation order by timestamp";
                cmd.Parameters.AddWithValue("@conversation", c.Identity);
            }
            else if (this.databaseType_ == DatabaseType.Skype8x_Mobile)
            {
                // The LIKE pattern matches any key containing "C" plus the id. The NOT EXISTS
                // clause drops rows that belong to another conversation key which contains this
                // one and also appears in the row's key.
                cmd.CommandText = "select * from messagesv12 where nsp_pk like @conversation and not exists (select 1 from conversationsv13 o where instr(o.nsp_pk, @key) > 0 and o.nsp_pk <> @key and instr(messagesv12.nsp_pk, o.nsp_pk) > 0)";
                cmd.Parameters.AddWithValue("@conversation", "%C" + c.Identity + "%");
                cmd.Parameters.AddWithValue("@key", "C" + c.Identity);
            }

            SQLiteDataReader rd = cmd.ExecuteReader();

            while (rd.Read())
            {
                SkypeMessage message = new SkypeMessage();

                // Every lookup here runs while the reader is still open, on the same connection.
                if (this.databaseType_ == DatabaseType.SkypeLite1x_Mobile)
                {
                    message.sender = parseDisplayName(rd["person_id"].ToString());
                    message.senderID = rd["person_id"].ToString();
                    message.conversationId = rd["conversation_link"].ToString();
                    message.setData(rd["content"].ToString());
                    message.setDate(rd["time"].ToString(), this.databaseType_);
                }
                else if (this.databaseType_ == DatabaseType.Skype7x_Desktop)
                {
                    message.sender = rd["from_dispname"].ToString();
                    message.senderID = rd["author"].ToString();
                    message.setData(rd["body_xml"].ToString());
                    message.setDate(rd["timestamp"].ToString(), this.databaseType_);
                }
                else if (this.databaseType_ == DatabaseType.Skype8x_Mobile)
                {
                    // 8.x fields are cut from the raw JSON text: the sender id after the from
                    // key's fixed contact path, the content up to the type key, and composetime up
                    // to the next field. A message that lacks one of them throws to the caller.
                    String text = rd["nsp_data"].ToString();
                    String from = "\"from\":\"https://ch1-client-s.gateway.messenger.live.com/v1/users/ME/contacts/";
                    String senderId = text.Substring(text.IndexOf(from) + from.Length);
                    senderId = senderId.Substring(0, senderId.IndexOf("\""));

                    String content = "\"content\":\"";
                    String contentText = text.Substring(text.IndexOf(content) + content.Length);
                    contentText = contentText.Substring(0, contentText.IndexOf("\",\"type\":\""));

                    String dateMsg = "\"composetime\":\"";
                    String dateParsed = text.Substring(text.IndexOf(dateMsg) + dateMsg.Length);
                    dateParsed = dateParsed.Substring(0, dateParsed.IndexOf("\",\""));

                    message.sender = parseDisplayName(senderId);
                    message.senderID = senderId;
                    message.setDate(dateParsed, this.databaseType_);
                    message.setData(contentText);
                }

                // Messages with empty data are dropped, so the count shown and the threshold
                // counts only include messages with text.
                if (message.msgData.Length > 0)
                {
                    messages.Add(message);
                }
            }
            rd.Dispose();
            cmd.Dispose();
            var iMessages = messages.ToArray();
            if (this.databaseType_ == DatabaseType.Skype8x_Mobile)
            {
                iMessages = iMessages.Reverse().ToArray();
            }
            return iMessages;
        }

        /// <summary>
        /// Carries the result from the worker thread to RunWorkerCompleted. The messages stay
        /// paired with the conversation they were read for, even if currentConversation changes
        /// meanwhile.
        /// </summary>
        public class ConversationMessages
        {
            SkypeMessage[] messages;
            Conversation conversation;
            public SkypeMessage[] Messages
            {
                get { return messages; }
                set { messages = value; }
            }
            public Conversation Conversation
            {
                get { return conversation; }
                set { conversation = value; }
            }
        }

        /// <summary>
        /// Runs on the worker thread and only reads the database, under the lock that a load takes.
        /// All UI work happens in RunWorkerCompleted.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            Conversation c = e.Argument as Conversation;

            ConversationMessages result = new ConversationMessages();
            result.Conversation = c;
            lock (loadLock)
                result.Messages = getSkypeMessages(c);
            e.Result = result;
        }

        /// <summary>
        /// Builds the message pane on the UI thread. For a group it first adds one "Participant"
        /// row per member, then adds the translated messages, re-enables both lists and sets the
        /// title. A cancelled run changes nothing.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                var items = new List<ListViewItem>();
                ConversationMessages result = e.Result as ConversationMessages;

                listView1.Items.Clear();

                String[] ppnts = new String[0];
                // Same participant key choice as in tryLoad. Desktop groups need the numeric
                // conversation id.
                if (databaseType_ == DatabaseType.Skype7x_Desktop)
                    ppnts = parseParticipants(result.Conversation.ConvoId.ToString());
                else if (databaseType_ == DatabaseType.Skype8x_Mobile)
                    ppnts = parseParticipants('C'+result.Conversation.DisplayName);
                else
                    ppnts = parseParticipants(result.Conversation.DisplayName);

                if (result.Conversation.getType() == 19)
                {
                    foreach (String pp in ppnts)
                    {
                        SkypeMessage sm = new SkypeMessage();
                        sm.conversationId = result.Conversation.DisplayName;
                        // Participant rows are not messages: they are stamped with the current
                        // time and use image 1. translateMessages builds its own list, so the
                        // first real message still starts a new sender run.
                        sm.msgDate = DateTime.Now;
                        sm.setData(parseDisplayName(pp) + " [" + pp.Substring(pp.IndexOf(":") + 1) + "]");
                        sm.sender = "Participant";
                        sm.senderID = "Participant";
                        ListViewItem i = new ListViewItem(sm.sender);
                        i.SubItems.Add(sm.msgData);
                        i.SubItems.Add(sm.msgDate.ToString());
                        i.Tag = sm;
                        i.ImageIndex = 1;
                        items.Add(i);
                    }
                }

                // translateMessages starts an empty list, so participant rows never turn the first
                // message's name into "...".
                items.AddRange(translateMessages(result.Messages));

                listView1.Enabled = true;
                listViewConversations.Enabled = true;

                String name = result.Conversation.DisplayName;

                // A group's title lists at most six member names, the same way tryLoad builds its
                // list text.
                if (result.Conversation.getType() == 19)
                {
                    StringBuilder builder = new StringBuilder();
                    for (int z = 0; z < ppnts.Length; z++)
                    {
                        if (z > 5)
                            break;
                        builder.Append(parseDisplayName(ppnts[z]) + ", ");
                    }
                    name = builder.ToString();
                    //It is a group we need to get the users instead
                    if (name.Length > 0)
                        name = name.Substring(0, name.LastIndexOf(','));
                }
                else
                {
                    name = parseDisplayName(name);
                }

                if (result.Messages.Length > 0)
                {
                    // The count is the number of messages, not the number of rows after line
                    // splitting.
                    label4.Text = "Messages for \"" + name + "\" x" + result.Messages.Length;
                }
                else
                {
                    if (!(result.Conversation.getType() == 19))
                    {
                        // Only one-to-one conversations with no messages get "[id without
                        // prefix]", so a contact with the same name as another can still be told
                        // apart.
                        name = name + " [" + result.Conversation.DisplayName.Substring(result.Conversation.DisplayName.IndexOf(':') + 1) + "]";
                    }
                    label4.Text = "No messages could be located for \"" + name + "\"";
                }
                // The full row list is stored before the current filter is applied, so later
                // filter edits can restore any row.
                this.conversationMessages = items.ToArray();
                refreshMessagesFilter(messageFilterBox.Text, true);
            }
        }

        /// <summary>
        /// Refills listView1 from conversationMessages. A non-empty filter keeps rows whose message
        /// data contains it, ignoring case. Matching uses the whole message, so every row of a
        /// matching multi-line message stays. The list then scrolls to the last row, and focus goes
        /// to the list or to the filter box.
        /// </summary>
        private void refreshMessagesFilter(string filter, bool focusConversation)
        {
            listView1.Items.Clear();

            if (filter.Length == 0)
            {
                listView1.Items.AddRange(this.conversationMessages);
            }
            else
            {
                listView1.BeginUpdate();
                foreach (ListViewItem item in this.conversationMessages)
                {
                    if ((item.Tag as SkypeMessage).msgData.ToLower().Contains(filter.ToLower()))
                    {
                        listView1.Items.Add(item);
                    }
                }
                listView1.EndUpdate();
            }

            if (listView1.Items.Count > 0)
            {
                // The newest messages are at the end, so this shows them first.
                listView1.Items[listView1.Items.Count - 1].EnsureVisible();
            }

            // Double-click loads and the jump item focus the list. Typing keeps focus in the
            // filter box so the next key press is not lost.
            if (focusConversation)
            {
                listView1.Focus();
            }
            else
            {
                messageFilterBox.Focus();
            }
        }
        #endregion

        private void exportCurrentConvo_Click(object sender, EventArgs e)
        {
            // Moves focus off the button before the dialog opens.
            tabControl1.Focus();
            if (currentConversation != null)
            {
                //Popup dialog for folder location.
                DialogResult result = folderBrowserDialog1.ShowDialog();
                if (result == DialogResult.OK)
                {
                    exportConversation(this.currentConversation, folderBrowserDialog1.SelectedPath);
                }
            }
        }

        /// <summary>
        /// Seconds since 1970-01-01 UTC, rounded to the nearest whole second. A local time is
        /// converted to UTC first.
        /// </summary>
        public static Int64 ToUnixTime(DateTime date)
        {
            DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return Convert.ToInt64((date.ToUniversalTime() - epoch).TotalSeconds);
        }

        public static String cleanForJSON(String s)
        {
            if (s == null || s.Length == 0)
            {
                return "";
            }

            char c = '\0';
            int i;
            int len = s.Length;
            StringBuilder sb = new StringBuilder(len + 4);

            for (i = 0; i < len; i += 1)
            {
                c = s[i];
                switch (c)
                {
                    case '\\':
                    case '"':
                        sb.Append('\\');
                        sb.Append(c);
                        break;
                    case '/':
                        sb.Append('\\');
                        sb.Append(c);
                        break;
                    case '\b':
                        sb.Append("\\b");
                        break;
                    case '\t':
                        sb.Append("\\t");
                        break;
                    case '\n':
                        sb.Append("\\n");
                        break;
                    case '\f':
                        sb.Append("\\f");
                        break;
                    case '\r':
                        sb.Append("\\r");
                        break;
                    default:
                        if (c < ' ')
                        {
                            // "000" plus the hex digits, keeping the last four: 0x1 gives "0001"
                            // and 0x1F gives "001F".
                            String t = "000" + ((int)c).ToString("X");
                            sb.Append("\\u" + t.Substring(t.Length - 4));
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Fills a template from a message. [Epoch] is milliseconds since 1970 with sub-second
        /// digits lost, [DisplayName] and [MsgData] are JSON-escaped, and [UserName] is inserted as
        /// is. [Day], [Month], [Year] and [Time] are also supported for other templates. The
        /// default template gives one JSON object per message.
        /// </summary>
        public string formatMessage(SkypeMessage message, String messageFormat = "{\"timestamp\": [Epoch],\"displayName\": \"[DisplayName]\",\"username\":\"[UserName]\", \"msgData\":\"[MsgData]\"}")
        {
            long unixTime = ToUnixTime(message.msgDate) * 1000;
            messageFormat = messageFormat.Replace("[Day]", message.msgDate.Day.ToString());
            messageFormat = messageFormat.Replace("[Month]", message.msgDate.Month.ToString());
            messageFormat = messageFormat.Replace("[Year]", message.msgDate.Year.ToString());
            messageFormat = messageFormat.Replace("[Time]", message.msgDate.ToString("h:mm:ss tt"));
            messageFormat = messageFormat.Replace("[Epoch]", "" + unixTime);
            messageFormat = messageFormat.Replace("[DisplayName]", cleanForJSON(message.sender));
            messageFormat = messageFormat.Replace("[UserName]", message.senderID);
            messageFormat = messageFormat.Replace("[MsgData]", cleanForJSON(message.msgData));
            return messageFormat;
        }

        /// <summary>
        /// Writes a conversation into directory\&lt;name&gt;. The name is the id with \ / : * " |
        /// &gt; &lt; ? replaced by '-', for example "8:alice" gives "8-alice", and type 3 adds
        /// "-Broken Log". info.txt holds the display name and the identity. Messages go to 0.txt,
        /// 1.txt and so on in display order, and existing files are overwritten. Its reads wait for a
        /// conversation that the worker is loading.
        /// </summary>
        public void exportConversation(Conversation c, string directory)
        {
            System.IO.Directory.CreateDirectory(directory);
            SkypeMessage[] messages;
            // Messages are read under the lock. The files are written afterwards without holding
            // it.
            lock (loadLock)
                messages = getSkypeMessages(c);
            // The folder name is sanitised as in the summary: "19:abc" gives "19-abc".
            string path = directory + "\\" + (c.DisplayName + (c.getType() == 3 ? "-Broken Log" : "")).Replace("\\", "-").Replace("/", "-").Replace(":", "-").Replace("*", "-").Replace("\"", "-").Replace("|", "-").Replace(">", "-").Replace("<", "-").Replace("?", "-") + "\\";
            System.IO.Directory.CreateDirectory(path);
            path = directory + "\\" + (c.DisplayName + (c.getType() == 3 ? "-Broken Log" : "")).Replace("\\", "-").Replace("/", "-").Replace(":", "-").Replace("*", "-").Replace("\"", "-").Replace("|", "-").Replace(">", "-").Replace("<", "-").Replace("?", "-") + "\\info.txt";
            // The name lookup for info.txt uses the shared connection and cache, so it also runs
            // under the lock.
            lock (loadLock)
            using (StreamWriter sw = new StreamWriter(path))
            {
                sw.WriteLine(parseDisplayName(c.DisplayName));
                sw.WriteLine(c.Identity);
            }
            if (messages.Length > 0)
            {
                int x = 0;
                foreach (SkypeMessage m in messages)
                {
                    // Files are numbered from 0 in the order getSkypeMessages returns. A
                    // conversation with no messages gets only info.txt.
                    path = directory + "\\" + (c.DisplayName + (c.getType() == 3 ? "-Broken Log" : "")).Replace("\\", "-").Replace("/", "-").Replace(":", "-").Replace("*", "-").Replace("\"", "-").Replace("|", "-").Replace(">", "-").Replace("<", "-").Replace("?", "-") + "\\" + x + ".txt";
                    using (StreamWriter sw = new StreamWriter(path))
                    {
                        sw.WriteLine(formatMessage(m));
                        // Each JSON line is also echoed to the process console output.
                        Console.WriteLine(formatMessage(m));
                    }
                    x++;
                }
            }
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StringBuilder messages = new StringBuilder("");
            foreach (ListViewItem item in this.listView1.SelectedItems)
            {
                SkypeMessage message = item.Tag as SkypeMessage;
                messages.AppendLine("[" + message.msgDate.ToString() + "] " + message.sender + ": " + message.msgData);
            }
            if (messages.ToString() != "")
            {
                Clipboard.SetText(messages.ToString());
            }
        }

        /// <summary>
        /// CheckedChanged fires for the button being unchecked too. Loading only when it becomes
        /// checked gives one load per mode switch.
        /// </summary>
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton2.Checked)
            {
                // Dead-conversation filtering only applies to group and recent lists; the
                // threshold checkbox only applies to contacts.
                this.checkBox1.Enabled = true;
                this.checkBox3.Enabled = false;
                tryLoad(DisplayType.GroupsOnly);
            }
        }

        /// <summary>
        /// Every toggle reloads with the current mode: Contacts by default, Group Chats or Recent
        /// when checked.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            int mode = DisplayType.ContactsOnly;
            if (radioButton2.Checked)
                mode = DisplayType.GroupsOnly;
            if (radioButton3.Checked)
                mode = DisplayType.Recent;
            tryLoad(mode);
        }

        /// <summary>
        /// Starts the dialog in the profile's Documents folder. After a choice it clears the
        /// message pane and reloads with both caches cleared.
        /// </summary>
        private void openDatabasedbFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string userprofile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile);
            string documentsdir = System.IO.Path.Combine(userprofile, "Documents");
            openFileDialog1.InitialDirectory = documentsdir;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                this.textBoxDataBasePath = openFileDialog1.FileName;

                int mode = DisplayType.ContactsOnly;
                if (radioButton2.Checked)
                    mode = DisplayType.GroupsOnly;
                if (radioButton3.Checked)
                    mode = DisplayType.Recent;

                // The old conversation's rows and title are removed so they are not shown against
                // the new file.
                this.label4.Text = "Messages";
                this.listView1.Items.Clear();
                this.conversationMessages = new ListViewItem[0];
                // Passing true clears both caches, since ids from the previous file must not
                // resolve here.
                tryLoad(mode, true);
            }
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            int mode = DisplayType.ContactsOnly;
            if (radioButton2.Checked)
                mode = DisplayType.GroupsOnly;
            if (radioButton3.Checked)
                mode = DisplayType.Recent;
            tryLoad(mode);
        }

        /// <summary>
        /// Runs on the form timer's interval and keeps the UI in step with state that the handlers
        /// change. Each text is only set when it differs, so unchanged captions are not redrawn on
        /// every tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            String msg = "Threshold message ct x" + this.thresholdMessageCt.Value.ToString();
            if (!this.thresholdMessageCtGroupBox.Text.Equals(msg))
            {
                this.thresholdMessageCtGroupBox.Text = msg;
            }

            // Sends the same window message to each filter box with the text "Search", on every
            // tick.
            SendMessage(this.messageFilterBox.Handle, 0x1501, 2, "Search");
            SendMessage(this.contactFilterBox.Handle, 0x1501, 1, "Search");
            
            //Fix the group box toggle
            if (radioButton2.Checked)
            {
                if (!this.groupBox2.Text.Equals("Recent Group Conversations"))
                    this.groupBox2.Text = "Recent Group Conversations";
            }
            else if (radioButton3.Checked)
            {
                if (!this.groupBox2.Text.Equals("Recent"))
                    this.groupBox2.Text = "Recent";
            }
            else
            {
                if (!this.groupBox2.Text.Equals("Contacts"))
                    this.groupBox2.Text = "Contacts";
            }

            //Toggle if the File Option for exporting every single conversation is viable.
            if (textBoxDataBasePath.Length == 0)
            {
                this.groupBox3.Enabled = false;
                exportAllCurrentConversationsToolStripMenuItem.Enabled = false;
            }
            else
            {
                exportAllCurrentConversationsToolStripMenuItem.Enabled = true;

                StringBuilder format = new StringBuilder();
                format.Append(Path.GetFileName(textBoxDataBasePath));

                if (this.databaseType_ == DatabaseType.Skype7x_Desktop)
                {
                    format.Append(" [Desktop]");
                }else if(this.databaseType_ == DatabaseType.SkypeLite1x_Mobile)
                {
                    format.Append(" [Mobile Lite]");
                }else if (this.databaseType_ == DatabaseType.Skype8x_Mobile)
                {
                    format.Append(" [Mobile]");
                }
                if (!this.tabPage1.Text.Equals(format.ToString()))
                {
                    this.tabPage1.Text = format.ToString();
                }
                this.groupBox3.Enabled = true;
            }

            //Change the conversation text
            String text2 = "Conversations x" + this.listViewConversations.Items.Count.ToString();
            if (!this.groupBox3.Text.Equals(text2))
            {
                this.groupBox3.Text = text2;
            }
        }

        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton3.Checked)
            {
                this.checkBox1.Enabled = true;
                this.checkBox3.Enabled = false;
                tryLoad(DisplayType.Recent);
            }
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton1.Checked)
            {
                this.checkBox1.Enabled = false;
                this.checkBox3.Enabled = true;
                tryLoad(DisplayType.ContactsOnly);
            }
        }

        #region File Dialog


        /// <summary>
        /// Adds a submenu item for each profile folder under APPDATA\Skype that holds a main.db.
        /// Folder names matching the listed ones (ignoring case) are skipped. Returns whether any
        /// item was added; a missing base folder adds none.
        /// </summary>
        private bool fillUsers()
        {
            bool returnResult = false;
            string skypeFolder = System.Environment.GetEnvironmentVariable("APPDATA") + "\\Skype";
            if (!Directory.Exists(skypeFolder))
                return returnResult;
            string[] folders = System.IO.Directory.GetDirectories(skypeFolder);
            foreach (string dir in folders)
            {
                var username = new DirectoryInfo(dir);

                if (!Regex.Match(username.Name, @"^(content|pictures|dbtemp|shared.*|My Skype Received Files)$", RegexOptions.IgnoreCase).Success && System.IO.File.Exists(username.FullName + "\\main.db"))
                {
                    var fileUsername = new ToolStripMenuItem();
                    // The item text "folder\main.db" is used by item_Click to rebuild the full
                    // path, so it must stay in that form.
                    fileUsername.Text = username.Name + "\\main.db";
                    fileUsername.Click += new EventHandler(item_Click);
                    this.tryLoadDesktopSkypeDatabaseToolStripMenuItem.DropDownItems.Add(fileUsername);
                    returnResult = true;
                }
            }
            return returnResult;
        }

        /// <summary>
        /// Loads the database named by the clicked item, with both caches cleared like a browsed
        /// file.
        /// </summary>
        private void item_Click(object sender, EventArgs e)
        {
            var item = sender as ToolStripMenuItem;
            this.textBoxDataBasePath = System.Environment.GetEnvironmentVariable("APPDATA") + "\\Skype\\" + item.Text;
            int mode = DisplayType.ContactsOnly;
            if (radioButton2.Checked)
                mode = DisplayType.GroupsOnly;
            if (radioButton3.Checked)
                mode = DisplayType.Recent;

            this.label4.Text = "Messages";
            this.listView1.Items.Clear();
            this.conversationMessages = new ListViewItem[0];
            tryLoad(mode, true);
        }

        /// <summary>
        /// The desktop submenu is filled once, when the form loads; folders created later do not
        /// appear.
        /// </summary>
        private void MainWindowForm_Load(object sender, EventArgs e)
        {
            fillUsers();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
        #endregion

        /// <summary>
        /// Exports the visible conversations, so the contact filter limits the export. Each one
        /// goes into its own folder under the chosen directory.
        /// </summary>
        private void exportAllCurrentConversationsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tabControl1.Focus();
            DialogResult result = MessageBox.Show("You are about to process and save " + this.listViewConversations.Items.Count + " conversations, continue?", "Skype Chat Viewer", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (result == DialogResult.Yes)
            {
                DialogResult result2 = folderBrowserDialog1.ShowDialog();
                if (result2 == DialogResult.OK)
                {
                    foreach (ListViewItem item in this.listViewConversations.Items)
                    {
                        Conversation conv = item.Tag as Conversation;
                        exportConversation(conv, folderBrowserDialog1.SelectedPath);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the first selected row's sender id with everything up to its first colon removed:
        /// "8:alice" gives "alice".
        /// </summary>
        private void copySenderUsernameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!(listView1.SelectedItems.Count > 0))
                return;

            SkypeMessage selected = this.listView1.SelectedItems[0].Tag as SkypeMessage;
            if (selected != null)
            {
                String username = selected.senderID;
                //Remove skype convention prefix.
                if (username.Contains(":"))
                {
                    username = username.Substring(username.IndexOf(":") + 1);
                }
                System.Windows.Forms.Clipboard.SetText(username);
            }
        }

        /// <summary>
        /// Copies the sender name stored on the message. For call and member events this is the
        /// participant set by translateMessages.
        /// </summary>
        private void copySenderDisplayNameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count > 0)
            {
                SkypeMessage selected = this.listView1.SelectedItems[0].Tag as SkypeMessage;
                if (selected != null)
                {
                    System.Windows.Forms.Clipboard.SetText(selected.sender);
                }
            }
        }

        /// <summary>
        /// Copies the whole message data, not just the row's line.
        /// </summary>
        private void copyMessageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count > 0)
            {
                SkypeMessage selected = this.listView1.SelectedItems[0].Tag as SkypeMessage;
                if (selected != null)
                {
                    System.Windows.Forms.Clipboard.SetText(selected.msgData);
                }
            }
        }

        private void copyTimeOfMessageSendToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count > 0)
            {
                SkypeMessage selected = this.listView1.SelectedItems[0].Tag as SkypeMessage;
                if (selected != null)
                {
                    System.Windows.Forms.Clipboard.SetText(selected.msgDate.ToString());
                }
            }
        }

        /// <summary>
        /// One line per selected row, as "[date] sender: data". Rows without a SkypeMessage tag are
        /// skipped, and nothing is copied when no line was built.
        /// </summary>
        private void copyFormattedMessageDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StringBuilder messages = new StringBuilder("");
            foreach (ListViewItem item in this.listView1.SelectedItems)
            {
                SkypeMessage message = item.Tag as SkypeMessage;

                if (message != null)
                    messages.AppendLine("[" + message.msgDate.ToString() + "] " + message.sender + ": " + message.msgData);
            }
            if (messages.ToString() != "")
            {
                Clipboard.SetText(messages.ToString());
            }
        }

        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            int mode = DisplayType.ContactsOnly;
            if (radioButton2.Checked)
                mode = DisplayType.GroupsOnly;
            if (radioButton3.Checked)
                mode = DisplayType.Recent;
            tryLoad(mode);
        }

        /// <summary>
        /// Filtering only uses conversationArr and runs no query.
        /// </summary>
        private void contactFilterBox_TextChanged(object sender, EventArgs e)
        {
            refreshConversationsFilter();
        }

        /// <summary>
        /// The menu is cancelled when the selection mixes image types. Images 0, 1 and 4 show the
        /// contact copy items, and any other image shows the group items.
        /// </summary>
        private void contextMenuStrip2_Opening(object sender, CancelEventArgs e)
        {
            if (this.listViewConversations.SelectedItems.Count > 0)
            {
                int previousMode = -1;
                foreach (ListViewItem selectedItem in this.listViewConversations.SelectedItems)
                {
                    if (previousMode > -1 && selectedItem.ImageIndex != previousMode)
                    {
                        e.Cancel = true;
                        return;
                    }
                    previousMode = selectedItem.ImageIndex;
                }

                if (previousMode == 0 || previousMode == 1 || previousMode == 4)
                {
                    this.copyContactDisplayNameToolStripMenuItem.Visible = true;
                    this.copyContactUsernameToolStripMenuItem.Visible = true;
                    this.copyGroupParticipantsToolStripMenuItem.Visible = false;
                    this.copyGroupParticipantsByUsernameToolStripMenuItem.Visible = false;
                }
                else
                {
                    this.copyContactDisplayNameToolStripMenuItem.Visible = false;
                    this.copyContactUsernameToolStripMenuItem.Visible = false;
                    this.copyGroupParticipantsToolStripMenuItem.Visible = true;
                    this.copyGroupParticipantsByUsernameToolStripMenuItem.Visible = true;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The jump item says "w/o search filter" only when a filter is active and exactly one row
        /// is selected. The menu is cancelled when no database is set or nothing is selected.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            if (this.messageFilterBox.Text.Length > 0 && listView1.SelectedItems.Count == 1)
            {
                this.jumpToMessageWoSearchFilterToolStripMenuItem.Text = "Jump to message w/o search filter";
            }
            else
            {
                this.jumpToMessageWoSearchFilterToolStripMenuItem.Text = "Jump to message";
            }

            if (textBoxDataBasePath.Length == 0 || listView1.SelectedItems.Count == 0)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Copies the text before the last " [": "Ann Lee [ann.lee]" gives "Ann Lee". The menu
        /// offers this only for contact items, which carry that form.
        /// </summary>
        private void copyContactDisplayNameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.listViewConversations.SelectedItems.Count == 0)
                return;
            var item = this.listViewConversations.SelectedItems[0];
            Clipboard.SetText(item.Text.Substring(0, item.Text.LastIndexOf(" [")));
        }

        /// <summary>
        /// Copies the text between the last " [" and the last "]": "Ann Lee [ann.lee]" gives
        /// "ann.lee".
        /// </summary>
        private void copyContactUsernameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.listViewConversations.SelectedItems.Count == 0)
                return;
            var item = this.listViewConversations.SelectedItems[0];
            int startOfUsername = item.Text.LastIndexOf(" [") + 2; //So " [" + offset...
            Clipboard.SetText(item.Text.Substring(startOfUsername, item.Text.LastIndexOf("]") - startOfUsername));
        }

        /// <summary>
        /// Copies every member's display name, comma-separated, without the six-name limit used for
        /// list text. The key choice matches tryLoad.
        /// </summary>
        private void copyGroupParticipantsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.listViewConversations.SelectedItems.Count == 0)
                return;
            Conversation selected = (this.listViewConversations.SelectedItems[0].Tag as Conversation);
            StringBuilder builder = new StringBuilder();
            String[] ppnts = new String[0];
            if (databaseType_ == DatabaseType.Skype7x_Desktop)
                ppnts = parseParticipants(selected.ConvoId.ToString());
            else if (databaseType_ == DatabaseType.Skype8x_Mobile)
                ppnts = parseParticipants('C'+selected.DisplayName);
            else
                ppnts = parseParticipants(selected.DisplayName);
            foreach (String name in ppnts)
            {
                builder.Append(parseDisplayName(name) + ", ");
            }
            string copyto = builder.ToString();
            if (copyto.Length > 0)
                copyto = copyto.Substring(0, copyto.LastIndexOf(','));
            Clipboard.SetText(copyto);
        }

        /// <summary>
        /// Same as the display-name copy, but copies the raw participant ids.
        /// </summary>
        private void copyGroupParticipantsByUsernameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.listViewConversations.SelectedItems.Count == 0)
                return;
            Conversation selected = (this.listViewConversations.SelectedItems[0].Tag as Conversation);
            StringBuilder builder = new StringBuilder();
            String[] ppnts = new String[0];
            if (databaseType_ == DatabaseType.Skype7x_Desktop)
                ppnts = parseParticipants(selected.ConvoId.ToString());
            else if (databaseType_ == DatabaseType.Skype8x_Mobile)
                ppnts = parseParticipants('C' + selected.DisplayName);
            else
                ppnts = parseParticipants(selected.DisplayName);
            foreach (String name in ppnts)
            {
                builder.Append(name + ", ");
            }
            string copyto = builder.ToString();
            if (copyto.Length > 0)
                copyto = copyto.Substring(0, copyto.LastIndexOf(','));
            Clipboard.SetText(copyto);
        }

        /// <summary>
        /// Skipped until a database is set. It refilters without moving focus out of the box.
        /// </summary>
        private void messageFilterBox_TextChanged(object sender, EventArgs e)
        {
            if (textBoxDataBasePath.Length != 0)
            {
                refreshMessagesFilter(messageFilterBox.Text, false);
            }
        }

        /// <summary>
        /// Clearing the box raises TextChanged, which refilters once. The second call adds focus to
        /// the list. The selected row object is kept and shown again, because rows are reused from
        /// conversationMessages.
        /// </summary>
        private void jumpToMessageWoSearchFilterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var item = this.listView1.SelectedItems[0];
            messageFilterBox.Text = "";
            refreshMessagesFilter("", true);
            item.Selected = true;
            item.EnsureVisible();
        }

        /// <summary>
        /// Reloads the current mode so a changed threshold value is applied.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Moves focus off the button before the load.
            this.groupBox3.Focus();
            int mode = DisplayType.ContactsOnly;
            if (radioButton2.Checked)
                mode = DisplayType.GroupsOnly;
            if (radioButton3.Checked)
                mode = DisplayType.Recent;
            tryLoad(mode);
        }
    }
}

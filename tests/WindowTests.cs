/*
 * Drives the main window without user input. Field reads its private controls by name, and Handle
 * calls its event handlers with a null sender. Open builds and shows a form, writes a fixture
 * database and loads it as Browse would. DoubleClick opens a conversation and pumps the message
 * loop until listView1 is enabled again, so a test can act while the load is still running.
 * Clipboard checks clear the clipboard before calling a copy handler and then read back what it
 * left.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SkypeChatExporter.Tests
{
    /// <summary>
    /// Drives the main window through its own handlers. Where a dialog would answer, the test
    /// hands in the file or folder it would return.
    /// </summary>
    public class WindowTests
    {
        /// <summary>
        /// Covers private designer fields and handlers as well as public members.
        /// </summary>
        const BindingFlags Members = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        static T Field<T>(SkypeChatExporter form, string name)
        {
            // A wrong name makes GetField return null and then throws NullReferenceException; a
            // wrong T throws InvalidCastException.
            return (T)typeof(SkypeChatExporter).GetField(name, Members).GetValue(form);
        }

        static void Handle(SkypeChatExporter form, string handler, EventArgs e = null)
        {
            // Handlers take (sender, e). Opening handlers get a CancelEventArgs, so the caller can
            // read Cancel afterwards.
            typeof(SkypeChatExporter).GetMethod(handler, Members).Invoke(form, new object[] { null, e ?? EventArgs.Empty });
        }

        /// <summary>
        /// What File > Browse does once the dialog returns the path.
        /// </summary>
        static SkypeChatExporter Open(string sql)
        {
            var form = new SkypeChatExporter();
            form.Show();
            // tryLoad takes no path, so the path has to be in textBoxDataBasePath before the call.
            form.textBoxDataBasePath = Fixtures.Database(sql);
            form.tryLoad(DisplayType.ContactsOnly, true);
            return form;
        }

        static string[] Conversations(SkypeChatExporter form)
        {
            return form.listViewConversations.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        static string[] Rows(SkypeChatExporter form)
        {
            // The first subitem is the sender and the second the text, giving rows such as "Me: hi
            // back". A sender repeated from the row before shows as "...".
            return form.listView1.Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text + ": " + i.SubItems[1].Text).ToArray();
        }

        /// <summary>
        /// Double-clicks the conversation row that starts with the given text and waits for the
        /// background load, doing whileLoading on each pass of the wait.
        /// </summary>
        static void DoubleClick(SkypeChatExporter form, string row, Action whileLoading = null)
        {
            // First throws if no row matches. StartsWith lets "Alice Brown" match "Alice Brown
            // [alice]".
            form.listViewConversations.Items.Cast<ListViewItem>().First(i => i.Text.StartsWith(row)).Selected = true;
            Handle(form, "listViewConversations_DoubleClick");
            // The 20-second limit turns a stuck load into a failed assertion instead of a hang.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!form.listView1.Enabled && DateTime.Now < end)
            {
                // whileLoading runs before DoEvents on each pass. DoEvents lets queued window
                // messages, including any the load posts, run on this thread.
                whileLoading?.Invoke();
                Application.DoEvents();
            }
            Assert.True(form.listView1.Enabled);
        }

        static void Select(ListView list, int index)
        {
            // Earlier selections are cleared because the handlers act on SelectedItems, and the
            // jump test expects exactly one.
            foreach (ListViewItem item in list.Items)
                item.Selected = false;
            list.Items[index].Selected = true;
        }

        static string Copied(SkypeChatExporter form, string handler)
        {
            // Clearing first means a handler that copies nothing returns empty text rather than
            // the last test's value.
            Clipboard.Clear();
            Handle(form, handler);
            return Clipboard.GetText();
        }

        [Fact]
        public void BrowseLoadsEachLayoutAndTitlesTheTab()
        {
            // Each tuple holds the SQL, the tab title's layout tag and the expected conversation
            // count: alice, bob and erin for Desktop, alice, bob and dan for Lite, and alice, bo
            // and bob for Mobile8.
            var layouts = new[] { Tuple.Create(Fixtures.Desktop, "[Desktop]", 3), Tuple.Create(Fixtures.Lite, "[Mobile Lite]", 3), Tuple.Create(Fixtures.Mobile8, "[Mobile]", 3) };
            foreach (var layout in layouts)
            {
                using (var form = Open(layout.Item1))
                {
                    // The tick refreshes the tab and group box captions read below.
                    Handle(form, "timer1_Tick");
                    Assert.Equal("main.db " + layout.Item2, Field<TabPage>(form, "tabPage1").Text);
                    Assert.Equal("Conversations x" + layout.Item3, Field<GroupBox>(form, "groupBox3").Text);
                    // Even for ids stored as 8:alice, the list shows [alice].
                    Assert.Equal("Alice Brown [alice]", Conversations(form)[0]);
                }
            }
        }

        [Fact]
        public void TryToLoadListsEachDesktopProfileAndLoadsIt()
        {
            // Of the three folders under APPDATA, alice.profile holds main.db, content holds one
            // but isn't listed, and empty.profile has none.
            string appData = Fixtures.NewFolder();
            Directory.CreateDirectory(Path.Combine(appData, "Skype", "alice.profile"));
            Directory.CreateDirectory(Path.Combine(appData, "Skype", "content"));
            Directory.CreateDirectory(Path.Combine(appData, "Skype", "empty.profile"));
            Fixtures.Database(Fixtures.Desktop, Path.Combine(appData, "Skype", "alice.profile"));
            Fixtures.Database(Fixtures.Desktop, Path.Combine(appData, "Skype", "content"));
            // This change lasts for the rest of the process.
            Environment.SetEnvironmentVariable("APPDATA", appData);
            using (var form = new SkypeChatExporter())
            {
                // Calling OnLoad raises the Load event, which fills the menu, without showing the
                // window.
                typeof(Form).GetMethod("OnLoad", Members).Invoke(form, new object[] { EventArgs.Empty });

                var entries = Field<ToolStripMenuItem>(form, "tryLoadDesktopSkypeDatabaseToolStripMenuItem").DropDownItems;
                Assert.Equal(new[] { "alice.profile\\main.db" }, entries.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
                // PerformClick raises Click, which loads that database in contacts mode.
                entries[0].PerformClick();
                Assert.Equal(new[] { "Alice Brown [alice]", "Bob Stone [bob]", "Erin Quiet [erin]" }, Conversations(form));
            }
        }

        [Fact]
        public void ModesAndFiltersChooseTheListedConversations()
        {
            using (var form = Open(Fixtures.Desktop))
            {
                // radioButton2 lists only group conversations, here the single Desktop group.
                Field<RadioButton>(form, "radioButton2").Checked = true;
                Assert.Equal(new[] { "Alice Brown, Bob Stone" }, Conversations(form));

                // Recent: newest first, and erin, who has no messages, only with dead conversations.
                Field<RadioButton>(form, "radioButton3").Checked = true;
                // Newest first follows last_activity_timestamp: 400 for the group, 300 for alice
                // and 100 for bob.
                Assert.Equal(new[] { "Alice Brown, Bob Stone", "Alice Brown [alice]", "Bob Stone [bob]" }, Conversations(form));
                Field<CheckBox>(form, "checkBox1").Checked = true;
                Assert.Equal("Erin Quiet [erin]", Conversations(form).Last());

                Field<RadioButton>(form, "radioButton1").Checked = true;
                Field<CheckBox>(form, "checkBox2").Checked = true;
                // checkBox2 brings back carol and dave, who are otherwise left out.
                Assert.Equal(new[] { "Alice Brown [alice]", "Bob Stone [bob]", "Carol Gone [carol]", "Dave Blocked [dave]", "Erin Quiet [erin]" }, Conversations(form));
                // Unticking checkBox3 drops conversations below the message threshold, here erin
                // with none.
                Field<CheckBox>(form, "checkBox3").Checked = false;
                Assert.DoesNotContain("Erin Quiet [erin]", Conversations(form));

                // alice has five messages with text, bob one.
                Field<TrackBar>(form, "thresholdMessageCt").Value = 5;
                Handle(form, "button1_Click");
                Assert.Equal(new[] { "Alice Brown [alice]" }, Conversations(form));
            }
        }

        [Fact]
        public void ContactFilterMatchesAnyCase()
        {
            using (var form = Open(Fixtures.Desktop))
            {
                // "STONE" matches "Bob Stone" despite the case.
                Field<TextBox>(form, "contactFilterBox").Text = "STONE";
                Assert.Equal(new[] { "Bob Stone [bob]" }, Conversations(form));
                Field<TextBox>(form, "contactFilterBox").Text = "";
                Assert.Equal(3, Conversations(form).Length);
            }
        }

        [Fact]
        public void DoubleClickShowsTheConversationAsText()
        {
            using (var form = Open(Fixtures.Desktop))
            {
                DoubleClick(form, "Alice Brown");
                // The count is 5 because the NULL-body row is not shown.
                Assert.Equal("Messages for \"Alice Brown\" x5", form.label4.Text);
                // Stored markup becomes text: the escaped quotes unescape, the e_m tag is
                // stripped, partlists read Call started and Call ended, and the file URIObject
                // shows its OriginalName.
                Assert.Equal(new[] { "Alice Brown: Hello \"there\"", "Me: hi back", "Alice Brown: Call started", "...: Call ended", "...: report.pdf" }, Rows(form));

                Field<RadioButton>(form, "radioButton2").Checked = true;
                DoubleClick(form, "Alice Brown, Bob Stone");
                // The count covers the four group messages only. The two Participant rows come
                // first and are not counted, and an unclosed e_m tag shows the failure text in
                // place of the body.
                Assert.Equal("Messages for \"Alice Brown, Bob Stone\" x4", form.label4.Text);
                Assert.Equal(new[] { "Participant: Alice Brown [alice]", "Participant: Bob Stone [bob]", "Alice Brown: Alice Brown added Bob Stone", "Bob Stone: group hello", "...: see <Title/> here", "...: Failed to remove emoticons from message." }, Rows(form));
            }
            // Switching mode while a long conversation loads waits for it and leaves it whole.
            using (var form = Open(Fixtures.Desktop + "WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 20000) INSERT INTO Messages SELECT 'erin', i, 'Erin Quiet', 'erin', 'line' FROM n;"))
            {
                // Each pass of the wait alternates between recent and contacts mode, refilling the
                // conversation list while erin's 20000 generated messages load.
                var modes = new[] { "radioButton3", "radioButton1" }.Select(n => Field<RadioButton>(form, n)).ToArray();
                int switches = 0;
                DoubleClick(form, "Erin Quiet", () => modes[switches++ % 2].Checked = true);
                // The count still shows all 20000 rows after the repeated switches.
                Assert.Equal("Messages for \"Erin Quiet\" x20000", form.label4.Text);
            }
            using (var form = Open(Fixtures.Lite))
            {
                DoubleClick(form, "Alice Brown");
                // Rows run hello, hi alice, then the contacts block as one row per contact. Both
                // bob and 8:dan show without a prefix, and the second row's sender shows as "...".
                Assert.Equal("Alice Brown: Contacts enclosed, \"bob.\"", Rows(form)[2]);
                Assert.Equal("...: Contacts enclosed, \"dan.\"", Rows(form)[3]);
            }
        }

        [Fact]
        public void MessageFilterAndJumpToMessage()
        {
            using (var form = Open(Fixtures.Desktop))
            {
                DoubleClick(form, "Alice Brown");
                // "HI BACK" matches "hi back" despite the case.
                Field<TextBox>(form, "messageFilterBox").Text = "HI BACK";
                Assert.Equal(new[] { "Me: hi back" }, Rows(form));

                Select(form.listView1, 0);
                var opening = new CancelEventArgs();
                Handle(form, "contextMenuStrip1_Opening", opening);
                // With one filtered row selected, the menu opens and offers the jump item.
                Assert.False(opening.Cancel);
                Assert.Equal("Jump to message w/o search filter", Field<ToolStripMenuItem>(form, "jumpToMessageWoSearchFilterToolStripMenuItem").Text);

                Handle(form, "jumpToMessageWoSearchFilterToolStripMenuItem_Click");
                // Jumping clears the filter, so all five rows return with the same message still
                // selected.
                Assert.Equal(5, form.listView1.Items.Count);
                Assert.Equal("hi back", form.listView1.SelectedItems.Cast<ListViewItem>().Single().SubItems[1].Text);
            }
        }

        [Fact]
        public void MessageMenuCopiesTheSelectedMessage()
        {
            using (var form = Open(Fixtures.Lite))
            {
                DoubleClick(form, "Alice Brown");
                Select(form.listView1, 1);
                // The same instant as the 1500000060000 ms time of the hi alice row, formatted
                // with the current culture's ToString.
                string time = new DateTime(2017, 7, 14, 2, 41, 0, DateTimeKind.Utc).ToLocalTime().ToString();

                Assert.Equal("Mia Self", Copied(form, "copySenderDisplayNameToolStripMenuItem_Click"));
                // The username loses its 8: prefix.
                Assert.Equal("me", Copied(form, "copySenderUsernameToolStripMenuItem_Click"));
                // The formatted copy reads "[time] name: text" followed by a newline.
                Assert.Equal("[" + time + "] Mia Self: hi alice" + Environment.NewLine, Copied(form, "copyFormattedMessageDataToolStripMenuItem_Click"));
                Assert.Equal("hi alice", Copied(form, "copyMessageToolStripMenuItem_Click"));
                Assert.Equal(time, Copied(form, "copyTimeOfMessageSendToolStripMenuItem_Click"));
            }
            using (var form = Open(Fixtures.Desktop))
            {
                Field<RadioButton>(form, "radioButton2").Checked = true;
                DoubleClick(form, "Alice Brown, Bob Stone");
                // Row 2 is the addmember event, after the two Participant rows, and its sender
                // copies as alice's name and id.
                Select(form.listView1, 2);
                Assert.Equal("Alice Brown", Copied(form, "copySenderDisplayNameToolStripMenuItem_Click"));
                Assert.Equal("alice", Copied(form, "copySenderUsernameToolStripMenuItem_Click"));
            }
        }

        [Fact]
        public void ConversationMenuCopiesContactOrParticipants()
        {
            using (var form = Open(Fixtures.Mobile8))
            {
                var menu = new[] { "copyContactDisplayNameToolStripMenuItem", "copyGroupParticipantsToolStripMenuItem" }.Select(n => Field<ToolStripMenuItem>(form, n)).ToArray();
                Select(form.listViewConversations, 0);
                Handle(form, "contextMenuStrip2_Opening", new CancelEventArgs());
                // For a one-to-one conversation, the opening handler shows the contact items and
                // hides the group items.
                Assert.True(menu[0].Available);
                Assert.False(menu[1].Available);
                Assert.Equal("Alice Brown", Copied(form, "copyContactDisplayNameToolStripMenuItem_Click"));
                Assert.Equal("alice", Copied(form, "copyContactUsernameToolStripMenuItem_Click"));

                // The escaped group's second member has no end, and is left out.
                Field<RadioButton>(form, "radioButton2").Checked = true;
                // grp's members come from _threadMembers in stored order, bob then alice. esc
                // keeps only alice.
                Assert.Equal(new[] { "Bob Stone, Alice Brown", "Alice Brown" }, Conversations(form));
                Select(form.listViewConversations, 0);
                Handle(form, "contextMenuStrip2_Opening", new CancelEventArgs());
                Assert.False(menu[0].Available);
                Assert.True(menu[1].Available);
                Assert.Equal("Bob Stone, Alice Brown", Copied(form, "copyGroupParticipantsToolStripMenuItem_Click"));
                // Copying by username keeps the 8: prefix, unlike the single-contact copy above.
                Assert.Equal("8:bob, 8:alice", Copied(form, "copyGroupParticipantsByUsernameToolStripMenuItem_Click"));
            }
        }

        [Fact]
        public void ExportWritesTheOpenConversation()
        {
            using (var form = Open(Fixtures.Mobile8))
            {
                DoubleClick(form, "Alice Brown");
                string dir = Fixtures.NewFolder();

                // What the Export button does once the folder dialog returns dir.
                form.exportConversation(Field<Conversation>(form, "currentConversation"), dir);

                // Only the open conversation is written, under the 8-alice folder.
                Assert.Equal(new[] { "8-alice" }, Directory.GetDirectories(dir).Select(Path.GetFileName).ToArray());
                // Files are numbered from 0, oldest first, so third is in 2.txt.
                Assert.Contains("\"msgData\":\"third\"", File.ReadAllText(Path.Combine(dir, "8-alice", "2.txt")));
            }
            // An export while the same conversation loads names every sender in both.
            using (var form = Open(Fixtures.Lite + "WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 3000) INSERT INTO chatItem SELECT '8:alice', '8:p' || i, 'x', i FROM n; INSERT INTO person SELECT DISTINCT person_id, 'P', 'N', 'PSTN' FROM chatItem WHERE person_id LIKE '8:p%';"))
            {
                string dir = Fixtures.NewFolder();
                // The load has cached the senders' names; dropping them makes both reads look them up.
                var names = Field<System.Collections.Generic.Dictionary<string, string>>(form, "parseCache");
                // These are the 3000 generated senders 8:p1 and up, each with a person row named P
                // N.
                foreach (string id in names.Keys.Where(k => k.StartsWith("8:p")).ToArray())
                    names.Remove(id);
                // The guard runs the export only on the first pass, because the call is
                // synchronous and leaves 8-alice behind. The rest of the wait lets the load
                // finish.
                DoubleClick(form, "Alice Brown", () => { if (Directory.GetDirectories(dir).Length == 0) form.exportConversation(form.listViewConversations.SelectedItems[0].Tag as Conversation, dir); });
                // No row shows a raw 8: id, so every sender's name was found.
                Assert.DoesNotContain(Rows(form), r => r.StartsWith("8:"));
                Assert.DoesNotContain(Directory.GetFiles(Path.Combine(dir, "8-alice")).Select(File.ReadAllText), m => m.Contains("\"displayName\": \"8:"));
            }
        }

        [Fact]
        public void ExportAllWritesEveryListedConversation()
        {
            using (var form = Open(Fixtures.Lite))
            {
                // Recent mode lists the Lite group as well as alice and bob.
                Field<RadioButton>(form, "radioButton3").Checked = true;
                Handle(form, "timer1_Tick");
                // The tick enables Export all once conversations are listed.
                Assert.True(Field<ToolStripMenuItem>(form, "exportAllCurrentConversationsToolStripMenuItem").Enabled);
                string dir = Fixtures.NewFolder();

                // What File > Export all does once both dialogs are answered.
                foreach (ListViewItem item in form.listViewConversations.Items)
                    form.exportConversation(item.Tag as Conversation, dir);

                Assert.Equal(new[] { "19-grp@thread.skype", "8-alice", "8-bob" }, Directory.GetDirectories(dir).Select(Path.GetFileName).OrderBy(n => n).ToArray());
                // The group's single message is written as 0.txt.
                Assert.Contains("group hello", File.ReadAllText(Path.Combine(dir, "19-grp@thread.skype", "0.txt")));
            }
        }

        [Fact]
        public void ExitClosesTheWindow()
        {
            var form = new SkypeChatExporter();
            form.Show();
            Handle(form, "exitToolStripMenuItem_Click");
            // Either closing the form or hiding it passes.
            Assert.True(form.IsDisposed || !form.Visible);
        }
    }
}

namespace SkypeChatExporter
{
    partial class SkypeChatExporter
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDatabasedbFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tryLoadDesktopSkypeDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.exportAllCurrentConversationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.softwareHasBeenTestedToBeCompatibleWithToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.desktopSkype7xDatabasesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mobileSkypeLite1xDatabasesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mobileSkype8xDatabasesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.jumpToMessageWoSearchFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.copySenderDisplayNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copySenderUsernameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.copyFormattedMessageDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyMessageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyTimeOfMessageSendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.listViewConversations = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyContactDisplayNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyContactUsernameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyGroupParticipantsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyGroupParticipantsByUsernameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.contactFilterBox = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.thresholdMessageCtGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.thresholdMessageCt = new System.Windows.Forms.TrackBar();
            this.button1 = new System.Windows.Forms.Button();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDate = new System.Windows.Forms.ColumnHeader();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.messageFilterBox = new System.Windows.Forms.TextBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.menuStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.thresholdMessageCtGroupBox.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.thresholdMessageCt)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.panel4.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(844, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openDatabasedbFileToolStripMenuItem,
            this.tryLoadDesktopSkypeDatabaseToolStripMenuItem,
            this.toolStripSeparator3,
            this.exportAllCurrentConversationsToolStripMenuItem,
            this.toolStripSeparator2,
            this.softwareHasBeenTestedToBeCompatibleWithToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // openDatabasedbFileToolStripMenuItem
            // 
            this.openDatabasedbFileToolStripMenuItem.Name = "openDatabasedbFileToolStripMenuItem";
            this.openDatabasedbFileToolStripMenuItem.Size = new System.Drawing.Size(342, 22);
            this.openDatabasedbFileToolStripMenuItem.Text = "Browse for mobile/desktop Skype database...";
            this.openDatabasedbFileToolStripMenuItem.Click += new System.EventHandler(this.openDatabasedbFileToolStripMenuItem_Click);
            // 
            // tryLoadDesktopSkypeDatabaseToolStripMenuItem
            // 
            this.tryLoadDesktopSkypeDatabaseToolStripMenuItem.Name = "tryLoadDesktopSkypeDatabaseToolStripMenuItem";
            this.tryLoadDesktopSkypeDatabaseToolStripMenuItem.Size = new System.Drawing.Size(342, 22);
            this.tryLoadDesktopSkypeDatabaseToolStripMenuItem.Text = "Try to load desktop Skype database...";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(339, 6);
            // 
            // exportAllCurrentConversationsToolStripMenuItem
            // 
            this.exportAllCurrentConversationsToolStripMenuItem.Enabled = false;
            this.exportAllCurrentConversationsToolStripMenuItem.Name = "exportAllCurrentConversationsToolStripMenuItem";
            this.exportAllCurrentConversationsToolStripMenuItem.Size = new System.Drawing.Size(342, 22);
            this.exportAllCurrentConversationsToolStripMenuItem.Text = "Export all current conversations...";
            this.exportAllCurrentConversationsToolStripMenuItem.Click += new System.EventHandler(this.exportAllCurrentConversationsToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(339, 6);
            // 
            // softwareHasBeenTestedToBeCompatibleWithToolStripMenuItem
            // 
            this.softwareHasBeenTestedToBeCompatibleWithToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.desktopSkype7xDatabasesToolStripMenuItem,
            this.mobileSkypeLite1xDatabasesToolStripMenuItem,
            this.mobileSkype8xDatabasesToolStripMenuItem});
            this.softwareHasBeenTestedToBeCompatibleWithToolStripMenuItem.Name = "softwareHasBeenTestedToBeCompatibleWithToolStripMenuItem";
            this.softwareHasBeenTestedToBeCompatibleWithToolStripMenuItem.Size = new System.Drawing.Size(342, 22);
            this.softwareHasBeenTestedToBeCompatibleWithToolStripMenuItem.Text = "Known databases this software is compatible with..";
            // 
            // desktopSkype7xDatabasesToolStripMenuItem
            // 
            this.desktopSkype7xDatabasesToolStripMenuItem.Enabled = false;
            this.desktopSkype7xDatabasesToolStripMenuItem.Name = "desktopSkype7xDatabasesToolStripMenuItem";
            this.desktopSkype7xDatabasesToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.desktopSkype7xDatabasesToolStripMenuItem.Text = "Desktop Skype 7.x databases";
            // 
            // mobileSkypeLite1xDatabasesToolStripMenuItem
            // 
            this.mobileSkypeLite1xDatabasesToolStripMenuItem.Enabled = false;
            this.mobileSkypeLite1xDatabasesToolStripMenuItem.Name = "mobileSkypeLite1xDatabasesToolStripMenuItem";
            this.mobileSkypeLite1xDatabasesToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.mobileSkypeLite1xDatabasesToolStripMenuItem.Text = "Mobile Skype Lite 1.x databases";
            // 
            // mobileSkype8xDatabasesToolStripMenuItem
            // 
            this.mobileSkype8xDatabasesToolStripMenuItem.Enabled = false;
            this.mobileSkype8xDatabasesToolStripMenuItem.Name = "mobileSkype8xDatabasesToolStripMenuItem";
            this.mobileSkype8xDatabasesToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.mobileSkype8xDatabasesToolStripMenuItem.Text = "Mobile Skype 8.x databases";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(339, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(342, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.jumpToMessageWoSearchFilterToolStripMenuItem,
            this.toolStripSeparator5,
            this.copySenderDisplayNameToolStripMenuItem,
            this.copySenderUsernameToolStripMenuItem,
            this.toolStripSeparator4,
            this.copyFormattedMessageDataToolStripMenuItem,
            this.copyMessageToolStripMenuItem,
            this.copyTimeOfMessageSendToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(255, 148);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // jumpToMessageWoSearchFilterToolStripMenuItem
            // 
            this.jumpToMessageWoSearchFilterToolStripMenuItem.Name = "jumpToMessageWoSearchFilterToolStripMenuItem";
            this.jumpToMessageWoSearchFilterToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.jumpToMessageWoSearchFilterToolStripMenuItem.Text = "Jump to message w/o search filter";
            this.jumpToMessageWoSearchFilterToolStripMenuItem.Click += new System.EventHandler(this.jumpToMessageWoSearchFilterToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(251, 6);
            // 
            // copySenderDisplayNameToolStripMenuItem
            // 
            this.copySenderDisplayNameToolStripMenuItem.Name = "copySenderDisplayNameToolStripMenuItem";
            this.copySenderDisplayNameToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.copySenderDisplayNameToolStripMenuItem.Text = "Copy sender display name";
            this.copySenderDisplayNameToolStripMenuItem.Click += new System.EventHandler(this.copySenderDisplayNameToolStripMenuItem_Click);
            // 
            // copySenderUsernameToolStripMenuItem
            // 
            this.copySenderUsernameToolStripMenuItem.Name = "copySenderUsernameToolStripMenuItem";
            this.copySenderUsernameToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.copySenderUsernameToolStripMenuItem.Text = "Copy sender username";
            this.copySenderUsernameToolStripMenuItem.Click += new System.EventHandler(this.copySenderUsernameToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(251, 6);
            // 
            // copyFormattedMessageDataToolStripMenuItem
            // 
            this.copyFormattedMessageDataToolStripMenuItem.Name = "copyFormattedMessageDataToolStripMenuItem";
            this.copyFormattedMessageDataToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.copyFormattedMessageDataToolStripMenuItem.Text = "Copy formatted message";
            this.copyFormattedMessageDataToolStripMenuItem.Click += new System.EventHandler(this.copyFormattedMessageDataToolStripMenuItem_Click);
            // 
            // copyMessageToolStripMenuItem
            // 
            this.copyMessageToolStripMenuItem.Name = "copyMessageToolStripMenuItem";
            this.copyMessageToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.copyMessageToolStripMenuItem.Text = "Copy message content";
            this.copyMessageToolStripMenuItem.Click += new System.EventHandler(this.copyMessageToolStripMenuItem_Click);
            // 
            // copyTimeOfMessageSendToolStripMenuItem
            // 
            this.copyTimeOfMessageSendToolStripMenuItem.Name = "copyTimeOfMessageSendToolStripMenuItem";
            this.copyTimeOfMessageSendToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.copyTimeOfMessageSendToolStripMenuItem.Text = "Copy date and time of message";
            this.copyTimeOfMessageSendToolStripMenuItem.Click += new System.EventHandler(this.copyTimeOfMessageSendToolStripMenuItem_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "*.db";
            this.openFileDialog1.Filter = "Skype Database files|*.db|All Files|*.*";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.Description = "Please select a folder for the saved conversations.";
            this.folderBrowserDialog1.Tag = "";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.splitContainer1);
            this.tabPage1.Cursor = System.Windows.Forms.Cursors.Default;
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(836, 451);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Mobile/Desktop Log View";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.White;
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel6);
            this.splitContainer1.Panel1MinSize = 298;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer1.Panel2.Controls.Add(this.panel4);
            this.splitContainer1.Size = new System.Drawing.Size(830, 445);
            this.splitContainer1.SplitterDistance = 298;
            this.splitContainer1.TabIndex = 1;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 1;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Controls.Add(this.groupBox2, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.groupBox3, 0, 0);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 2;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(296, 443);
            this.tableLayoutPanel6.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.White;
            this.groupBox2.Controls.Add(this.tableLayoutPanel2);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(3, 143);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(290, 297);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Contacts";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.listViewConversations, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(284, 278);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // listViewConversations
            // 
            this.listViewConversations.BackColor = System.Drawing.Color.White;
            this.listViewConversations.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listViewConversations.ContextMenuStrip = this.contextMenuStrip2;
            this.listViewConversations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewConversations.GridLines = true;
            this.listViewConversations.HideSelection = false;
            this.listViewConversations.Location = new System.Drawing.Point(3, 35);
            this.listViewConversations.MultiSelect = false;
            this.listViewConversations.Name = "listViewConversations";
            this.listViewConversations.ShowItemToolTips = true;
            this.listViewConversations.Size = new System.Drawing.Size(278, 240);
            this.listViewConversations.TabIndex = 1;
            this.listViewConversations.TileSize = new System.Drawing.Size(295, 24);
            this.listViewConversations.UseCompatibleStateImageBehavior = false;
            this.listViewConversations.View = System.Windows.Forms.View.Tile;
            this.listViewConversations.DoubleClick += new System.EventHandler(this.listViewConversations_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 10;
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyContactDisplayNameToolStripMenuItem,
            this.copyContactUsernameToolStripMenuItem,
            this.copyGroupParticipantsToolStripMenuItem,
            this.copyGroupParticipantsByUsernameToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(257, 92);
            this.contextMenuStrip2.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip2_Opening);
            // 
            // copyContactDisplayNameToolStripMenuItem
            // 
            this.copyContactDisplayNameToolStripMenuItem.Name = "copyContactDisplayNameToolStripMenuItem";
            this.copyContactDisplayNameToolStripMenuItem.Size = new System.Drawing.Size(256, 22);
            this.copyContactDisplayNameToolStripMenuItem.Text = "Copy contact display name";
            this.copyContactDisplayNameToolStripMenuItem.Click += new System.EventHandler(this.copyContactDisplayNameToolStripMenuItem_Click);
            // 
            // copyContactUsernameToolStripMenuItem
            // 
            this.copyContactUsernameToolStripMenuItem.Name = "copyContactUsernameToolStripMenuItem";
            this.copyContactUsernameToolStripMenuItem.Size = new System.Drawing.Size(256, 22);
            this.copyContactUsernameToolStripMenuItem.Text = "Copy contact username";
            this.copyContactUsernameToolStripMenuItem.Click += new System.EventHandler(this.copyContactUsernameToolStripMenuItem_Click);
            // 
            // copyGroupParticipantsToolStripMenuItem
            // 
            this.copyGroupParticipantsToolStripMenuItem.Name = "copyGroupParticipantsToolStripMenuItem";
            this.copyGroupParticipantsToolStripMenuItem.Size = new System.Drawing.Size(256, 22);
            this.copyGroupParticipantsToolStripMenuItem.Text = "Copy participants by display name";
            this.copyGroupParticipantsToolStripMenuItem.Click += new System.EventHandler(this.copyGroupParticipantsToolStripMenuItem_Click);
            // 
            // copyGroupParticipantsByUsernameToolStripMenuItem
            // 
            this.copyGroupParticipantsByUsernameToolStripMenuItem.Name = "copyGroupParticipantsByUsernameToolStripMenuItem";
            this.copyGroupParticipantsByUsernameToolStripMenuItem.Size = new System.Drawing.Size(256, 22);
            this.copyGroupParticipantsByUsernameToolStripMenuItem.Text = "Copy participants by username";
            this.copyGroupParticipantsByUsernameToolStripMenuItem.Click += new System.EventHandler(this.copyGroupParticipantsByUsernameToolStripMenuItem_Click);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.pictureBox1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.contactFilterBox, 1, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(278, 26);
            this.tableLayoutPanel3.TabIndex = 2;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(4, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(18, 18);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // contactFilterBox
            // 
            this.contactFilterBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.contactFilterBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contactFilterBox.Location = new System.Drawing.Point(29, 4);
            this.contactFilterBox.Name = "contactFilterBox";
            this.contactFilterBox.Size = new System.Drawing.Size(245, 13);
            this.contactFilterBox.TabIndex = 2;
            this.contactFilterBox.TextChanged += new System.EventHandler(this.contactFilterBox_TextChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.thresholdMessageCtGroupBox);
            this.groupBox3.Controls.Add(this.checkBox3);
            this.groupBox3.Controls.Add(this.checkBox1);
            this.groupBox3.Controls.Add(this.radioButton3);
            this.groupBox3.Controls.Add(this.checkBox2);
            this.groupBox3.Controls.Add(this.radioButton1);
            this.groupBox3.Controls.Add(this.radioButton2);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(3, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(290, 134);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Conversations x0";
            // 
            // thresholdMessageCtGroupBox
            // 
            this.thresholdMessageCtGroupBox.Controls.Add(this.tableLayoutPanel5);
            this.thresholdMessageCtGroupBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.thresholdMessageCtGroupBox.Location = new System.Drawing.Point(3, 78);
            this.thresholdMessageCtGroupBox.Name = "thresholdMessageCtGroupBox";
            this.thresholdMessageCtGroupBox.Size = new System.Drawing.Size(284, 53);
            this.thresholdMessageCtGroupBox.TabIndex = 9;
            this.thresholdMessageCtGroupBox.TabStop = false;
            this.thresholdMessageCtGroupBox.Text = "Threshold message ct x1";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Outset;
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 102F));
            this.tableLayoutPanel5.Controls.Add(this.thresholdMessageCt, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.button1, 1, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(278, 34);
            this.tableLayoutPanel5.TabIndex = 9;
            // 
            // thresholdMessageCt
            // 
            this.thresholdMessageCt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.thresholdMessageCt.Location = new System.Drawing.Point(5, 5);
            this.thresholdMessageCt.Maximum = 30;
            this.thresholdMessageCt.Minimum = 1;
            this.thresholdMessageCt.Name = "thresholdMessageCt";
            this.thresholdMessageCt.Size = new System.Drawing.Size(164, 24);
            this.thresholdMessageCt.TabIndex = 8;
            this.thresholdMessageCt.Value = 1;
            // 
            // button1
            // 
            this.button1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button1.Location = new System.Drawing.Point(177, 5);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(96, 24);
            this.button1.TabIndex = 9;
            this.button1.Text = "Set/Refresh";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Checked = true;
            this.checkBox3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox3.Location = new System.Drawing.Point(6, 19);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(279, 17);
            this.checkBox3.TabIndex = 7;
            this.checkBox3.Text = "Show contacts with < threshold message ct on record";
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Enabled = false;
            this.checkBox1.Location = new System.Drawing.Point(144, 38);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(149, 17);
            this.checkBox1.TabIndex = 3;
            this.checkBox1.Text = "Show dead conversations";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(110, 55);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(60, 17);
            this.radioButton3.TabIndex = 6;
            this.radioButton3.Text = "Recent";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(6, 38);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(141, 17);
            this.checkBox2.TabIndex = 4;
            this.checkBox2.Text = "Show removed contacts";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(37, 55);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(67, 17);
            this.radioButton1.TabIndex = 1;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Contacts";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(176, 55);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(84, 17);
            this.radioButton2.TabIndex = 2;
            this.radioButton2.Text = "Group Chats";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.listView1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 23);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(526, 420);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // listView1
            // 
            this.listView1.Alignment = System.Windows.Forms.ListViewAlignment.Left;
            this.listView1.BackColor = System.Drawing.Color.White;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeaderDate});
            this.listView1.ContextMenuStrip = this.contextMenuStrip1;
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(3, 35);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.ShowItemToolTips = true;
            this.listView1.Size = new System.Drawing.Size(520, 382);
            this.listView1.TabIndex = 1;
            this.listView1.TileSize = new System.Drawing.Size(295, 24);
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Name";
            this.columnHeader2.Width = 184;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Message";
            this.columnHeader3.Width = 596;
            // 
            // columnHeaderDate
            // 
            this.columnHeaderDate.Text = "Date";
            this.columnHeaderDate.Width = 141;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.pictureBox2, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.messageFilterBox, 1, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(520, 26);
            this.tableLayoutPanel4.TabIndex = 2;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox2.Location = new System.Drawing.Point(4, 4);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(18, 18);
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            // 
            // messageFilterBox
            // 
            this.messageFilterBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.messageFilterBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageFilterBox.Location = new System.Drawing.Point(29, 4);
            this.messageFilterBox.Name = "messageFilterBox";
            this.messageFilterBox.Size = new System.Drawing.Size(487, 13);
            this.messageFilterBox.TabIndex = 1;
            this.messageFilterBox.TextChanged += new System.EventHandler(this.messageFilterBox_TextChanged);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.button2);
            this.panel4.Controls.Add(this.label4);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(526, 23);
            this.panel4.TabIndex = 0;
            // 
            // button2
            // 
            this.button2.Dock = System.Windows.Forms.DockStyle.Right;
            this.button2.Location = new System.Drawing.Point(451, 0);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "Export";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.exportCurrentConvo_Click);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(526, 23);
            this.label4.TabIndex = 0;
            this.label4.Text = "Messages";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 24);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(844, 477);
            this.tabControl1.TabIndex = 2;
            // 
            // SkypeChatExporter
            // 
            this.ClientSize = new System.Drawing.Size(844, 501);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "SkypeChatExporter";
            this.Text = "Skype Chat Viewer";
            this.Load += new System.EventHandler(this.MainWindowForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.thresholdMessageCtGroupBox.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.thresholdMessageCt)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.panel4.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        public System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        public System.Windows.Forms.ListView listViewConversations;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.ColumnHeader columnHeaderDate;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button button2;
        public System.Windows.Forms.Label label4;
        public System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.ToolStripMenuItem openDatabasedbFileToolStripMenuItem;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tryLoadDesktopSkypeDatabaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem softwareHasBeenTestedToBeCompatibleWithToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem desktopSkype7xDatabasesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mobileSkypeLite1xDatabasesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mobileSkype8xDatabasesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem exportAllCurrentConversationsToolStripMenuItem;
        public System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ToolStripMenuItem copySenderUsernameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyMessageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyTimeOfMessageSendToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copySenderDisplayNameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyFormattedMessageDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TextBox contactFilterBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem copyContactDisplayNameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyContactUsernameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyGroupParticipantsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyGroupParticipantsByUsernameToolStripMenuItem;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.TextBox messageFilterBox;
        private System.Windows.Forms.ToolStripMenuItem jumpToMessageWoSearchFilterToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.GroupBox thresholdMessageCtGroupBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TrackBar thresholdMessageCt;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.Button button1;
    }
}

/*
 * Builds SQLite databases for the tests from whole SQL scripts. Database opens a new file and runs
 * one script's many statements in a single ExecuteNonQuery, and each script constant recreates one
 * layout's tables with a handful of rows. NewFolder gives every database its own temp folder
 * unless the caller names one, so tests don't share files. Doubled quotes in the verbatim strings
 * reach SQL as single double-quote characters.
 */
using System;
using System.Data.SQLite;
using System.IO;

namespace SkypeChatExporter.Tests
{
    /// <summary>
    /// Builds small databases in the three layouts from SQL, each in a fresh temp folder.
    /// </summary>
    static class Fixtures
    {
        /// <summary>
        /// Prefix placed before each sender id in the Mobile8 messages' from values, so an id such
        /// as 8:alice sits at the end of a longer string.
        /// </summary>
        const string From = "https://ch1-client-s.gateway.messenger.live.com/v1/users/ME/contacts/";

        /// <summary>
        /// Desktop layout, with times in Unix seconds. alice, bob and erin are plain contacts,
        /// carol has availability 0, dave has type 10, and conversation 6 is a group whose
        /// participants are bob and alice. The bodies cover quoted text, an e_m tag, call-start and
        /// call-end partlists, a file URIObject, a NULL body, an addmember event, a bare Title tag
        /// and an e_m tag with no closing bracket.
        /// </summary>
        public const string Desktop = @"
CREATE TABLE Accounts(skypename TEXT);
INSERT INTO Accounts VALUES('me');
CREATE TABLE Conversations(id INTEGER, identity TEXT, type INTEGER, last_activity_timestamp INTEGER);
INSERT INTO Conversations VALUES(1,'alice',1,300),(2,'bob',1,100),(3,'carol',1,50),(4,'dave',1,40),(5,'erin',1,30),(6,'#alice/$grp',2,400);
CREATE TABLE Contacts(skypename TEXT, displayname TEXT, availability INTEGER, type INTEGER);
INSERT INTO Contacts VALUES('alice','Alice Brown',1,1),('bob','Bob Stone',1,1),('carol','Carol Gone',0,1),('dave','Dave Blocked',1,10),('erin','Erin Quiet',1,1);
CREATE TABLE Participants(convo_id INTEGER, identity TEXT);
INSERT INTO Participants VALUES(6,'bob'),(6,'alice');
CREATE TABLE Messages(chatname TEXT, timestamp INTEGER, from_dispname TEXT, author TEXT, body_xml TEXT);
INSERT INTO Messages VALUES
('alice',1500000000,'Alice Brown','alice','Hello ""there""'),
('alice',1500000100,'Me','me','hi back<e_m ts=""1"" a=""me""/>'),
('alice',1500000200,'Alice Brown','alice','<partlist type=""started"" alt=""""><part identity=""alice""><name>Alice Brown</name></part></partlist>'),
('alice',1500000210,'Alice Brown','alice','<partlist type=""ended"" alt=""""><part identity=""alice""><name>Alice Brown</name></part></partlist>'),
('alice',1500000220,'Alice Brown','alice','<URIObject type=""File.1""><Title>To view this shared file, go to: x</Title><OriginalName v=""report.pdf""/></URIObject>'),
('alice',1500000250,'Alice Brown','alice',NULL),
('bob',1500000050,'Bob Stone','bob','yo'),
('carol',1500000060,'Carol Gone','carol','bye'),
('dave',1500000070,'Dave Blocked','dave','spam'),
('#alice/$grp',1500000350,'Alice Brown','alice','<addmember><eventtime>1</eventtime><initiator>alice</initiator><target>bob</target></addmember>'),
('#alice/$grp',1500000400,'Bob Stone','bob','group hello'),
('#alice/$grp',1500000450,'Bob Stone','bob','see <Title/> here<e_m ts=""2""/>'),
('#alice/$grp',1500000500,'Bob Stone','bob','broken<e_m ts=""3""');";

        /// <summary>
        /// Lite layout, with times in milliseconds and the local user in the user table. bob has
        /// only a first name, dan has neither, and carol is a PSTN contact. One chatItem holds a
        /// contacts block naming bob and 8:dan, and the hi alice row is inserted before the earlier
        /// hello row.
        /// </summary>
        public const string Lite = @"
CREATE TABLE user(entry_id TEXT, first_name TEXT, last_name TEXT);
INSERT INTO user VALUES('me','Mia','Self');
CREATE TABLE person(entry_id TEXT, first_name TEXT, last_name TEXT, contact_type TEXT);
INSERT INTO person VALUES('8:alice','Alice','Brown','SKYPE'),('8:bob','Bob','','SKYPE'),('8:dan','','','SKYPE'),('8:carol','Carol','Gone','PSTN');
CREATE TABLE conversation(entry_id TEXT, consumption_horizon INTEGER);
INSERT INTO conversation VALUES('8:alice',300),('8:bob',200),('19:grp@thread.skype',400);
CREATE TABLE particiapnt(conversation_id TEXT, person_id TEXT);
INSERT INTO particiapnt VALUES('19:grp@thread.skype','8:bob'),('19:grp@thread.skype','8:alice');
CREATE TABLE chatItem(conversation_link TEXT, person_id TEXT, content TEXT, time INTEGER);
INSERT INTO chatItem VALUES
('8:alice','8:me','hi alice',1500000060000),
('8:alice','8:alice','hello from alice',1500000000000),
('8:alice','8:alice','<contacts altText=""x""><c t=""s"" s=""bob"" f=""Bob""/><c t=""s"" s=""8:dan""/></contacts>',1500000120000),
('8:bob','8:bob','yo',1500000200000),
('8:dan','8:dan','hey',1500000210000),
('8:carol','8:carol','pstn',1500000250000),
('19:grp@thread.skype','8:bob','group hello',1500000300000);";

        /// <summary>
        /// Mobile8 layout, where every table keys rows by nsp_pk (a C before the id) and keeps JSON
        /// in nsp_data. carol's profile is blocked, and nobody has no profile rows. The esc group
        /// lists its members in props, a JSON string whose second member lacks its closing brace,
        /// while the grp group lists them in _threadMembers. alice's messages are inserted newest
        /// first.
        /// </summary>
        public const string Mobile8 = @"
CREATE TABLE profilecachev8(nsp_pk TEXT, nsp_data TEXT);
INSERT INTO profilecachev8 VALUES('C8:alice','{""isBlocked"":false,""x"":1}'),('C8:bob','{""isBlocked"":false,""x"":1}'),('C8:bo','{""isBlocked"":false,""x"":1}'),('C8:carol','{""isBlocked"":true,""x"":1}');
CREATE TABLE miniprofilecachev8(nsp_pk TEXT, nsp_data TEXT);
INSERT INTO miniprofilecachev8 VALUES('C8:alice','{""dn"":""Alice Brown"",""x"":1}'),('C8:bob','{""dn"":""Bob Stone"",""x"":1}'),('C8:bo','{""dn"":""Bo Tall"",""x"":1}'),('C8:carol','{""dn"":""Carol Gone"",""x"":1}');
CREATE TABLE conversationsv13(nsp_pk TEXT, nsp_data TEXT);
INSERT INTO conversationsv13 VALUES
('C8:alice','{""composetime"":""2018-01-02T03:04:05.000Z"",""x"":1}'),
('C8:bob','{""composetime"":""2018-01-01T03:04:05.000Z"",""x"":1}'),
('C8:bo','{""composetime"":""2018-01-01T02:04:05.000Z"",""x"":1}'),
('C19:esc@thread.skype','{""composetime"":""2018-01-02T00:04:05.000Z"",""props"":""[{\""MemberMri\"":\""8:alice\""},{\""MemberMri\"":\""8:bob\""]"",""x"":1}'),
('C8:carol','{""composetime"":""2018-01-04T03:04:05.000Z"",""x"":1}'),
('C8:nobody','{""composetime"":""2018-01-05T03:04:05.000Z"",""x"":1}'),
('C19:grp@thread.skype','{""composetime"":""2018-01-03T03:04:05.000Z"",""_threadMembers"":[{""id"":""8:bob"",""role"":""User""},{""id"":""8:alice"",""role"":""User""}],""x"":1}');
CREATE TABLE messagesv12(nsp_pk TEXT, nsp_data TEXT);
INSERT INTO messagesv12 VALUES
('C8:alice#3','{""from"":""" + From + @"8:alice"",""content"":""third"",""type"":""Message"",""composetime"":""2018-01-02T03:06:05.000Z"",""x"":1}'),
('C8:alice#2','{""from"":""" + From + @"8:me"",""content"":""second"",""type"":""Message"",""composetime"":""2018-01-02T03:05:05.000Z"",""x"":1}'),
('C8:alice#1','{""from"":""" + From + @"8:alice"",""content"":""first"",""type"":""Message"",""composetime"":""2018-01-02T03:04:05.000Z"",""x"":1}'),
('C8:bob#1','{""from"":""" + From + @"8:bob"",""content"":""yo"",""type"":""Message"",""composetime"":""2018-01-01T03:04:05.000Z"",""x"":1}'),
('C8:bo#1','{""from"":""" + From + @"8:bo"",""content"":""short"",""type"":""Message"",""composetime"":""2018-01-01T02:04:05.000Z"",""x"":1}'),
('C19:esc@thread.skype#1','{""from"":""" + From + @"8:alice"",""content"":""escaped"",""type"":""Message"",""composetime"":""2018-01-02T00:04:05.000Z"",""x"":1}'),
('C8:carol#1','{""from"":""" + From + @"8:carol"",""content"":""blocked"",""type"":""Message"",""composetime"":""2018-01-04T03:04:05.000Z"",""x"":1}'),
('C19:grp@thread.skype#1','{""from"":""" + From + @"8:bob"",""content"":""group hello"",""type"":""Message"",""composetime"":""2018-01-03T03:04:05.000Z"",""x"":1}');";

        /// <summary>
        /// A new empty folder under the temp path.
        /// </summary>
        public static string NewFolder()
        {
            // The N format gives a 32-digit GUID without hyphens, so folder names don't collide.
            string dir = Path.Combine(Path.GetTempPath(), "sce-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Writes a database file from the given SQL and returns its path.
        /// </summary>
        public static string Database(string sql, string folder = null, string name = "main.db")
        {
            // A null folder means a fresh one, so each call made without a folder yields an
            // isolated database.
            string path = Path.Combine(folder ?? NewFolder(), name);
            // SQLite creates the file on Open if it doesn't exist yet.
            using (var connection = new SQLiteConnection("data source=" + path))
            {
                connection.Open();
                using (var cmd = connection.CreateCommand())
                {
                    cmd.CommandText = sql;
                    // The single call runs every statement in the script in turn. The using blocks
                    // then close the connection and release the file before its path is returned.
                    cmd.ExecuteNonQuery();
                }
            }
            return path;
        }
    }
}

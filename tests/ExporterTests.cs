/*
 * Calls the exporter's private static Main through reflection with a database path and an output
 * folder, captures what it prints, and checks the folders and files it wrote for each fixture
 * layout. Each conversation folder holds info.txt, with the display name and id on two lines, and
 * one message per file as 0.txt, 1.txt and so on. Tests run one at a time because Console.Out is
 * swapped for the whole process.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SkypeChatExporter.Tests
{
    /// <summary>
    /// Runs the command-line exporter's Main as a user would, and reads what it wrote.
    /// </summary>
    public class ExporterTests
    {
        /// <summary>
        /// Console.Out is restored in finally, so a Main that throws, which Invoke surfaces as
        /// TargetInvocationException, doesn't leave later output captured.
        /// </summary>
        static string Run(params string[] args)
        {
            var output = new StringWriter();
            TextWriter original = Console.Out;
            Console.SetOut(output);
            try
            {
                typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
            }
            finally
            {
                Console.SetOut(original);
            }
            return output.ToString();
        }

        static string[] Folders(string dir)
        {
            return Directory.GetDirectories(dir).Select(Path.GetFileName).OrderBy(n => n).ToArray();
        }

        static string[] Messages(string folder)
        {
            // Every *.txt file except info.txt is a message, hence the minus one. For example,
            // alice's folder holds info.txt and five messages, which gives Range(0, 5) and reads
            // 0.txt to 4.txt in order. TrimEnd drops trailing whitespace.
            return Enumerable.Range(0, Directory.GetFiles(folder, "*.txt").Length - 1)
                .Select(i => File.ReadAllText(Path.Combine(folder, i + ".txt")).TrimEnd()).ToArray();
        }

        [Fact]
        public void DesktopExportWritesAvailableContactsOnly()
        {
            string db = Fixtures.Database(Fixtures.Desktop);
            string dir = Path.Combine(Fixtures.NewFolder(), "out");

            string printed = Run(db, dir);

            // carol (availability 0), dave (type 10) and the group are left out; erin has no
            // messages and is kept, since "Show contacts with < threshold" starts ticked.
            Assert.Equal(new[] { "alice", "bob", "erin" }, Folders(dir));
            Assert.Equal("Alice Brown" + Environment.NewLine + "alice" + Environment.NewLine, File.ReadAllText(Path.Combine(dir, "alice", "info.txt")));
            string[] alice = Messages(Path.Combine(dir, "alice"));
            // Six alice rows are stored, but the one with a NULL body is not written.
            Assert.Equal(5, alice.Length);
            // The stored 1500000000 seconds come out as 1500000000000 milliseconds, and the body's
            // quotes are backslash-escaped.
            Assert.Equal("{\"timestamp\": 1500000000000,\"displayName\": \"Alice Brown\",\"username\":\"alice\", \"msgData\":\"Hello \\\"there\\\"\"}", alice[0]);
            // The export keeps the stored text, with the e_m tag still in it.
            Assert.Contains("\"timestamp\": 1500000100000,\"displayName\": \"Me\",\"username\":\"me\", \"msgData\":\"hi back<e_m", alice[1]);
            Assert.Contains("\"timestamp\": 1500000200000", alice[2]);
            Assert.Empty(Directory.GetFiles(Path.Combine(dir, "erin"), "0.txt"));
            // Each written message also appears in what Main prints.
            Assert.Contains(alice[2], printed);
        }

        [Fact]
        public void LiteExportNamesTheLocalUserFromItsUserRow()
        {
            string db = Fixtures.Database(Fixtures.Lite);
            string dir = Fixtures.NewFolder();

            Run(db, dir);

            // Folder names swap the id's colon for a hyphen. carol, whose contact_type is PSTN,
            // gets no folder.
            Assert.Equal(new[] { "8-alice", "8-bob", "8-dan" }, Folders(dir));
            string[] alice = Messages(Path.Combine(dir, "8-alice"));
            Assert.Equal(3, alice.Length);
            Assert.StartsWith("{\"timestamp\": 1500000000000,\"displayName\": \"Alice Brown\",\"username\":\"8:alice\"", alice[0]);
            // Files follow time, not row order: hi alice was inserted first but is written second.
            // The local user's name comes from the user table.
            Assert.StartsWith("{\"timestamp\": 1500000060000,\"displayName\": \"Mia Self\",\"username\":\"8:me\", \"msgData\":\"hi alice\"", alice[1]);
            // A first name alone is the name; with neither, the id after its colon.
            Assert.StartsWith("Bob" + Environment.NewLine, File.ReadAllText(Path.Combine(dir, "8-bob", "info.txt")));
            Assert.StartsWith("dan" + Environment.NewLine, File.ReadAllText(Path.Combine(dir, "8-dan", "info.txt")));
        }

        [Fact]
        public void Mobile8ExportLeavesOutBlockedAndWritesOldestFirst()
        {
            string db = Fixtures.Database(Fixtures.Mobile8);
            string dir = Fixtures.NewFolder();

            Run(db, dir);

            // carol is blocked and nobody has no profile row; bo holds none of bob's messages.
            Assert.Equal(new[] { "8-alice", "8-bo", "8-bob" }, Folders(dir));
            // C8:bo is a prefix of C8:bob#1, so a single file here shows that bob's row is not
            // counted as bo's.
            Assert.Single(Messages(Path.Combine(dir, "8-bo")));
            string[] alice = Messages(Path.Combine(dir, "8-alice"));
            // The rows were inserted third, second, first, yet the files come out in composetime
            // order.
            Assert.Equal(new[] { "first", "second", "third" }, alice.Select(m => m.Substring(m.LastIndexOf(":\"") + 2).TrimEnd('"', '}')).ToArray());
            Assert.StartsWith("{\"timestamp\": 1514862245000,\"displayName\": \"Alice Brown\"", alice[0]);
        }

        [Fact]
        public void OneArgumentPrintsOnlyTheUsageLine()
        {
            string dir = Fixtures.NewFolder();
            string db = Fixtures.Database(Fixtures.Desktop, dir);

            string printed = Run(db);

            Assert.Equal(@".\SkypeChatExporter.exe [pathToDbFile] [pathToExportDir]" + Environment.NewLine, printed);
            // Without an output folder nothing is written, and the folder still holds only the
            // database.
            Assert.Equal(new[] { db }, Directory.GetFileSystemEntries(dir));
        }
    }
}

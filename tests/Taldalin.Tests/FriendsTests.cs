/*
 * Checks the friends features end to end against a fresh test database. Tagged writes labels,
 * comments and bookmarks through Label_dbl, and AssertTagged reads them back with one details
 * query after a zip round trip or a send over a local TCP listener. The friend-list test checks
 * that SaveFriend inserts when given a null id, updates when given an existing id, and returns
 * false for an address it will not accept. Every test calls TestDatabase.Fresh first, so the row
 * counts it asserts come from that test alone.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using MelriNix.Classes.dbLayer;
using Taldalin.Forms;
using Xunit;
using static Taldalin.Tests.TestDatabase;

namespace Taldalin.Tests
{
    public class FriendsTests
    {
        /// <summary>
        /// Creates a file whose content is its own name. It then gives the file a new label under
        /// "Shared", a comment of "about " plus the name, and a bookmark, which are the three
        /// things AssertTagged checks.
        /// </summary>
        private static string Tagged(string folder, string name, string label)
        {
            string file = Path.Combine(folder, name);
            File.WriteAllText(file, name);
            Label_dbl labels = new Label_dbl();
            // The innermost call supplies the id used as the parent of the new label.
            // Label_Master_Insert returns the new label's id, which is passed on as text.
            labels.Attach_Personal_Label(labels.Label_Master_Insert(label, labels.Label_Master_Exists_insert_GetID("Shared", 0)).ToString(), file, "1");
            labels.Attach_Personal_Comments("about " + name, file, "1");
            labels.Attach_Bookmarks(file, "1");
            return file;
        }

        private static void AssertTagged(string file, string label)
        {
            // Single on the label table fails if the file carries any label besides the expected
            // one, not only when that label is missing.
            DataSet details = new Label_dbl().GetDocDetailsBokmark_Comment_Label(file);
            Assert.Equal(1, Convert.ToInt32(details.Tables[0].Rows[0][0]));
            Assert.Equal("about " + Path.GetFileName(file), details.Tables[1].Rows[0]["Comments"]);
            Assert.Equal(label, details.Tables[2].Rows.Cast<DataRow>().Single()["Label_Name"]);
        }

        [Fact]
        public void Exported_zip_imports_elsewhere_with_its_tags()
        {
            TestDatabase.Fresh();
            string source = NewFolder(), target = NewFolder();
            // Both files share the parent label "Shared", so the database holds three labels
            // before the export.
            ArrayList paths = new ArrayList { Tagged(source, "a.txt", "Alpha"), Tagged(source, "b.txt", "Beta") };
            string zip = Path.Combine(NewFolder(), "tags.zip");

            FriendsTab.ExportToZip(paths, zip);
            // The import goes into a different folder, so the tags must be found again under the
            // new paths.
            FriendsTab.ImportZip(zip, target);

            AssertTagged(Path.Combine(target, "a.txt"), "Alpha");
            AssertTagged(Path.Combine(target, "b.txt"), "Beta");
            // Still three labels after the import, so importing did not create a second copy of
            // any existing label.
            Assert.Equal(3, new Label_dbl().Label_Master_Display_Without_Count().Tables[0].Rows.Count);
        }

        [Fact]
        public void Friends_are_added_changed_and_deleted_and_a_bad_IP_is_refused()
        {
            TestDatabase.Fresh();
            Communicate_dbl comm = new Communicate_dbl();

            // A null id makes SaveFriend insert a new friend.
            Assert.True(FriendsTab.SaveFriend(null, "Ann", "192.168.1.20", "ann@example.org"));
            // Ann is the only friend, so row 0 is hers and her id is used to update her.
            string id = comm.Friends_Master_Display().Tables[0].Rows[0]["ID"].ToString();
            Assert.True(FriendsTab.SaveFriend(id, "Ann B", "192.168.1.21", "ann@example.org"));
            using (Dialogs dialogs = new Dialogs())
            {
                // An octet above 255 is refused on update, and a first octet of zero is refused on
                // insert.
                Assert.False(FriendsTab.SaveFriend(id, "Ann B", "192.168.1.300", ""));
                Assert.False(FriendsTab.SaveFriend(null, "Bob", "0.1.2.3", ""));
                // Each refusal leaves one text in dialogs.Texts.
                Assert.Equal(2, dialogs.Texts.Count);
            }

            // Single also proves the refused insert added no row and the refused update left the
            // stored values alone.
            DataRow ann = comm.Friends_Master_Display().Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal("Ann B", ann["Name"]);
            Assert.Equal("192.168.1.21", ann["IPAddress"]);
            comm.Friends_Master_Delete(id);
            Assert.Empty(comm.Friends_Master_Display().Tables[0].Rows);
        }

        [Fact]
        public void Tags_and_a_file_sent_to_a_friend_arrive_with_the_message()
        {
            TestDatabase.Fresh();
            string source = NewFolder(), received = NewFolder();
            string file = Tagged(source, "c.txt", "Gamma");
            // Binding port 0 makes the system choose a free port. The probe is stopped at once so
            // that StartListener can bind the same port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            FriendsTab.StartListener(IPAddress.Loopback, port, received);
            // The finally block stops the listener even if the send throws, so a later test does
            // not find the port still held.
            try
            {
                FriendsTab.SendToFriend("127.0.0.1", port, new ArrayList { file }, "for you");
            }
            finally
            {
                FriendsTab.StopListener();
            }

            Communicate_dbl comm = new Communicate_dbl();
            // The filter uses DataTable expression syntax. Two messages with this content are
            // expected, each with the description "Tags".
            DataRow[] messages = comm.Message_Details_List("").Tables[0].Select("MessageContent='for you'");
            Assert.Equal(2, messages.Length);
            Assert.All(messages, m => Assert.Equal("Tags", m["msgdesc"]));
            // The copy may land in a subfolder of received, so the search covers all directories.
            // Single requires exactly one copy.
            string copy = Directory.GetFiles(received, "c.txt", SearchOption.AllDirectories).Single();
            Assert.Equal("c.txt", File.ReadAllText(copy));
            // At least one of the two messages must list the received copy as an attachment.
            Assert.Contains(messages, m => comm.Message_Attachment_Display(m["ID"].ToString()).Tables[0].Rows.Cast<DataRow>().Any(a => (string)a["Path"] == copy));
            // The tags must now be attached to the copy's path, not only to the original file.
            AssertTagged(copy, "Gamma");
        }
    }
}

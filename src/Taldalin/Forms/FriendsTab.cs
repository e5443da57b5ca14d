/*
 * Keeps the friends list and message log on screen and moves files with their tags between
 * machines, either as a zip or over TCP. The friends and message grids are bound to DataTables
 * from Communicate_dbl and reloaded after each change; the message-type box filters the messages,
 * and the selected message's attachments are listed below them. SendToFriend writes the framing
 * set out in the remarks and waits for the receiver's one-byte answer before logging the message.
 * StartListener runs Listen on a background thread, where Receive handles one connection at a
 * time, saves its files and tags, and sends that answer. The listener lives in a static field so
 * StopListener can close it, which also ends the listening thread.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MelriNix.Classes;
using MelriNix.Classes.dbLayer;

namespace Taldalin.Forms
{
    /// <summary>
    /// The Friends tab of the main window: friends, the messages sent and received, Send to friend,
    /// and export/import of tags with their files in a zip.
    /// </summary>
    /// <remarks>
    /// The transfer to a friend is one TCP connection to the friend's port (Functions.GetPort, the
    /// setting Friends_Listen_Port): message type (int), message text, link id (int), the number of
    /// attachments, then each attachment as file name, length (long) and bytes; the tags travel as
    /// the attachment TagsFileName. The receiver answers one byte when it has taken all in.
    /// </remarks>
    public class FriendsTab : UserControl
    {
        /// <summary>The name of the tags XML inside an export zip or a transfer.</summary>
        public const string TagsFileName = "Taldalin_Tags.xml";

        /// <summary>
        /// Set only after Start succeeds, so a failed bind leaves it as it was; StopListener stops
        /// it and clears it.
        /// </summary>
        private static TcpListener listener;

        private readonly DataGridView friends = NewGrid();
        private readonly DataGridView messages = NewGrid();
        private readonly ListBox attachments = new ListBox { Dock = DockStyle.Bottom, Height = 90 };
        private readonly ComboBox messageType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };

        public FriendsTab()
        {
            FlowLayoutPanel friendButtons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            AddButton(friendButtons, "Add...", (s, e) => EditFriend(null));
            AddButton(friendButtons, "Change...", (s, e) => { if (Selected(friends) != null) EditFriend(Selected(friends)); });
            AddButton(friendButtons, "Delete", (s, e) => DeleteFriend());
            AddButton(friendButtons, "Send to friend...", (s, e) => Send());

            FlowLayoutPanel messageButtons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            messageButtons.Controls.Add(messageType);
            AddButton(messageButtons, "Delete message", (s, e) => DeleteMessage());
            AddButton(messageButtons, "Export tags to zip...", (s, e) => Export());
            AddButton(messageButtons, "Import zip...", (s, e) => Import());

            SplitContainer split = new SplitContainer { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(friends);
            split.Panel1.Controls.Add(friendButtons);
            split.Panel2.Controls.Add(messages);
            split.Panel2.Controls.Add(attachments);
            split.Panel2.Controls.Add(messageButtons);
            Controls.Add(split);
            // The splitter waits for Load, when the width is known, and gives the friends side two
            // fifths, e.g. a width of 1000 puts it at 400.
            Load += (s, e) => split.SplitterDistance = Width * 2 / 5;

            Communicate_dbl comm = new Communicate_dbl();
            messageType.DisplayMember = "MessageType";
            messageType.ValueMember = "ID";
            messageType.DataSource = comm.MessageType_Master_List().Tables[0];
            // Each type change reloads the message grid; the explicit LoadMessages below fills it
            // for the first view.
            messageType.SelectedIndexChanged += (s, e) => LoadMessages();
            // Moving the message selection refreshes the attachment list.
            messages.SelectionChanged += (s, e) => LoadAttachments();
            LoadFriends();
            LoadMessages();
        }

        private static DataGridView NewGrid()
        {
            // Single-row selection, so Selected's CurrentRow is the one row the user picked.
            return new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false
            };
        }

        private static void AddButton(FlowLayoutPanel panel, string text, EventHandler click)
        {
            Button button = new Button { Text = text, AutoSize = true };
            button.Click += click;
            panel.Controls.Add(button);
        }

        private static DataRow Selected(DataGridView grid)
        {
            // The grids are bound to DataTables, so each bound item is a DataRowView. With no
            // current row the result is null, which the callers check.
            return grid.CurrentRow == null ? null : ((DataRowView)grid.CurrentRow.DataBoundItem).Row;
        }

        private void LoadFriends()
        {
            friends.DataSource = new Communicate_dbl().Friends_Master_Display().Tables[0];
        }

        private void LoadMessages()
        {
            // A null SelectedValue counts as type 0, which loads every message with no where
            // clause; any other type adds a filter on Message_Details.MessageType.
            int type = Convert.ToInt32(messageType.SelectedValue ?? 0);
            messages.DataSource = new Communicate_dbl().Message_Details_List(type == 0 ? "" : " where Message_Details.MessageType=" + type).Tables[0];
        }

        private void LoadAttachments()
        {
            attachments.Items.Clear();
            DataRow message = Selected(messages);
            if (message != null)
            {
                // Lists the Path of each attachment row of the selected message; with no selection
                // the list stays empty.
                foreach (DataRow row in new Communicate_dbl().Message_Attachment_Display(message["ID"].ToString()).Tables[0].Rows)
                {
                    attachments.Items.Add(row["Path"]);
                }
            }
        }

        private void EditFriend(DataRow friend)
        {
            using (FriendDialog dialog = new FriendDialog(friend))
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    LoadFriends();
                }
            }
        }

        /// <summary>
        /// Adds a friend (id null) or changes one; an IP address IsValidIP rejects is refused with a
        /// message and false.
        /// </summary>
        public static bool SaveFriend(string id, string name, string ipAddress, string email)
        {
            Communicate_dbl comm = new Communicate_dbl();
            // Only the trimmed address is checked; the fields are stored as typed.
            if (!comm.IsValidIP(ipAddress.Trim()))
            {
                MessageBox.Show("Enter a valid IP address.", "Friends");
                return false;
            }
            // A null id inserts a new friend; anything else updates the friend with that ID.
            if (id == null)
            {
                comm.Friends_Master_Insert(name, ipAddress, email);
            }
            else
            {
                comm.Friends_Master_Update(id, name, ipAddress, email);
            }
            return true;
        }

        private void DeleteFriend()
        {
            DataRow friend = Selected(friends);
            // Deletes only after the user answers Yes; nothing happens when no friend is selected.
            if (friend != null && MessageBox.Show("Delete " + friend["Name"] + "?", "Friends", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                new Communicate_dbl().Friends_Master_Delete(friend["ID"].ToString());
                LoadFriends();
            }
        }

        private void DeleteMessage()
        {
            DataRow message = Selected(messages);
            if (message != null)
            {
                new Communicate_dbl().Message_Details_Delete(message["ID"].ToString());
                LoadMessages();
            }
        }

        private static ArrayList ChooseFiles()
        {
            using (OpenFileDialog open = new OpenFileDialog { Multiselect = true, Title = "Choose the files" })
            {
                // Returns null when the dialog is cancelled, which both callers take as a signal
                // to stop.
                return open.ShowDialog() == DialogResult.OK ? new ArrayList(open.FileNames) : null;
            }
        }

        private void Send()
        {
            DataRow friend = Selected(friends);
            // With no friend selected, the file dialog is not shown; cancelling either dialog
            // sends nothing.
            ArrayList paths = friend == null ? null : ChooseFiles();
            if (paths == null)
            {
                return;
            }
            using (SendToFriendDialog dialog = new SendToFriendDialog(friend["Name"].ToString()))
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    Cursor = Cursors.WaitCursor;
                    try
                    {
                        // The transfer runs on the UI thread under a wait cursor. Any failure is
                        // shown, and the message grid is reloaded either way.
                        SendToFriend(friend["IPAddress"].ToString(), dialog.Port, paths, dialog.MessageText);
                        MessageBox.Show("Sent to " + friend["Name"] + ".", "Send to friend");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Could not send: " + ex.Message, "Send to friend");
                    }
                    finally
                    {
                        Cursor = Cursors.Default;
                        LoadMessages();
                    }
                }
            }
        }

        private void Export()
        {
            ArrayList paths = ChooseFiles();
            if (paths == null)
            {
                return;
            }
            using (SaveFileDialog save = new SaveFileDialog { Filter = "Zip files (*.zip)|*.zip", FileName = "Tags.zip" })
            {
                if (save.ShowDialog() == DialogResult.OK)
                {
                    ExportToZip(paths, save.FileName);
                    MessageBox.Show("Exported to " + save.FileName + ".", "Export");
                }
            }
        }

        /// <summary>Unpacks the chosen zip into a folder named after it, beside it.</summary>
        private void Import()
        {
            using (OpenFileDialog open = new OpenFileDialog { Filter = "Zip files (*.zip)|*.zip" })
            {
                if (open.ShowDialog() == DialogResult.OK)
                {
                    // The folder is named after the zip and placed beside it, e.g. D:\x\Tags.zip
                    // unpacks into D:\x\Tags.
                    string folder = Path.Combine(Path.GetDirectoryName(open.FileName), Path.GetFileNameWithoutExtension(open.FileName));
                    try
                    {
                        // An IOException, such as extraction hitting a file that already exists,
                        // is shown instead of passed on.
                        ImportZip(open.FileName, folder);
                        MessageBox.Show("Imported into " + folder + ".", "Import");
                    }
                    catch (IOException ex)
                    {
                        MessageBox.Show("Could not import: " + ex.Message, "Import");
                    }
                }
            }
        }

        /// <summary>Writes the labels, comments and bookmarks of the paths as XML; false when they have none.</summary>
        public static bool WriteTagsXml(ArrayList paths, string xmlFile)
        {
            cls_SyncManager sm = new cls_SyncManager();
            // Starts from the empty tag tables SyncCreateTable sets up. Each path's comment,
            // bookmark and label details are merged into that same DataSet, which
            // checkPathexistinDB returns for the next pass of the loop.
            DataSet tags = sm.SyncCreateTable(new DataSet("Taldalin"));
            foreach (string path in paths)
            {
                tags = sm.checkPathexistinDB(path, sm.Fill_Comment_Bookmark_Label_Details(null, path), tags, 1, 1, 1);
            }
            // The XML is written even when no tags were found; only the return value tells the
            // caller.
            tags.WriteXml(xmlFile);
            // True when any of the three tables has a row, e.g. 0 bookmarks, 2 comments and 0
            // labels give true.
            return tags.Tables["BookmarkDetails"].Rows.Count + tags.Tables["CommentDetails"].Rows.Count + tags.Tables["LabelDetails"].Rows.Count > 0;
        }

        /// <summary>Packs the paths and their tags XML into zipFile.</summary>
        public static void ExportToZip(ArrayList paths, string zipFile)
        {
            // The tags XML goes into a fresh, randomly named temp folder, so it can keep the fixed
            // name TagsFileName without clashing with other exports.
            string xmlFile = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName, TagsFileName);
            WriteTagsXml(paths, xmlFile);
            ArrayList files = new ArrayList(paths);
            files.Add(xmlFile);
            // cls_Zip builds the zip from the files plus the XML and returns its path; an empty
            // string means failure, which is turned into an IOException.
            string made = new cls_Zip().Create_Zip_For_Email(files);
            if (made == "")
            {
                throw new IOException("The zip could not be made.");
            }
            // File.Move fails when the target exists, so any earlier file at zipFile is deleted
            // first; File.Delete does nothing when there is none.
            File.Delete(zipFile);
            File.Move(made, zipFile);
        }

        /// <summary>Unpacks an exported zip into folder and attaches its tags to the unpacked files.</summary>
        public static void ImportZip(string zipFile, string folder)
        {
            // The tags are read from the extracted file named TagsFileName, the name ExportToZip
            // gives the XML.
            ZipFile.ExtractToDirectory(zipFile, folder);
            new cls_SyncManager().CovertPath_forzip(Path.Combine(folder, TagsFileName), 1, 1, 1);
        }

        /// <summary>
        /// Sends the files among paths with their tags and the message to a friend's listener, then
        /// logs it as sent.
        /// </summary>
        public static void SendToFriend(string ipAddress, int port, ArrayList paths, string message)
        {
            // Paths that are not existing files are dropped; the tags XML is written and attached
            // only when at least one file remains.
            ArrayList files = new ArrayList();
            foreach (string path in paths)
            {
                if (File.Exists(path))
                {
                    files.Add(path);
                }
            }
            ArrayList attachments = new ArrayList(files);
            string xmlFile = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName, TagsFileName);
            // The && skips writing the XML when there are no files.
            bool hasTags = files.Count > 0 && WriteTagsXml(files, xmlFile);
            if (files.Count > 0)
            {
                attachments.Add(xmlFile);
            }
            // The message type follows from what is sent: 1 with no files, 2 with files that have
            // tags, 3 with files but no tags. E.g. two files without tags give type 3 and three
            // attachments, the XML included.
            int type = files.Count == 0 ? 1 : (hasTags ? 2 : 3);
            // Masking off the sign bit keeps the link id non-negative even when the tick count has
            // wrapped, e.g. -5 & int.MaxValue is 2147483643.
            int linkId = Environment.TickCount & int.MaxValue;

            using (TcpClient client = new TcpClient())
            {
                client.Connect(ipAddress.Trim(), port);
                NetworkStream stream = client.GetStream();
                // The header goes through the BinaryWriter: ints as 4 bytes, strings
                // length-prefixed in UTF-8. Each file's raw bytes follow its name and length
                // directly on the stream, which is why Receive reads exactly that many bytes.
                BinaryWriter writer = new BinaryWriter(stream, Encoding.UTF8);
                writer.Write(type);
                writer.Write(message);
                writer.Write(linkId);
                writer.Write(attachments.Count);
                foreach (string file in attachments)
                {
                    writer.Write(Path.GetFileName(file));
                    writer.Write(new FileInfo(file).Length);
                    using (FileStream content = File.OpenRead(file))
                    {
                        content.CopyTo(stream);
                    }
                }
                writer.Flush();
                // Blocks until the receiver's single answer byte arrives. If the receiver closes
                // without sending it, ReadByte throws and the message is not logged as sent.
                new BinaryReader(stream).ReadByte();
            }
            // Only the existing files are logged, with the same type and link id the receiver got.
            new cls_Socket().InsertMessageDetails(type, ipAddress, message, files.Count, linkId, files);
        }

        /// <summary>Starts listening for tags and files sent by friends.</summary>
        public static void StartListener()
        {
            // Friends_Listen_Port overrides the current port when set; without it,
            // Functions.GetPort keeps its value.
            Functions.GetPort = Convert.ToInt32(ConfigurationManager.AppSettings["Friends_Listen_Port"] ?? Functions.GetPort.ToString());
            try
            {
                // Received messages go under the Received folder in the program folder.
                StartListener(IPAddress.Any, Functions.GetPort, Path.Combine(Startup.ProgramFolder, "Received"));
            }
            catch (SocketException ex)
            {
                // Another program holds the port: the window still opens, nothing is received.
                Functions.ErrorReport("Friends listener on port " + Functions.GetPort + ": " + ex.Message);
            }
        }

        /// <summary>Listens on address:port; each message is saved in its own folder under receiveFolder.</summary>
        public static void StartListener(IPAddress address, int port, string receiveFolder)
        {
            TcpListener started = new TcpListener(address, port);
            started.Start();
            listener = started;
            // The listening thread is a background thread, so it does not keep the process alive
            // when the window closes.
            new Thread(() => Listen(started, receiveFolder)) { IsBackground = true, Name = "Friends listener" }.Start();
        }

        public static void StopListener()
        {
            if (listener != null)
            {
                listener.Stop();
                listener = null;
            }
        }

        private static void Listen(TcpListener from, string receiveFolder)
        {
            // Connections are handled one at a time on this thread. AcceptTcpClient throws once
            // StopListener stops the listener, which ends the loop. A failure inside Receive is
            // only reported, and the next connection is awaited.
            while (true)
            {
                TcpClient client;
                try
                {
                    client = from.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Receive(client, receiveFolder);
                }
                catch (Exception ex)
                {
                    Functions.ErrorReport(ex.ToString());
                }
                finally
                {
                    // The client is closed after each connection, so a sender still waiting for
                    // its answer byte sees the stream end.
                    client.Close();
                }
            }
        }

        private static void Receive(TcpClient client, string receiveFolder)
        {
            NetworkStream stream = client.GetStream();
            BinaryReader reader = new BinaryReader(stream, Encoding.UTF8);
            // Reads the header in the order SendToFriend writes it.
            int type = reader.ReadInt32();
            string message = reader.ReadString();
            int linkId = reader.ReadInt32();
            int count = reader.ReadInt32();
            // Each message gets its own folder, named from the local time as yyyyMMdd_HHmmss
            // followed by an underscore and the link id.
            string folder = Directory.CreateDirectory(Path.Combine(receiveFolder, DateTime.Now.ToString("yyyyMMdd_HHmmss") + "_" + linkId)).FullName;
            ArrayList files = new ArrayList();
            string xmlFile = null;
            for (int i = 0; i < count; i++)
            {
                // Only the file-name part of the sent name is kept, so each attachment is written
                // directly in the message folder; a repeated name overwrites the earlier file.
                string file = Path.Combine(folder, Path.GetFileName(reader.ReadString()));
                long length = reader.ReadInt64();
                using (FileStream content = File.Create(file))
                {
                    byte[] buffer = new byte[81920];
                    for (long left = length; left > 0;)
                    {
                        // Copies exactly length bytes in chunks of up to 81920, since a read can
                        // return fewer bytes than asked. E.g. 200,000 bytes take at least three
                        // reads (81,920, 81,920, 36,160). A read of 0 means the sender stopped
                        // early.
                        int read = reader.Read(buffer, 0, (int)Math.Min(buffer.Length, left));
                        if (read == 0)
                        {
                            throw new EndOfStreamException();
                        }
                        content.Write(buffer, 0, read);
                        left -= read;
                    }
                }
                // The file named TagsFileName is kept aside as the tags; the rest are the
                // attachments.
                if (Path.GetFileName(file) == TagsFileName)
                {
                    xmlFile = file;
                }
                else
                {
                    files.Add(file);
                }
            }

            cls_Socket socket = new cls_Socket();
            string ipAddress = ((IPEndPoint)client.Client.RemoteEndPoint).Address.ToString();
            // The received message is stored with the sender's address, and the id it gets links
            // the attachment rows.
            int messageId = socket.InsertMessageDetails_Recevie(type, ipAddress, message, files.Count, linkId);
            socket.InsertMessageAttachmentDetails(messageId, files);
            // Tags are applied only when both the XML and at least one file arrived; the first
            // file is the one passed along with the XML.
            if (xmlFile != null && files.Count > 0)
            {
                new cls_SyncManager().CovertPath_forSocket((string)files[0], xmlFile, 1, 1, 1);
            }
            // The one-byte answer is sent only after everything is saved, and the sender's
            // ReadByte waits for it.
            stream.WriteByte(1);
        }
    }
}

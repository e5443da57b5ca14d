// Stand-in for Chilkat's Ftp2 class (a commercial library no registry serves here). It holds the
// members cls_Zip calls and hands the work on to FluentFTP. Like the original it keeps a current
// remote folder and answers each call with true or false. Hostname may carry a port ("host:2121").
// The stand-in carries no licence of its own, so UnlockComponent only asks for a code to be given.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using FluentFTP;

namespace Chilkat
{
    public class Ftp2 : IDisposable
    {
        private FtpClient client;

        public string Hostname { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public bool Passive { get; set; }

        public bool UnlockComponent(string unlockCode)
        {
            return !string.IsNullOrEmpty(unlockCode);
        }

        public bool Connect()
        {
            try
            {
                string host = Hostname;
                int port = 21;
                int colon = host.LastIndexOf(':');
                if (colon > 0)
                {
                    port = Convert.ToInt32(host.Substring(colon + 1));
                    host = host.Substring(0, colon);
                }
                client = new FtpClient(host, Username, Password, port);
                client.Config.DataConnectionType = Passive ? FtpDataConnectionType.PASV : FtpDataConnectionType.PORT;
                client.Config.ConnectTimeout = 15000;
                client.Connect();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool ChangeRemoteDir(string path)
        {
            try
            {
                if (!client.DirectoryExists(path))
                {
                    return false;
                }
                client.SetWorkingDirectory(path);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool CreateRemoteDir(string path)
        {
            try
            {
                return client.CreateDirectory(path, false);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Uploads a local file under the given name into the current remote folder.</summary>
        public bool PutFile(string localPath, string remoteName)
        {
            try
            {
                return client.UploadFile(localPath, remoteName, FtpRemoteExists.Overwrite) == FtpStatus.Success;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Uploads the files and folders under a local folder into the current remote folder.</summary>
        public bool PutTree(string localDir)
        {
            return PutPlan(CreatePlan(localDir), null);
        }

        /// <summary>
        /// Lists what PutTree would upload: the local folder on the first line, then one line a
        /// folder ("d relative") or file ("f relative"), folders first.
        /// </summary>
        public string CreatePlan(string localDir)
        {
            StringBuilder plan = new StringBuilder(Path.GetFullPath(localDir)).Append('\n');
            foreach (string dir in Directory.GetDirectories(localDir, "*", SearchOption.AllDirectories))
            {
                plan.Append("d ").Append(Relative(localDir, dir)).Append('\n');
            }
            foreach (string file in Directory.GetFiles(localDir, "*", SearchOption.AllDirectories))
            {
                plan.Append("f ").Append(Relative(localDir, file)).Append('\n');
            }
            return plan.ToString();
        }

        /// <summary>
        /// Carries out a plan relative to the current remote folder. Each line done is written to
        /// the log file, and lines already in it are skipped, so a broken upload resumes.
        /// </summary>
        public bool PutPlan(string plan, string logPath)
        {
            try
            {
                string[] lines = plan.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                HashSet<string> done = new HashSet<string>();
                if (logPath != null && File.Exists(logPath))
                {
                    done.UnionWith(File.ReadAllLines(logPath));
                }
                string remoteRoot = client.GetWorkingDirectory().TrimEnd('/');
                for (int i = 1; i < lines.Length; i++)
                {
                    if (done.Contains(lines[i]))
                    {
                        continue;
                    }
                    string relative = lines[i].Substring(2);
                    string remote = remoteRoot + "/" + relative;
                    if (lines[i][0] == 'd')
                    {
                        client.CreateDirectory(remote, true);
                    }
                    else if (client.UploadFile(Path.Combine(lines[0], relative), remote, FtpRemoteExists.Overwrite, true) != FtpStatus.Success)
                    {
                        return false;
                    }
                    if (logPath != null)
                    {
                        File.AppendAllText(logPath, lines[i] + "\n");
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool Disconnect()
        {
            try
            {
                client.Disconnect();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Dispose()
        {
            if (client != null)
            {
                client.Dispose();
                client = null;
            }
        }

        private static string Relative(string root, string path)
        {
            return Path.GetFullPath(path).Substring(Path.GetFullPath(root).TrimEnd(Path.DirectorySeparatorChar).Length + 1).Replace(Path.DirectorySeparatorChar, '/');
        }
    }
}

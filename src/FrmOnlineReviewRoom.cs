/*
 * Lets the user browse a remote web directory index, then open game records from it through the
 * helper, which gets the main form and a file path. The listing HTML is fetched asynchronously and
 * parsed with regular expressions into Vector entries for folders, zip archives and files. Single
 * files are downloaded to a temp cache before being read. Zip archives are downloaded, extracted
 * into a cache subfolder and then listed from disk. Every asynchronous step disables the inputs
 * and its completion handler re-enables them, and `currentFolder`, `zipFolderName`, `downloadFile`
 * and `hasdumbot` carry state between the handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Text.RegularExpressions;
using System.IO;
using Ionic.Zip;

namespace Reviewer
{
    public partial class FrmOnlineReviewRoom : Form
    {
        private FrmMain frmMain = null;
        private WebClient clientLoadList = null;
        private WebClient clientLoadFile = null;
        private WebClient clientLoadZip = null;
        /// <summary>
        /// Rebuilt on each directory listing; entries are folders and zips with a "../" parent
        /// entry first, and they are bound to lbxFolders.
        /// </summary>
        private List<Vector> listFolder = null;
        /// <summary>
        /// Holds entries typed "sgfo", whose Value is a remote URL, or "sgff", whose Value is a
        /// local path to an extracted file; bound to lbxFiles.
        /// </summary>
        private List<Vector> listFile = null;
        private HGNXHelper helper = new HGNXHelper();
        /// <summary>
        /// Every remote address is built as URL_HEADER + currentFolder (+ entry name), so
        /// currentFolder is a path relative to this base and starts empty, which means the root
        /// listing.
        /// </summary>
        private string URL_HEADER = Properties.Settings.Default.ArchiveUrl;
        private string DOWNLOAD_PATH = "";
        private string currentFolder = "";
        private string parentFolder = "";
        /// <summary>
        /// Local path of the file or zip being downloaded; the completion handlers read it, so it
        /// must be set before the download starts.
        /// </summary>
        private string downloadFile = "";
        /// <summary>
        /// Non-empty while the file list shows an extracted archive; FilterGames uses this to
        /// choose between re-reading the local folder and re-requesting the remote listing.
        /// </summary>
        private string zipFolderName = "";
        /// <summary>
        /// Mirrors cbxDumbot; when false, names containing "dumbot" (case-insensitive) are left out
        /// of the file list.
        /// </summary>
        private bool hasdumbot = false;

        public FrmOnlineReviewRoom(FrmMain frmMain)
        {
            InitializeComponent();
            Icon = Icon.FromHandle(Properties.Resources.world.GetHicon());
            this.frmMain = frmMain;
            // GetTempPath ends in a separator and this adds one too, so the rest of the class can
            // join names by plain concatenation, as in DOWNLOAD_PATH + item.ID.
            DOWNLOAD_PATH = Path.GetTempPath() + @"hive.reviewer.cache\";
        }

        private void FrmOnlineReviewRoom_Load(object sender, EventArgs e)
        {
            try
            {
                // The cache folder and the three clients are created here, before Shown triggers
                // the first LoadList; if any of this throws, the form closes.
                if (!Directory.Exists(DOWNLOAD_PATH)) { Directory.CreateDirectory(DOWNLOAD_PATH); }
                clientLoadFile = new WebClient();
                clientLoadFile.DownloadFileCompleted += new AsyncCompletedEventHandler(clientLoadFile_DownloadFileCompleted);
                clientLoadList = new WebClient();
                clientLoadList.DownloadStringCompleted += new DownloadStringCompletedEventHandler(clientLoadList_DownloadStringCompleted);
                clientLoadZip = new WebClient();
                clientLoadZip.DownloadFileCompleted += new AsyncCompletedEventHandler(clientLoadZip_DownloadFileCompleted);
            }
            catch (Exception) { Close(); }
        }

        private void clientLoadZip_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                tbxStatus.Text = "";
                tbxKeyword.Enabled = true;
                lbxFolders.Enabled = true;
                lbxFiles.Enabled = true;
                cbxDumbot.Enabled = true;
            }
            else
            {
                // Extracts into a folder named after the archive without ".zip"; that folder's
                // existence later lets a double-click reuse it without downloading again.
                using (ZipFile zip = ZipFile.Read(downloadFile))
                {
                    if (!Directory.Exists(DOWNLOAD_PATH + zipFolderName)) { Directory.CreateDirectory(DOWNLOAD_PATH + zipFolderName); }
                    foreach (ZipEntry entry in zip)
                    {
                        // Skips any entry whose name would resolve outside the extraction folder,
                        // for example one containing "..\".
                        if (!IsInsideFolder(DOWNLOAD_PATH + zipFolderName, Path.Combine(DOWNLOAD_PATH + zipFolderName, entry.FileName))) { continue; }
                        entry.Extract(DOWNLOAD_PATH + zipFolderName, ExtractExistingFileAction.OverwriteSilently);
                    }
                }
                // Removes the downloaded archive once it is extracted; the folder path and the
                // downloadFile path are both built from the entry name, so this targets the file
                // just read.
                File.Delete(DOWNLOAD_PATH + zipFolderName + ".zip");
                LoadZipFolder(DOWNLOAD_PATH + zipFolderName);
                tbxStatus.Text = "";
                tbxKeyword.Enabled = true;
                lbxFolders.Enabled = true;
                lbxFiles.Enabled = true;
                cbxDumbot.Enabled = true;
            }
        }

        private void clientLoadFile_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                tbxStatus.Text = "";
                tbxKeyword.Enabled = true;
                lbxFolders.Enabled = true;
                lbxFiles.Enabled = true;
                cbxDumbot.Enabled = true;
            }
            else
            {
                helper.ReadSGFFile(frmMain, downloadFile);
                tbxStatus.Text = "";
                tbxKeyword.Enabled = true;
                lbxFolders.Enabled = true;
                lbxFiles.Enabled = true;
                cbxDumbot.Enabled = true;
            }
        }

        private void clientLoadList_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                tbxStatus.Text = "";
                tbxKeyword.Enabled = true;
                lbxFolders.Enabled = true;
                lbxFiles.Enabled = true;
                cbxDumbot.Enabled = true;
            }
            else
            {
                listFolder = new List<Vector>();
                listFile = new List<Vector>();
                // LoadFolders counts the "../" entry it adds, so any folder match gives at least
                // 2; only when no folder links exist are zip links tried, and the file list is
                // parsed in both cases.
                if (LoadFolders(e.Result) > 0)
                {
                    lbxFolders.DisplayMember = "ID";
                    lbxFolders.ValueMember = "Value";
                    lbxFolders.DataSource = listFolder;
                    lbxFolders.SelectedIndex = -1;
                }
                else
                {
                    if (LoadZips(e.Result) > 0)
                    {
                        lbxFolders.DisplayMember = "ID";
                        lbxFolders.ValueMember = "Value";
                        lbxFolders.DataSource = listFolder;
                        lbxFolders.SelectedIndex = -1;
                    }
                }
                LoadFiles(e.Result);
                lbxFiles.DisplayMember = "ID";
                lbxFiles.ValueMember = "Value";
                lbxFiles.DataSource = listFile;
                lbxFiles.SelectedIndex = -1;
                tbxStatus.Text = "";
                tbxKeyword.Enabled = true;
                lbxFolders.Enabled = true;
                lbxFiles.Enabled = true;
                cbxDumbot.Enabled = true;
            }
        }

        private void LoadZipFolder(string folder)
        {
            String keyword;
            listFile = new List<Vector>();
            // Lists the extracted folder from disk instead of the network, so keyword and checkbox
            // changes apply at once.
            string[] arr = Directory.GetFiles(DOWNLOAD_PATH + zipFolderName);
            foreach (string f in arr)
            {
                // Filter rule shared with LoadFiles: with an empty keyword and the box checked,
                // everything is kept. Otherwise the name must contain the keyword, and an empty
                // keyword matches every name, and names containing "dumbot" are dropped unless the
                // box is checked. Example: keyword "" with the box unchecked keeps "game.sgf" but
                // drops "game-dumbot.sgf".
                if (tbxKeyword.Text.Trim() == "" && hasdumbot == true)
                {
                    listFile.Add(new Vector(Path.GetFileName(f), f, "sgff"));
                }
                else
                {
                    keyword = tbxKeyword.Text.Trim();
                    if (Path.GetFileName(f).IndexOf(keyword, StringComparison.OrdinalIgnoreCase) > -1)
                    {
                        if (hasdumbot == true || Path.GetFileName(f).IndexOf("dumbot", StringComparison.OrdinalIgnoreCase) == -1)
                        {
                            listFile.Add(new Vector(Path.GetFileName(f), f, "sgff"));
                        }
                    }
                }
            }
            lbxFiles.DisplayMember = "ID";
            lbxFiles.ValueMember = "Value";
            lbxFiles.DataSource = listFile;
            lbxFiles.SelectedIndex = -1;
        }

        private int LoadFolders(String html)
        {
            // Matches lines of the server's index page that show the folder icon; group 1 is the
            // href, which is used as both label and relative path.
            MatchCollection mc = Regex.Matches(html, "<img src=\"/icons/folder.gif\" alt=\"\\[DIR\\]\"> <a href=\"(.*)\">");
            if (mc.Count > 0)
            {
                // insert parent folder
                AddParentFolder(html);
                foreach (Match m in mc)
                {
                    listFolder.Add(new Vector(m.Groups[1].Value, m.Groups[1].Value, "folder"));
                }
            }
            // Returns the list's full count, which includes the parent entry added above.
            return listFolder.Count;
        }

        private int LoadZips(String html)
        {
            MatchCollection mc = Regex.Matches(html, "<img src=\"/icons/compressed.gif\" alt=\"\\[   \\]\"> <a href=\"(.*)\">");
            if (mc.Count > 0)
            {
                // insert parent folder
                AddParentFolder(html);
                foreach (Match m in mc)
                {
                    // Zip entries keep the bare name as ID, used later for the cache file and
                    // folder names, and the full URL as Value for the download.
                    listFolder.Add(new Vector(m.Groups[1].Value, URL_HEADER + currentFolder + m.Groups[1].Value, "zip"));
                }
            }
            // Unlike LoadFolders, this returns only the number of zip links, not counting the
            // parent entry.
            return mc.Count;
        }

        private void LoadFiles(String html)
        {
            String keyword;
            // Only links shown with the generic-file icon are treated as game files; each becomes
            // an "sgfo" entry whose Value is its full remote URL.
            MatchCollection mc = Regex.Matches(html, "<img src=\"/icons/unknown.gif\" alt=\"\\[   \\]\"> <a href=\"(.*)\">");
            if (mc.Count > 0)
            {
                foreach (Match m in mc)
                {
                    if (tbxKeyword.Text.Trim() == "" && hasdumbot == true)
                    {
                        listFile.Add(new Vector(m.Groups[1].Value, URL_HEADER + currentFolder + m.Groups[1].Value, "sgfo"));
                    }
                    else
                    {
                        keyword = tbxKeyword.Text.Trim();
                        if (m.Groups[1].Value.IndexOf(keyword, StringComparison.OrdinalIgnoreCase) > -1)
                        {
                            if (hasdumbot == true || m.Groups[1].Value.IndexOf("dumbot", StringComparison.OrdinalIgnoreCase) == -1)
                            {
                                listFile.Add(new Vector(m.Groups[1].Value, URL_HEADER + currentFolder + m.Groups[1].Value, "sgfo"));
                            }
                        }
                    }
                }
            }
        }

        private void DownloadFile(string address, string fileName)
        {
            try
            {
                tbxStatus.Text = "Reading...";
                tbxKeyword.Enabled = false;
                lbxFolders.Enabled = false;
                lbxFiles.Enabled = false;
                cbxDumbot.Enabled = false;
                // The inputs stay disabled until clientLoadFile_DownloadFileCompleted runs; if
                // starting the download throws, they are re-enabled at once.
                clientLoadFile.DownloadFileAsync(new Uri(address), fileName);
            }
            catch (Exception) {
                tbxStatus.Text = "";
                tbxKeyword.Enabled = true;
                lbxFolders.Enabled = true;
                lbxFiles.Enabled = true;
                cbxDumbot.Enabled = true;
            }
        }

        private void DownloadZip(string address, string fileName)
        {
            try
            {
                tbxStatus.Text = "Reading Zip Directory...";
                tbxKeyword.Enabled = false;
                lbxFolders.Enabled = false;
                lbxFiles.Enabled = false;
                cbxDumbot.Enabled = false;
                clientLoadZip.DownloadFileAsync(new Uri(address), fileName);
            }
            catch (Exception)
            {
                tbxStatus.Text = "";
                tbxKeyword.Enabled = true;
                lbxFolders.Enabled = true;
                lbxFiles.Enabled = true;
                cbxDumbot.Enabled = true;
            }
        }

        private void AddParentFolder(String html)
        {
            // Reads the index page's parent-directory link to build the "../" entry.
            Match m = Regex.Match(html, "<img src=\"/icons/back.gif\" alt=\"\\[DIR\\]\"> <a href=\"(.*)\">");
            // A parent of "/hive/" or no back link at all maps to "/". Otherwise the leading
            // "/hive/hivegames/" is removed to get a path relative to URL_HEADER, for example
            // "/hive/hivegames/2020/" becomes "2020/".
            if (m != Match.Empty && m.Groups[1].Value != "/hive/")
            {
                parentFolder = m.Groups[1].Value.Replace("/hive/hivegames/", "");
                listFolder.Add(new Vector("../", parentFolder, "folder"));
            }
            else
            {
                parentFolder = "/";
                listFolder.Add(new Vector("../", parentFolder, "folder"));
            }
        }

        private void LoadList()
        {
            try
            {
                tbxStatus.Text = "Reading Directory...";
                tbxKeyword.Enabled = false;
                lbxFolders.Enabled = false;
                lbxFiles.Enabled = false;
                cbxDumbot.Enabled = false;
                // The result comes back in clientLoadList_DownloadStringCompleted, which rebuilds
                // both lists and re-enables the inputs.
                clientLoadList.DownloadStringAsync(new Uri(URL_HEADER + currentFolder));
            }
            catch (Exception)
            {
                tbxStatus.Text = "";
                tbxKeyword.Enabled = true;
                lbxFolders.Enabled = true;
                lbxFiles.Enabled = true;
                cbxDumbot.Enabled = true;
            }
        }

        private static bool IsInsideFolder(string baseFolder, string path)
        {
            try
            {
                string basePath = Path.GetFullPath(baseFolder);
                // A trailing separator keeps a sibling such as "cache2" from passing as inside
                // "cache".
                if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString())) { basePath += Path.DirectorySeparatorChar; }
                string fullPath = Path.GetFullPath(path);
                // GetFullPath resolves ".." first, so base "C:\T\c" with path "C:\T\c\..\x" gives
                // "C:\T\x" and returns false. The length check rejects the base folder itself, and
                // invalid paths that throw also return false.
                return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase) && fullPath.Length > basePath.Length;
            }
            catch (Exception) { return false; }
        }

        private void FilterGames()
        {
            // Re-applies the keyword and checkbox filter: an extracted archive is re-read from
            // disk, and otherwise the remote listing is requested again.
            if (zipFolderName == "") { LoadList(); }
            else { LoadZipFolder(DOWNLOAD_PATH + zipFolderName); }
        }

        private void FrmOnlineReviewRoom_Shown(object sender, EventArgs e)
        {
            LoadList();
        }

        private void tbxKeyword_KeyUp(object sender, KeyEventArgs e)
        {
            // The filter runs only when Return is released, not on every keystroke.
            if (e.KeyCode == Keys.Return)
            {
                FilterGames();
            }
        }

        private void lbxFolders_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (lbxFolders.SelectedIndex < 0) return;
            Vector item = lbxFolders.Items[lbxFolders.SelectedIndex] as Vector;
            if (item.Type == "zip")
            {
                // Replace removes every ".zip" in the name, not just the suffix; the result names
                // the extraction folder.
                string folderName = item.ID.Replace(".zip", "");
                // Both the extraction folder and the archive path must stay inside the cache
                // folder, or the double-click does nothing.
                if (!IsInsideFolder(DOWNLOAD_PATH, DOWNLOAD_PATH + folderName) || !IsInsideFolder(DOWNLOAD_PATH, DOWNLOAD_PATH + item.ID)) return;
                zipFolderName = folderName;
                if (Directory.Exists(DOWNLOAD_PATH + zipFolderName))
                {
                    LoadZipFolder(DOWNLOAD_PATH + zipFolderName);
                }
                else
                {
                    downloadFile = DOWNLOAD_PATH + item.ID;
                    DownloadZip(item.Value, DOWNLOAD_PATH + item.ID);
                }
            }
            else
            {
                // Moving to a remote folder leaves archive mode, so later filtering re-requests
                // the listing instead of reading the local folder.
                lbxFiles.ContextMenuStrip = null;
                zipFolderName = "";
                // Both real folders and the "../" entry store a path relative to URL_HEADER in
                // Value, so navigation is one assignment and a reload.
                currentFolder = item.Value;
                tbxPD.Text = currentFolder;
                LoadList();
            }
        }

        private void lbxFiles_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (lbxFiles.SelectedIndex < 0) return;
            Vector item = lbxFiles.Items[lbxFiles.SelectedIndex] as Vector;
            if (item.Type == "sgfo")
            {
                // Remote files are cached by their bare name; a name that would resolve outside
                // the cache folder is ignored.
                if (!IsInsideFolder(DOWNLOAD_PATH, DOWNLOAD_PATH + item.ID)) return;
                downloadFile = DOWNLOAD_PATH + item.ID;
                if (!File.Exists(downloadFile))
                {
                    // The download path returns early because clientLoadFile_DownloadFileCompleted
                    // reads the file and re-enables the inputs.
                    DownloadFile(item.Value, downloadFile);
                    return;
                }
                else
                {
                    helper.ReadSGFFile(frmMain, downloadFile);
                }
            }
            else
            {
                // "sgff" entries already point at an extracted local file, so no download is
                // needed.
                helper.ReadSGFFile(frmMain, item.Value);
            }
            tbxStatus.Text = "";
            tbxKeyword.Enabled = true;
            lbxFolders.Enabled = true;
            lbxFiles.Enabled = true;
            cbxDumbot.Enabled = true;
        }

        private void FrmOnlineReviewRoom_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels any request still running so that no completion handler proceeds as normal
            // after the form starts closing.
            if (clientLoadFile.IsBusy == true) { clientLoadFile.CancelAsync(); }
            if (clientLoadList.IsBusy == true) { clientLoadList.CancelAsync(); }
            if (clientLoadZip.IsBusy == true) { clientLoadZip.CancelAsync(); }
        }

        private void cbxDumbot_CheckedChanged(object sender, EventArgs e)
        {
            hasdumbot = cbxDumbot.Checked;
            // Re-filters at once so the list reflects the new checkbox state.
            FilterGames();
        }
    }

    /// <summary>
    /// A plain record bound to the list boxes through DisplayMember "ID" and ValueMember "Value";
    /// Type is one of "folder", "zip", "sgfo" or "sgff" and chooses what a double-click does.
    /// </summary>
    class Vector
    {
        private string _id;
        public string ID { get { return _id; } set { _id = value; } }
        private string _value;
        public string Value { get { return _value; } set { _value = value; } }
        private string _type;
        public string Type { get { return _type; } set { _type = value; } }
        public Vector() { }
        public Vector(string id, string value, string type) { _id = id; _value = value; _type = type; }
    }
}

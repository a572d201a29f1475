/*
 * Tests FrmOnlineReviewRoom against a local HTTP archive server that runs as a python3 child
 * process, shared by the whole test class as an xUnit class fixture. Each test opens the room with
 * a new database, the ArchiveUrl setting pointed at the server, and a cache folder inside the test
 * folder. The tests drive the list boxes and the keyword box by calling their event handlers
 * through reflection, then pump messages until lbxFiles is enabled again, which the tests take to
 * mean that loading is done. The checks cover moving between folders, the checkbox and keyword
 * filters, and opening a game from a folder or from a zip, both into FrmMain and into the
 * database.
 */
using System;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Reviewer.Tests
{
    /// <summary>Starts the archive stand-in from stubs/ on a free local port.</summary>
    public class ArchiveServer : IDisposable
    {
        private readonly Process process;
        public readonly string Url;

        public ArchiveServer()
        {
            // The script path is quoted so that a repository path with spaces stays one argument.
            // Standard output is redirected so the port line can be read below.
            process = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(Helpers.RepoRoot, "stubs", "archive_server.py") + "\" 0")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // ReadLine waits for the server's first line and takes its last word as the port; for
            // example, a line ending in " 54321" gives "54321".
            string port = process.StandardOutput.ReadLine().Split(' ').Last();
            Url = "http://127.0.0.1:" + port + "/hive/hivegames/";
        }

        public void Dispose()
        {
            // Killing the process stops the server once every test in the class has finished.
            process.Kill();
            process.Dispose();
        }
    }

    public class OnlineReviewRoomTests : IClassFixture<ArchiveServer>
    {
        private readonly ArchiveServer server;

        public OnlineReviewRoomTests(ArchiveServer server)
        {
            this.server = server;
        }

        /// <summary>Opens the room on the stand-in, with its cache in a fresh folder.</summary>
        private FrmOnlineReviewRoom OpenRoom(FrmMain frmMain)
        {
            Helpers.FreshDatabase();
            // The Settings class is internal to the program, so it is found by name and its
            // Default instance is read through reflection. The indexer changes ArchiveUrl only in
            // memory.
            ApplicationSettingsBase settings = (ApplicationSettingsBase)typeof(FrmMain).Assembly.GetType("Reviewer.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["ArchiveUrl"] = server.Url;
            FrmOnlineReviewRoom room = new FrmOnlineReviewRoom(frmMain);
            // DOWNLOAD_PATH is set before Show, so the room's first load already uses this test's
            // folder.
            Helpers.Set(room, "DOWNLOAD_PATH", Path.Combine(Environment.CurrentDirectory, "cache") + @"\");
            room.Show();
            // Waits for the first folder listing to finish before the test goes on.
            Wait(room);
            return room;
        }

        private static void Wait(FrmOnlineReviewRoom room)
        {
            Helpers.PumpUntil(() => Helpers.Get<ListBox>(room, "lbxFiles").Enabled);
        }

        private static string[] Names(FrmOnlineReviewRoom room, string list)
        {
            ListBox box = Helpers.Get<ListBox>(room, list);
            // GetItemText returns each item as the list box displays it, whatever the item's type.
            return box.Items.Cast<object>().Select(box.GetItemText).ToArray();
        }

        private static void DoubleClick(FrmOnlineReviewRoom room, string list, string name)
        {
            ListBox box = Helpers.Get<ListBox>(room, list);
            // If the name is missing, IndexOf returns -1, which clears the selection.
            box.SelectedIndex = Array.IndexOf(Names(room, list), name);
            // Calls the handler directly with a left-button event whose click count is two.
            Helpers.Call(room, list + "_MouseDoubleClick", box, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
            Wait(room);
        }

        private static void Filter(FrmOnlineReviewRoom room, string keyword)
        {
            TextBox box = Helpers.Get<TextBox>(room, "tbxKeyword");
            box.Text = keyword;
            // The handler is sent a Return key, the key that applies the keyword.
            Helpers.Call(room, "tbxKeyword_KeyUp", box, new KeyEventArgs(Keys.Return));
            Wait(room);
        }

        [Fact]
        public void BrowsesFoldersAndFiltersGames()
        {
            using (FrmMain frmMain = new FrmMain())
            using (FrmOnlineReviewRoom room = OpenRoom(frmMain))
            {
                // The top level lists the parent entry and the year folders.
                Assert.Equal(new[] { "../", "2010/", "2011/" }, Names(room, "lbxFolders"));
                DoubleClick(room, "lbxFolders", "2010/");
                Assert.Equal(new[] { "../", "games.zip" }, Names(room, "lbxFolders"));
                Assert.Equal(new[] { "HV-alice-bob-2010-03-14-1412.sgf", "HV-dave-erin-2010-04-02-0031.sgf" }, Names(room, "lbxFiles"));

                // Checking the box reloads the list, so the test waits before counting the files
                // again.
                Helpers.Get<CheckBox>(room, "cbxDumbot").Checked = true;
                Wait(room);
                Assert.Equal(3, Names(room, "lbxFiles").Length);
                // An upper-case keyword still matches lower-case file names, so the keyword match
                // ignores case.
                Filter(room, "DAVE");
                Assert.Equal(new[] { "HV-dave-erin-2010-04-02-0031.sgf" }, Names(room, "lbxFiles"));
                // Clearing the keyword restores the unfiltered list.
                Filter(room, "");

                DoubleClick(room, "lbxFolders", "../");
                Assert.Equal(new[] { "../", "2010/", "2011/" }, Names(room, "lbxFolders"));
                // Going back up clears the file list, because the top level has only folders.
                Assert.Empty(Names(room, "lbxFiles"));
            }
        }

        [Fact]
        public void OpensAGameFromTheArchive()
        {
            using (FrmMain frmMain = new FrmMain())
            using (FrmOnlineReviewRoom room = OpenRoom(frmMain))
            {
                DoubleClick(room, "lbxFolders", "2010/");
                DoubleClick(room, "lbxFiles", "HV-alice-bob-2010-03-14-1412.sgf");
                // The file is downloaded into the cache folder under the current directory, which
                // FreshDatabase has moved to this test's folder.
                Assert.True(File.Exists(Path.Combine("cache", "HV-alice-bob-2010-03-14-1412.sgf")));
                // The fields handed to the main window, joined with spaces again, must equal the
                // converted game line.
                Assert.Equal(Helpers.AliceBob, string.Join(" ", Helpers.Get<string[]>(frmMain, "gameFields")));
                Assert.True(new DBHelper().HasGame("HV-alice-bob-2010-03-14-1412"));
            }
        }

        [Fact]
        public void OpensAGameFromAZip()
        {
            using (FrmMain frmMain = new FrmMain())
            using (FrmOnlineReviewRoom room = OpenRoom(frmMain))
            {
                DoubleClick(room, "lbxFolders", "2010/");
                DoubleClick(room, "lbxFolders", "games.zip");
                // The names are sorted first, so the check does not depend on the order of entries
                // in the zip.
                Assert.Equal(new[] { "HV-ivan-judy-2010-05-01-0001.sgf", "HV-kim-lee-2010-05-02-0002.sgf" }, Names(room, "lbxFiles").OrderBy(n => n).ToArray());
                // Listing the zip's entries leaves no copy of the zip in the cache.
                Assert.False(File.Exists(Path.Combine("cache", "games.zip")));

                DoubleClick(room, "lbxFiles", "HV-kim-lee-2010-05-02-0002.sgf");
                DataTable game = new DBHelper().GetGameInfo("HV-kim-lee-2010-05-02-0002");
                // The result is read back from the database, which shows the game opened from the
                // zip was stored.
                Assert.Equal("0-1", game.Rows[0]["GameResult"]);
                Assert.Equal("HV-kim-lee-2010-05-02-0002", Helpers.Get<string[]>(frmMain, "gameFields")[0]);
            }
        }
    }
}

/*
 * Gives the tests a database in a new temporary folder, reflection access to the forms' non-public
 * fields and methods, and a message pump for waiting on the forms. FreshDatabase changes the
 * current directory and the synchronization context for the whole process, and both are shared by
 * every test, which is why the assembly attribute turns off parallel test runs.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Reviewer.Tests
{
    /// <summary>
    /// Shared steps: a fresh copy of the shipped Local.db as the working directory's database,
    /// access to the forms' private members, and a message pump for the forms' events.
    /// </summary>
    static class Helpers
    {
        /// <summary>The stand-in archive's example game, as HGNXHelper converts it.</summary>
        public const string AliceBob = "HV-alice-bob-2010-03-14-1412 hive alice bob 1/2-1/2 0:03:10 0:04:20 6,-999,-999,0,0,0 20,-999,-999,2,0,1 0,-999,-999,-2,0,1 14,-999,-999,4,0,1 6,0,0,-3,1,0 -1,-999,-999,-999,-999,0 8,-999,-999,-3,-1,1";

        /// <summary>The stand-in archive's hive-lm game: a beetle on top, a pass, a black ladybug.</summary>
        public const string GinaHarry = "HV-gina-harry-2011-07-01-0005 hive-lm gina harry 1/2-1/2 0:06:10 0:05:55 12,-999,-999,0,0,0 25,-999,-999,2,0,1 0,-999,-999,-2,0,1 14,-999,-999,4,0,1 8,-999,-999,-1,1,1 26,-999,-999,5,1,1 8,-1,1,0,0,0 -1,-999,-999,-999,-999,0 11,-999,-999,-3,-1,1";

        /// <summary>
        /// Walks up from the test binaries' folder to the first ancestor that holds a stubs folder.
        /// If no such ancestor exists, GetDirectoryName at last returns null and the next
        /// Path.Combine throws.
        /// </summary>
        public static string RepoRoot
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!Directory.Exists(Path.Combine(dir, "stubs")))
                    dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
                return dir;
            }
        }

        public static string StubGame(string name)
        {
            return Path.Combine(RepoRoot, "stubs", "hivegames", name);
        }

        /// <summary>Runs the test in a new folder holding an empty copy of the shipped database.</summary>
        public static void FreshDatabase()
        {
            // The "N" format gives 32 hex digits without dashes, so every call makes a folder that
            // no earlier test has used.
            string dir = Path.Combine(Path.GetTempPath(), "reviewer-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The shipped copy is read from the binaries' folder, and this must happen before the
            // current directory is changed below.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Local.db"), Path.Combine(dir, "Local.db"));
            // Clearing the pools stops a connection opened earlier under the same relative
            // "Local.db" string, in another folder, from being reused.
            SQLiteConnection.ClearAllPools();
            // From here on, the relative Data Source in Query resolves to this test's copy.
            Environment.CurrentDirectory = dir;
            // The WinForms context lets work that the forms post back to this thread run when
            // PumpUntil calls DoEvents.
            if (!(SynchronizationContext.Current is WindowsFormsSynchronizationContext))
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }

        public static DataTable Query(string sql)
        {
            DataTable dt = new DataTable();
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=Local.db"))
            using (SQLiteDataAdapter da = new SQLiteDataAdapter(sql, conn))
                da.Fill(dt);
            return dt;
        }

        public static T Get<T>(object target, string name)
        {
            // Public fields are included as well, so designer controls and plain fields can both
            // be read. An unknown name makes GetField return null, and a wrong T makes the cast
            // throw.
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static void Set(object target, string name, object value)
        {
            // Only non-public fields are searched here, unlike in Get.
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        public static object Call(object target, string name, params object[] args)
        {
            // The name must match a single method; an overloaded name makes GetMethod throw. Any
            // exception from the method comes back wrapped in a TargetInvocationException.
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        public static void Click(object form, string button)
        {
            // PerformClick raises the button's Click event, so the form's handler runs before this
            // call returns.
            Get<ToolStripItem>(form, button).PerformClick();
        }

        /// <summary>
        /// Polls done about every 10 ms and lets queued window messages run between checks. The
        /// default limit is 15000 ms, and once that much time has passed without done being true,
        /// the Assert fails the test.
        /// </summary>
        public static void PumpUntil(Func<bool> done, int milliseconds = 15000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.ElapsedMilliseconds < milliseconds, "timed out waiting for the window");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }
}

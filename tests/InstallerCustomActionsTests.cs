/*
 * Runs the installer custom-action program's private static Main by reflection, passing a verb and
 * a '|'-separated argument, then checks what it did to files and folders in a per-test temp
 * folder. The constructor creates that folder and Dispose deletes it recursively. xUnit builds a
 * new instance for each test, so each test works in its own folder. Some tests start shell
 * commands such as mkdir, rmdir and chmod and run sh scripts, so they need a Unix-like host.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Tests
{
    /// <summary>
    /// This collection never runs in parallel with any other: one test changes
    /// Environment.CurrentDirectory, which the whole process shares.
    /// </summary>
    [CollectionDefinition("WorkingFolder", DisableParallelization = true)]
    public class WorkingFolderCollection { }

    [Collection("WorkingFolder")]
    public class InstallerCustomActionsTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "ica_" + Guid.NewGuid().ToString("N"));

        public InstallerCustomActionsTests() { Directory.CreateDirectory(_dir); }

        public void Dispose() { if (Directory.Exists(_dir)) Directory.Delete(_dir, true); }

        private static void Main(params string[] args)
        {
            // The second argument makes a missing assembly or type throw TypeLoadException instead
            // of returning null.
            Type program = Type.GetType("InstallerCustomActions.Program, InstallerCustomActions", true);
            try
            {
                // The string array is wrapped in an object array so that Invoke passes it as
                // Main's single parameter rather than as separate arguments.
                program.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
            }
            catch (TargetInvocationException ex)
            {
                // Unwrapping the reflection wrapper lets Assert.Throws see the action's own
                // exception type.
                throw ex.InnerException;
            }
        }

        private string MakeFile(string name)
        {
            string path = Path.Combine(_dir, name);
            // Creates any parent folders, so names such as "one/sub/f.txt" work.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "x");
            return path;
        }

        [Fact]
        public void RemoveFiles_DeletesListedFilesOnly()
        {
            string a = MakeFile("a.txt"), b = MakeFile("b.txt"), keep = MakeFile("keep.txt");
            // The missing last entry must not raise an error out of Main, and keep.txt is not
            // listed at all.
            Main("removeFiles", a + "|" + b + "|" + Path.Combine(_dir, "missing.txt"));
            Assert.False(File.Exists(a));
            Assert.False(File.Exists(b));
            Assert.True(File.Exists(keep));
        }

        [Fact]
        public void RemoveFolders_DeletesWholeFolderAndStripsTrailingBackslash()
        {
            MakeFile("one/sub/f.txt");
            MakeFile("two/f.txt");
            MakeFile("keep/f.txt");
            // "two" ends in a backslash and is still removed, and "one" goes together with its
            // subfolder.
            Main("removeFolders", Path.Combine(_dir, "one") + "|" + Path.Combine(_dir, "two") + "\\");
            Assert.False(Directory.Exists(Path.Combine(_dir, "one")));
            Assert.False(Directory.Exists(Path.Combine(_dir, "two")));
            Assert.True(Directory.Exists(Path.Combine(_dir, "keep")));
        }

        [Fact]
        public void RemoveEmptyFolders_KeepsFoldersWithSubfolders()
        {
            MakeFile("empty/f.txt");
            MakeFile("full/sub/f.txt");
            // "empty" holds a file but no subfolder and is removed; "full" holds a subfolder and
            // stays.
            Main("removeEmptyFolders", Path.Combine(_dir, "empty") + "|" + Path.Combine(_dir, "full"));
            Assert.False(Directory.Exists(Path.Combine(_dir, "empty")));
            Assert.True(File.Exists(Path.Combine(_dir, "full/sub/f.txt")));
        }

        [Fact]
        public void DeleteAllUsersLocalAppdata_DeletesEachUsersProductFolderOnly()
        {
            // Under Mono with MONO_IOMAP=all the action's "C:\Users" is taken in the working folder: its
            // existence check looks for that one name (backslash and all), while the users are listed,
            // and their folders deleted, under the C:/Users tree. Mono's own calls would map the name.
            string product = "AppData/Local/Oblerel Dorvinia, Inc/CytExpert for DxFLEX/f.txt";
            // Users a and b have the product folder, c has AppData/Local without it, and a also
            // has an unrelated folder that must survive.
            string a = MakeFile("C:/Users/a/" + product), b = MakeFile("C:/Users/b/" + product);
            string none = MakeFile("C:/Users/c/AppData/Local/f.txt");
            string other = MakeFile("C:/Users/a/AppData/Local/Other/f.txt");
            string cwd = Environment.CurrentDirectory;
            // Makes the relative "C:/Users" resolve inside the test folder.
            Environment.CurrentDirectory = _dir;
            try
            {
                System.Diagnostics.Process.Start("mkdir", "'C:\\Users'").WaitForExit();
                Main("deleteAllUsersLocalAppdata");
            }
            finally
            {
                // Removed in finally, so a failing action still leaves no extra folder behind.
                System.Diagnostics.Process.Start("rmdir", "'C:\\Users'").WaitForExit();
                Environment.CurrentDirectory = cwd;
            }
            Assert.False(Directory.Exists(Path.GetDirectoryName(a)));
            Assert.False(Directory.Exists(Path.GetDirectoryName(b)));
            // Only the innermost product folder goes; the folder one level above it remains.
            Assert.True(Directory.Exists(Path.GetDirectoryName(Path.GetDirectoryName(a))));
            Assert.True(File.Exists(none));
            Assert.True(File.Exists(other));
        }

        [Fact]
        public void SetAuditObjectAccess_RunsScriptAndWaitsForIt()
        {
            string script = Path.Combine(_dir, "audit.sh");
            string marker = Path.Combine(_dir, "done");
            // The script sleeps a second before creating the marker, so the marker exists
            // afterwards only if Main waited for the script to end.
            File.WriteAllText(script, "#!/bin/sh\nsleep 1\ntouch '" + marker + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
            Main("setAuditObjectAccess", script);
            Assert.True(File.Exists(marker));
        }

        [Fact]
        public void SetAuditObjectAccess_EndsWhenTheScriptWritesMoreThanAPipeHolds()
        {
            string script = Path.Combine(_dir, "chatty.sh");
            // The script prints a million bytes, more than a pipe buffer holds. Main must return
            // within 30 seconds, so the script must not be left blocked writing its output.
            File.WriteAllText(script, "#!/bin/sh\nhead -c 1000000 /dev/zero\n");
            System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
            Assert.True(System.Threading.Tasks.Task.Run(() => Main("setAuditObjectAccess", script)).Wait(30000));
        }

        [Fact]
        public void AddAuditRule_ReachesTheAclCallAndLetsItsErrorOut()
        {
            string file = MakeFile("audited.txt");
            // Mono has no Windows audit ACLs; the action does not catch, so the platform's error ends it.
            Assert.Throws<PlatformNotSupportedException>(() => Main("addAuditRule", file));
            Assert.True(File.Exists(file));
        }

        [Fact]
        public void UnknownActionOrMissingArgumentDoesNothing()
        {
            string keep = MakeFile("keep.txt");
            // Verbs are matched case-sensitively, so "RemoveFiles" does nothing. A known verb
            // without its argument and an empty argument list also return quietly.
            Main("RemoveFiles", keep);
            Main("removeFiles");
            Main();
            Assert.True(File.Exists(keep));
        }
    }
}

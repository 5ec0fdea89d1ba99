/*
 * xUnit tests that run SecureFileDeleteWizardStub against real files under a fresh temporary
 * directory, recording what its events report in a list of strings. A shared base class builds the
 * stub, the scratch directory and the list for each test and removes them afterwards. One set of
 * tests checks each job's effect on the file system and the exact order and values of its events,
 * including the error codes Run assigns. The other set checks how adding, removing, repeating and
 * disposing handlers change which handlers one OnError reaches. The free-space test mounts a tmpfs
 * and so only passes where mount and umount can be run.
 */
namespace SecureFileDeleteWizardLib.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using SecureFileDeleteWizardLib.Stubs;
    using Xunit;

    /// <summary>
    /// Each test holds the stand-in as SecureFileDeleteWizard, as the example does, so every event
    /// passes the library's event provider and sink. Each gets its own scratch directory.
    /// </summary>
    public abstract class WizardTest : IDisposable
    {
        protected readonly SecureFileDeleteWizardStub Stub = new SecureFileDeleteWizardStub();
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own directory name,
        /// stub and event list and shares no files with the others.
        /// </summary>
        protected readonly string Scratch = Path.Combine(Path.GetTempPath(), "wizard-" + Guid.NewGuid().ToString("N"));
        protected readonly List<string> Events = new List<string>();

        protected WizardTest()
        {
            Directory.CreateDirectory(this.Scratch);
        }

        protected SecureFileDeleteWizard Wizard
        {
            get { return this.Stub; }
        }

        protected string MakeFile(string relativePath, int size)
        {
            string path = Path.Combine(this.Scratch, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, new byte[size]);
            return path;
        }

        /// <summary>
        /// xUnit calls this after each test. The recursive delete clears whatever a test left
        /// behind, such as the file that a cancelled wipe keeps.
        /// </summary>
        public void Dispose()
        {
            this.Stub.Dispose();
            if (Directory.Exists(this.Scratch))
            {
                Directory.Delete(this.Scratch, true);
            }
        }
    }

    public class JobTests : WizardTest
    {
        [Fact]
        public void DeleteFileOverwritesEachPassThenDeletes()
        {
            string path = this.MakeFile("a.bin", 150000);
            this.Wizard.OnFileDeleteProgress += (bytes, total, pass, file) => this.Events.Add(string.Join(" ", bytes, total, pass, file));
            this.Wizard.OnFileDeleted += file => this.Events.Add("deleted " + file);

            Assert.True(this.Wizard.DeleteFile(path, 3));

            Assert.False(File.Exists(path));
            var expected = new List<string>();
            for (int pass = 1; pass <= 3; pass++)
            {
                // 150000 bytes in 65536-byte blocks give progress at 65536, at 131072, and at
                // 150000 after the 18928-byte remainder. So each of the three passes adds three
                // events, and OnFileDeleted comes once, last.
                expected.AddRange(new[] { "65536 150000 " + pass + " " + path, "131072 150000 " + pass + " " + path, "150000 150000 " + pass + " " + path });
            }
            expected.Add("deleted " + path);
            Assert.Equal(expected, this.Events);
        }

        [Fact]
        public void MissingFileRaisesOnErrorAndAnswersFalse()
        {
            this.Wizard.OnError += (code, description) => this.Events.Add(code.ToString());

            Assert.False(this.Wizard.DeleteFile(Path.Combine(this.Scratch, "missing.bin"), 1));

            // Opening a missing file throws FileNotFoundException, which Run maps to code 2 before
            // answering false.
            Assert.Equal(new[] { "2" }, this.Events);
        }

        [Fact]
        public void DeleteDirectoryRemovesTheTreeBottomUp()
        {
            this.MakeFile("tree/top.txt", 10);
            this.MakeFile("tree/nested/inner.txt", 10);
            string root = Path.Combine(this.Scratch, "tree");
            this.Wizard.OnDirectoryDeleted += directory => this.Events.Add(directory);

            Assert.True(this.Wizard.DeleteDirectory(root, 1));

            Assert.False(Directory.Exists(root));
            // WipeTree wipes a directory's files and recurses into its subdirectories before
            // deleting the directory itself, so nested is reported before tree.
            Assert.Equal(new[] { Path.Combine(root, "nested"), root }, this.Events);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DeleteFilesRemovesOnlyMatchingFiles(bool includeSubdirectories)
        {
            string top = this.MakeFile("top.txt", 10);
            string kept = this.MakeFile("top.log", 10);
            string nested = this.MakeFile("sub/nested.txt", 10);

            Assert.True(this.Wizard.DeleteFiles(this.Scratch, "*.txt", includeSubdirectories, 1));

            Assert.False(File.Exists(top));
            Assert.True(File.Exists(kept));
            // top.log never matches *.txt, and sub/nested.txt is wiped only when the search covers
            // subdirectories.
            Assert.Equal(!includeSubdirectories, File.Exists(nested));
        }

        [Fact]
        public void ClearFreeSpaceFillsAndEmptiesADrive()
        {
            string drive = Path.Combine(this.Scratch, "drive");
            Directory.CreateDirectory(drive);
            // A 1 MiB tmpfs gives a volume whose free space is small and known. The test fails at
            // this line where mount cannot be run.
            Run("mount", "-t tmpfs -o size=1m tmpfs " + drive);
            try
            {
                var progress = new List<int[]>();
                this.Wizard.OnFreeSpaceWipeProgress += (root, percent, cleared, total) =>
                {
                    Assert.Equal(drive, root);
                    progress.Add(new[] { percent, cleared, total });
                };
                this.Wizard.OnCleanFreeSpace += root => this.Events.Add(root);

                Assert.True(this.Wizard.ClearFreeSpace(drive, 2));

                Assert.Equal(new[] { drive }, this.Events);
                // Free space is 1048576 bytes, so the last report has done equal to free: 100
                // percent, and 1048576 / 1024 = 1024 KiB cleared of 1024.
                Assert.Equal(new[] { 100, 1024, 1024 }, progress[progress.Count - 1]);
                // Every block is 65536 bytes, so done stays a multiple of 1024 and both ways of
                // computing the percentage agree. After the first block, 6553600 / 1048576 and 64
                // * 100 / 1024 both give 6.
                Assert.All(progress, p => Assert.Equal(p[0], p[1] * 100 / p[2]));
                // ClearFreeSpace deletes its fill file in a finally block, which leaves the mount
                // empty.
                Assert.Empty(Directory.GetFileSystemEntries(drive));
            }
            finally
            {
                // This unmounts even when an assertion above has failed.
                Run("umount", drive);
            }
        }

        [Fact]
        public void CancelFromAHandlerLeavesTheFile()
        {
            string path = this.MakeFile("a.bin", 150000);
            this.Wizard.OnFileDeleteProgress += (bytes, total, pass, file) =>
            {
                this.Events.Add("progress");
                // The handler runs after the first 65536-byte block, so ThrowIfCancelled at the
                // next loop iteration throws. The file is then neither finished nor deleted, and
                // Run reports code 1223. Run clears the flag at the start of each operation, so a
                // later call is not affected.
                this.Wizard.CancelCurrentOperation();
            };
            this.Wizard.OnError += (code, description) => this.Events.Add(code.ToString());

            Assert.False(this.Wizard.DeleteFile(path, 3));

            Assert.True(File.Exists(path));
            Assert.Equal(new[] { "progress", "1223" }, this.Events);
        }

        private static void Run(string command, string arguments)
        {
            // Process.Start passes the arguments as one string, and a non-zero exit fails the
            // test.
            using (Process process = Process.Start(command, arguments))
            {
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
        }
    }

    /// <summary>
    /// The event provider's rules, seen through OnError, which a missing file raises.
    /// </summary>
    public class EventProviderTests : WizardTest
    {
        /// <summary>
        /// The return value is ignored, since only the OnError (code 2) that the missing file
        /// raises matters here.
        /// </summary>
        private void RaiseError()
        {
            this.Wizard.DeleteFile(Path.Combine(this.Scratch, "missing.bin"), 1);
        }

        [Fact]
        public void RemovedHandlerIsNoLongerCalledWhileOthersAre()
        {
            _DSecureFileDeleteWizardEvents_OnErrorEventHandler first = (code, description) => this.Events.Add("first");
            this.Wizard.OnError += first;
            this.Wizard.OnError += (code, description) => this.Events.Add("second");
            // Removing first must not detach the second handler on the same event.
            this.Wizard.OnError -= first;

            this.RaiseError();

            Assert.Equal(new[] { "second" }, this.Events);
        }

        [Fact]
        public void AddingWorksAgainAfterTheLastHandlerIsRemoved()
        {
            _DSecureFileDeleteWizardEvents_OnErrorEventHandler handler = (code, description) => this.Events.Add("called");
            this.Wizard.OnError += handler;
            this.Wizard.OnError -= handler;
            // After the event has had no handler at all, adding one again must still make it
            // reachable.
            this.Wizard.OnError += handler;

            this.RaiseError();

            Assert.Equal(new[] { "called" }, this.Events);
        }

        [Fact]
        public void HandlerAddedTwiceIsCalledTwiceAndNeedsTwoRemovals()
        {
            _DSecureFileDeleteWizardEvents_OnErrorEventHandler handler = (code, description) => this.Events.Add("called");
            this.Wizard.OnError += handler;
            // The same delegate added twice counts as two entries. One OnError calls it twice, and
            // each removal takes away one call.
            this.Wizard.OnError += handler;
            this.RaiseError();
            Assert.Equal(2, this.Events.Count);

            this.Wizard.OnError -= handler;
            this.RaiseError();
            Assert.Equal(3, this.Events.Count);

            this.Wizard.OnError -= handler;
            this.RaiseError();
            Assert.Equal(3, this.Events.Count);
        }

        [Fact]
        public void NoSinkIsCalledAfterDispose()
        {
            this.Wizard.OnError += (code, description) => this.Events.Add("called");
            this.Wizard.OnFileDeleted += file => this.Events.Add("called");

            // This disposes the provider while handlers are still attached. The fixture's Dispose
            // then calls Stub.Dispose a second time.
            this.Stub.Dispose();
            this.RaiseError();

            Assert.Empty(this.Events);
        }
    }
}

// Stand-in for the native secure-delete component, which is not on machines without Windows COM.
// It does the component's work for real with .NET file I/O, and the runtime's part of connecting
// event handlers: it hands them to the library's event provider and serves its connection point.
namespace SecureFileDeleteWizardLib.Stubs
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    public sealed class SecureFileDeleteWizardStub : SecureFileDeleteWizard, IConnectionPointContainer, IDisposable
    {
        private const int BlockSize = 64 * 1024;
        private const int ErrorCancelled = 1223;
        private const int ConnectENoConnection = unchecked((int)0x80040200);

        private readonly ConnectionPoint connectionPoint = new ConnectionPoint();
        private readonly Random random = new Random();
        private _DSecureFileDeleteWizardEvents_Event eventProvider;
        private volatile bool cancelled;

        public event _DSecureFileDeleteWizardEvents_OnFileDeleteProgressEventHandler OnFileDeleteProgress
        {
            add { this.EventProvider.OnFileDeleteProgress += value; }
            remove { this.EventProvider.OnFileDeleteProgress -= value; }
        }

        public event _DSecureFileDeleteWizardEvents_OnErrorEventHandler OnError
        {
            add { this.EventProvider.OnError += value; }
            remove { this.EventProvider.OnError -= value; }
        }

        public event _DSecureFileDeleteWizardEvents_OnFileDeletedEventHandler OnFileDeleted
        {
            add { this.EventProvider.OnFileDeleted += value; }
            remove { this.EventProvider.OnFileDeleted -= value; }
        }

        public event _DSecureFileDeleteWizardEvents_OnDirectoryDeletedEventHandler OnDirectoryDeleted
        {
            add { this.EventProvider.OnDirectoryDeleted += value; }
            remove { this.EventProvider.OnDirectoryDeleted -= value; }
        }

        public event _DSecureFileDeleteWizardEvents_OnFreeSpaceWipeProgressEventHandler OnFreeSpaceWipeProgress
        {
            add { this.EventProvider.OnFreeSpaceWipeProgress += value; }
            remove { this.EventProvider.OnFreeSpaceWipeProgress -= value; }
        }

        public event _DSecureFileDeleteWizardEvents_OnCleanFreeSpaceEventHandler OnCleanFreeSpace
        {
            add { this.EventProvider.OnCleanFreeSpace += value; }
            remove { this.EventProvider.OnCleanFreeSpace -= value; }
        }

        /// <summary>
        /// The runtime's part: the provider named by ComEventInterface, created once with this
        /// object as its connection point container.
        /// </summary>
        private _DSecureFileDeleteWizardEvents_Event EventProvider
        {
            get
            {
                if (this.eventProvider == null)
                {
                    var attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(_DSecureFileDeleteWizardEvents_Event), typeof(ComEventInterfaceAttribute));
                    this.eventProvider = (_DSecureFileDeleteWizardEvents_Event)Activator.CreateInstance(attribute.EventProvider, new object[] { this });
                }
                return this.eventProvider;
            }
        }

        public void AboutBox()
        {
            Console.WriteLine("SecureFileDeleteWizard stand-in: overwrites files and free space, then deletes them.");
        }

        /// <summary>
        /// The licence check stays in force: the stand-in knows no valid code.
        /// </summary>
        public bool UnlockSecureFileDeleteWizard(string sUnlockCode)
        {
            return false;
        }

        public bool DeleteFile(string sFileName, int lNumberOfPasses)
        {
            return this.Run(() => this.WipeFile(sFileName, lNumberOfPasses));
        }

        public bool DeleteDirectory(string sDirectory, int lNumberOfPasses)
        {
            return this.Run(() => this.WipeTree(ExistingDirectory(sDirectory), lNumberOfPasses));
        }

        public bool DeleteFiles(string sDirectory, string sSearchPattern, bool bIncludeSubdirectories, int lPasses)
        {
            return this.Run(() =>
            {
                var option = bIncludeSubdirectories ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
                foreach (string file in Directory.GetFiles(ExistingDirectory(sDirectory), sSearchPattern, option))
                {
                    this.WipeFile(file, lPasses);
                }
            });
        }

        public bool ClearFreeSpace(string sDriveLetter, int lNumberOfPasses)
        {
            return this.Run(() =>
            {
                if (!Directory.Exists(sDriveLetter))
                {
                    throw new DriveNotFoundException("The drive " + sDriveLetter + " was not found.");
                }
                long free = FreeBytes(sDriveLetter);
                string fillFile = Path.Combine(sDriveLetter, "SecureFileDeleteWizard.fill");
                try
                {
                    using (var stream = new FileStream(fillFile, FileMode.Create, FileAccess.Write, FileShare.None, 1))
                    {
                        for (int pass = 1; pass <= lNumberOfPasses; pass++)
                        {
                            try
                            {
                                this.WritePass(stream, free, pass, done => this.Raise(sink => sink.OnFreeSpaceWipeProgress(sDriveLetter, (int)(done * 100 / free), (int)(done / 1024), (int)(free / 1024))));
                            }
                            catch (IOException) when (FreeBytes(sDriveLetter) == 0)
                            {
                                // The volume answered full before the measured space was used.
                            }
                        }
                    }
                }
                finally
                {
                    File.Delete(fillFile);
                }
                this.Raise(sink => sink.OnCleanFreeSpace(sDriveLetter));
            });
        }

        /// <summary>
        /// May be called from an event handler or from another thread; the running operation stops
        /// before its next block.
        /// </summary>
        public void CancelCurrentOperation()
        {
            this.cancelled = true;
        }

        public void Dispose()
        {
            var provider = this.eventProvider as IDisposable;
            if (provider != null)
            {
                provider.Dispose();
            }
        }

        /// <summary>
        /// A COM container hands out an enumerator over its connection points here, but this stub
        /// throws NotImplementedException.
        /// </summary>
        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Hands out the one connection point, for the events interface only, wrapped anew as a COM
        /// object so that the provider can release it with Marshal.ReleaseComObject.
        /// </summary>
        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(_DSecureFileDeleteWizardEvents).GUID)
            {
                throw new COMException("No connection point for " + riid, ConnectENoConnection);
            }
            IntPtr unknown = Marshal.GetIUnknownForObject(this.connectionPoint);
            try
            {
                ppCP = (IConnectionPoint)Marshal.GetTypedObjectForIUnknown(unknown, Type.GetType("System.__ComObject"));
            }
            finally
            {
                Marshal.Release(unknown);
            }
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int statvfs(string path, ulong[] buffer);

        /// <summary>
        /// Free space of the volume mounted on root: f_frsize times f_bavail of statvfs.
        /// </summary>
        private static long FreeBytes(string root)
        {
            var buffer = new ulong[16];
            if (statvfs(root, buffer) != 0)
            {
                throw new IOException("statvfs failed for " + root + ", errno " + Marshal.GetLastWin32Error());
            }
            return (long)(buffer[1] * buffer[4]);
        }

        private static string ExistingDirectory(string path)
        {
            if (!Directory.Exists(path))
            {
                throw new DirectoryNotFoundException("Could not find the directory " + path + ".");
            }
            return path;
        }

        /// <summary>
        /// Runs one operation from an uncancelled start; a failure or a cancel raises OnError and
        /// answers false, with the Windows error code where there is one.
        /// </summary>
        private bool Run(Action operation)
        {
            this.cancelled = false;
            int code;
            string description;
            try
            {
                operation();
                return true;
            }
            catch (OperationCanceledException)
            {
                code = ErrorCancelled;
                description = "The operation was cancelled by the user.";
            }
            catch (FileNotFoundException e)
            {
                code = 2;
                description = e.Message;
            }
            catch (DirectoryNotFoundException e)
            {
                code = 3;
                description = e.Message;
            }
            catch (DriveNotFoundException e)
            {
                code = 15;
                description = e.Message;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                code = e.HResult & 0xFFFF;
                description = e.Message;
            }
            this.Raise(sink => sink.OnError(code, description));
            return false;
        }

        private void ThrowIfCancelled()
        {
            if (this.cancelled)
            {
                throw new OperationCanceledException();
            }
        }

        private void WipeFile(string path, int passes)
        {
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Write, FileShare.None, 1))
            {
                long size = stream.Length;
                for (int pass = 1; pass <= passes; pass++)
                {
                    this.WritePass(stream, size, pass, done => this.Raise(sink => sink.OnFileDeleteProgress((int)done, (int)size, pass, path)));
                }
            }
            this.ThrowIfCancelled();
            File.Delete(path);
            this.Raise(sink => sink.OnFileDeleted(path));
        }

        private void WipeTree(string directory, int passes)
        {
            foreach (string file in Directory.GetFiles(directory))
            {
                this.WipeFile(file, passes);
            }
            foreach (string subdirectory in Directory.GetDirectories(directory))
            {
                this.WipeTree(subdirectory, passes);
            }
            this.ThrowIfCancelled();
            Directory.Delete(directory);
            this.Raise(sink => sink.OnDirectoryDeleted(directory));
        }

        /// <summary>
        /// Overwrites length bytes from the start of the stream with the pass's pattern (zeros, ones,
        /// random bytes, in turn), reporting the bytes done after each block, and flushes them to
        /// disk. The streams have a one-byte buffer, so that each block reaches the file as it is written.
        /// </summary>
        private void WritePass(FileStream stream, long length, int pass, Action<long> progress)
        {
            var block = new byte[BlockSize];
            if (pass % 3 == 2)
            {
                for (int i = 0; i < block.Length; i++)
                {
                    block[i] = 0xFF;
                }
            }
            stream.Position = 0;
            long done = 0;
            while (done < length)
            {
                this.ThrowIfCancelled();
                if (pass % 3 == 0)
                {
                    this.random.NextBytes(block);
                }
                int count = (int)Math.Min(BlockSize, length - done);
                stream.Write(block, 0, count);
                done += count;
                progress(done);
            }
            stream.Flush(true);
        }

        private void Raise(Action<_DSecureFileDeleteWizardEvents> call)
        {
            foreach (_DSecureFileDeleteWizardEvents sink in this.connectionPoint.Sinks())
            {
                call(sink);
            }
        }

        /// <summary>
        /// The connection point for _DSecureFileDeleteWizardEvents: keeps each advised sink by a new
        /// non-zero cookie.
        /// </summary>
        private sealed class ConnectionPoint : IConnectionPoint
        {
            private readonly List<KeyValuePair<int, _DSecureFileDeleteWizardEvents>> sinks = new List<KeyValuePair<int, _DSecureFileDeleteWizardEvents>>();
            private int lastCookie;

            /// <summary>
            /// In COM, Advise asks the sink for the connection interface and fails with
            /// CONNECT_E_CANNOTCONNECT when the sink lacks it. Here the cast throws
            /// InvalidCastException instead, after the cookie counter has already moved on.
            /// </summary>
            public void Advise(object pUnkSink, out int pdwCookie)
            {
                lock (this.sinks)
                {
                    pdwCookie = ++this.lastCookie;
                    this.sinks.Add(new KeyValuePair<int, _DSecureFileDeleteWizardEvents>(pdwCookie, (_DSecureFileDeleteWizardEvents)pUnkSink));
                }
            }

            /// <summary>
            /// An unknown cookie is silently ignored here, whereas the COM contract answers
            /// CONNECT_E_NOCONNECTION.
            /// </summary>
            public void Unadvise(int dwCookie)
            {
                lock (this.sinks)
                {
                    this.sinks.RemoveAll(pair => pair.Key == dwCookie);
                }
            }

            /// <summary>
            /// The sinks advised at this moment, in the order they were advised.
            /// </summary>
            public List<_DSecureFileDeleteWizardEvents> Sinks()
            {
                lock (this.sinks)
                {
                    return this.sinks.ConvertAll(pair => pair.Value);
                }
            }

            public void GetConnectionInterface(out Guid pIID)
            {
                pIID = typeof(_DSecureFileDeleteWizardEvents).GUID;
            }

            /// <summary>
            /// Under COM this returns the container that owns the connection point, but this stub
            /// throws NotImplementedException.
            /// </summary>
            public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
            {
                throw new NotImplementedException();
            }

            /// <summary>
            /// COM returns an enumerator of the current connections here, but this stub throws
            /// NotImplementedException.
            /// </summary>
            public void EnumConnections(out IEnumConnections ppEnum)
            {
                throw new NotImplementedException();
            }
        }
    }
}

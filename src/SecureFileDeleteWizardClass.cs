/*
 * Declares the creatable COM class for the component as a managed shell whose extern members have
 * no bodies: the runtime forwards each method call to the COM object it creates, and wires each
 * event through the provider named on _DSecureFileDeleteWizardEvents_Event. Each method carries
 * the same dispatch id as in _DSecureFileDeleteWizard, so a change to one must be made in the
 * other too.
 */
namespace SecureFileDeleteWizardLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport makes creating this class create the COM object by this class id; the
    /// source-interface string is a null-separated list ended by a double null, here naming the one
    /// events interface.
    /// </summary>
    [ComImport, ComSourceInterfaces("SecureFileDeleteWizardLib._DSecureFileDeleteWizardEvents\0\0"), ClassInterface(ClassInterfaceType.None), Guid("DB8D6E0A-C452-42EE-9657-15E22F04F714"), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    public class SecureFileDeleteWizardClass : _DSecureFileDeleteWizard, SecureFileDeleteWizard, _DSecureFileDeleteWizardEvents_Event
    {
        /// <summary>
        /// InternalCall with extern means there is no managed body; the runtime sends the call to
        /// the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-552)]
        public virtual extern void AboutBox();
        /// <summary>
        /// The bool comes back from the component unchanged; nothing on this side checks the unlock
        /// code.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern bool UnlockSecureFileDeleteWizard([MarshalAs(UnmanagedType.BStr)] string sUnlockCode);
        /// <summary>
        /// The pass count goes to the component as a 32-bit int with no range check here; the pass
        /// arguments of the other methods are passed the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern bool DeleteFile([MarshalAs(UnmanagedType.BStr)] string sFileName, int lNumberOfPasses);
        [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool ClearFreeSpace([MarshalAs(UnmanagedType.BStr)] string sDriveLetter, int lNumberOfPasses);
        [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool DeleteDirectory([MarshalAs(UnmanagedType.BStr)] string sDirectory, int lNumberOfPasses);
        [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool DeleteFiles([MarshalAs(UnmanagedType.BStr)] string sDirectory, [MarshalAs(UnmanagedType.BStr)] string sSearchPattern, bool bIncludeSubdirectories, int lPasses);
        [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void CancelCurrentOperation();

        /// <summary>
        /// The events of _DSecureFileDeleteWizardEvents_Event; the runtime connects their handlers
        /// through the provider that the events interface names.
        /// </summary>
        public virtual extern event _DSecureFileDeleteWizardEvents_OnFileDeleteProgressEventHandler OnFileDeleteProgress;
        public virtual extern event _DSecureFileDeleteWizardEvents_OnErrorEventHandler OnError;
        public virtual extern event _DSecureFileDeleteWizardEvents_OnFileDeletedEventHandler OnFileDeleted;
        public virtual extern event _DSecureFileDeleteWizardEvents_OnDirectoryDeletedEventHandler OnDirectoryDeleted;
        public virtual extern event _DSecureFileDeleteWizardEvents_OnFreeSpaceWipeProgressEventHandler OnFreeSpaceWipeProgress;
        public virtual extern event _DSecureFileDeleteWizardEvents_OnCleanFreeSpaceEventHandler OnCleanFreeSpace;
    }
}

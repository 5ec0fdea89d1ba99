namespace SecureFileDeleteWizardLib
{
    using System.Runtime.InteropServices;

    internal sealed partial class _DSecureFileDeleteWizardEvents_EventProvider
    {
        /// <summary>
        /// Called by Dispose: detaches every sink still advised and releases the connection point,
        /// clearing both fields as the last remove does. Nothing to do when no handler is held.
        /// </summary>
        public void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    foreach (_DSecureFileDeleteWizardEvents_SinkHelper sink in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}

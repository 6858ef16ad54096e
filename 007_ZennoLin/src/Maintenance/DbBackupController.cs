using System.Threading;

namespace ZennoLin.Maintenance
{
    /// <summary>
    /// Provide mechanisms to control the db backup process
    /// </summary>
    public class DbBackupController : IDbBackupController
    {
        #region private fields
        // the signalling Event, use to switch service between Paused/Resumed
        private readonly ManualResetEvent _SuspendEvent = new ManualResetEvent(false);
        /// <summary>
        /// Cancellation cannot be undone; one controller serves one backup run.
        /// </summary>
        private readonly CancellationTokenSource _CancellationTokenSource = new CancellationTokenSource();
        #endregion
        
        #region Public APIs
        /// <summary>
        /// Suspend the backup service
        /// </summary>
        public void Pause()
        {
            // Set means paused: the event is signalled while suspended, the reverse of the usual
            // gate.
            _SuspendEvent.Set();
        }
        
        /// <summary>
        /// Resume the backup service
        /// </summary>
        public void Resume()
        {
            // Reset clears the pause; WaitUntilContinue then returns.
            _SuspendEvent.Reset();
        }
        
        /// <summary>
        /// Cancel the backup service
        /// </summary>
        public void Cancel()
        {
            if (!_CancellationTokenSource.IsCancellationRequested)
            {
                // Checked first so repeated calls do not cancel again; false means no exception is
                // thrown here.
                _CancellationTokenSource.Cancel(false);
            }
        }
        #endregion // Public APIs
        
        #region internal Methods

        /// <summary>
        /// To wait the Unpause event or CancelRequested cancel event. The API will return when either occurs.
        /// </summary>
        /// <returns>false: when cancel event occurs, true: when Unpause event occurs.</returns>
        public bool WaitUntilContinue()
        {
            // Spins with no timeout until resumed or cancelled. Returns false whenever cancel is
            // requested, even if the run was also resumed.
            SpinWait.SpinUntil(() => !IsSuspended || IsCancelationRequested);
            return !IsCancelationRequested;
        }
        #endregion  //  internal Methods
        
        #region private Methods
        /// <summary>
        /// Check if the cancel request is issued? 
        /// </summary>
        public bool IsCancelationRequested => _CancellationTokenSource.IsCancellationRequested;

        /// <summary>
        /// WaitOne(0) only tests the state and never blocks.
        /// </summary>
        private bool IsSuspended => _SuspendEvent.WaitOne(0);
        #endregion  //  private Methods
    }
}

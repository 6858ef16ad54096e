/*
 * Throttles backup progress callbacks to about one per percent of the file. The caller feeds each
 * chunk's byte count, and the notifier keeps a running total. It fires the callback when the total
 * crosses the next threshold, and NotifyCompleteProgess reports the final total once at the end.
 */
using System;

namespace ZennoLin.Maintenance.Internal.MaintenanceImpl
{
    /// <summary>
    /// To notify backup progress changed (one percentage scale) via action callback
    /// </summary>
    internal class BackupProgressNotifier
    {
        private readonly Action<long> _ProgressCallBack;
        private readonly long _ProgressMinimumScaleBytes;

        private long _TotalCopiedBytes;
        private long _NextReportBytesThreshold;

        // NOTE: the notify step is at least the read buffer size.
        public BackupProgressNotifier(long totalFileBytes, int readBufferBytesLength, Action<long /*copiedBytes*/> progressChangedCallback)
        {
            _ProgressCallBack = progressChangedCallback;

            // The step is 1% of the file but never below the buffer length. A 500 MB file gives 5
            // MB steps, a 50 MB file's 0.5 MB is raised to the 1 MB buffer, and an empty file uses
            // the buffer size.
            _ProgressMinimumScaleBytes = totalFileBytes / 100;
            _ProgressMinimumScaleBytes = (_ProgressMinimumScaleBytes < readBufferBytesLength) ? readBufferBytesLength : _ProgressMinimumScaleBytes;
        }

        public void NotifyProgressChangedIfNeed(long thisCopiedBytes)
        {
            _TotalCopiedBytes += thisCopiedBytes;
            // The threshold starts at zero, so the first chunk always reports. After each report
            // it moves up one step.
            if (_TotalCopiedBytes >= _NextReportBytesThreshold)
            {
                _ProgressCallBack(_TotalCopiedBytes);
                _NextReportBytesThreshold += _ProgressMinimumScaleBytes;

            }
        }

        public void NotifyCompleteProgess()
        {
            this._ProgressCallBack(this._TotalCopiedBytes);
        }
    }
}

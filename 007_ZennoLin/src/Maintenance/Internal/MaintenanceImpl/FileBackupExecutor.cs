/*
 * Copies one file into a target folder in 1 MB chunks, reporting each stage to an
 * IDbBackupStatusReceiver and obeying pause and cancel requests from an IDbBackupController.
 * Execute runs the steps in order: cancel check, source size check, target space check, then the
 * copy. Each check may loop while the receiver asks for a retry. The receiver always gets
 * CopyStarted first and CopyCompleted with the final status last, and Execute returns that same
 * status.
 */
using System;
using System.IO;

namespace ZennoLin.Maintenance.Internal.MaintenanceImpl
{
    internal class FileBackupExecutor
    {
        private static readonly log4net.ILog _Logger = log4net.LogManager.GetLogger(typeof(FileBackupExecutor));

        private readonly string _SourceFileFullPath;
        private readonly string _BackupTargetPath;

        private readonly IDbBackupStatusReceiver _StatusCallback;
        private readonly string _BackupFullPathName;
        private readonly IDbBackupController _BackupController;



        public FileBackupExecutor(string sourceFileFullPathName, string backupTargetPath,
                             string backupDbFileName,
                             IDbBackupStatusReceiver statusCallback,
                             IDbBackupController backupController)
        {
            _SourceFileFullPath = sourceFileFullPathName;
            _BackupTargetPath = backupTargetPath;
            _StatusCallback = statusCallback;
            _BackupController = backupController;

            // The target name is joined to the folder once here. Path.Combine returns the name
            // alone if it is already a rooted path.
            _BackupFullPathName = Path.Combine(_BackupTargetPath, backupDbFileName);
        }

        public BackupCompleteStatus Execute()
        {
            // Starts as Failed, so an exception thrown before any status is set still reports
            // Failed.
            BackupCompleteStatus resultStatus = BackupCompleteStatus.Failed;
            try
            {
                _StatusCallback.CopyStarted();

                if (this._BackupController.IsCancelationRequested)
                {
                    resultStatus = BackupCompleteStatus.Canceled;
                    return resultStatus;
                }

                bool fileSizeRetryAborted = false;
                // The size is needed up front for the free-space check. A receiver that declines
                // to retry gives Failed, and a cancel seen in the loop gives Canceled.
                if (!this.TryCheckSourceFileSize(out long dbFileBytes, out fileSizeRetryAborted))
                {
                    resultStatus = fileSizeRetryAborted ? BackupCompleteStatus.Canceled : BackupCompleteStatus.Failed;
                    return resultStatus;
                }

                bool freeSpaceRetryAborted = false;
                if (!this.TryCheckTargetPath(dbFileBytes, out freeSpaceRetryAborted))
                {
                    resultStatus = freeSpaceRetryAborted ? BackupCompleteStatus.Canceled : BackupCompleteStatus.Failed;
                    return resultStatus;
                }

                resultStatus = CopySourceFile2Target();
            }
            catch (System.Exception ex)
            {
                // Errors escaping the steps are logged and turned into Failed instead of being
                // thrown. Callers learn the outcome from the return value and CopyCompleted.
                _Logger.Error("Failed to copy database file to target.", ex);
                resultStatus = BackupCompleteStatus.Failed;
            }
            finally
            {
                _StatusCallback.CopyCompleted(resultStatus);
            }

            return resultStatus;
        }

        /// <summary>
        /// Loops while the size lookup fails and the receiver sets the retry flag in ErrorOccurred,
        /// checking for a cancel before each attempt. It returns true once a lookup succeeds, and
        /// dbFileBytes is 0 whenever it returns false.
        /// </summary>
        private bool TryCheckSourceFileSize(out long dbFileBytes, out bool isCanceled)
        {

            bool gotFileSizeSuccessfully = false;
            bool isRetryRequested = false;
            do
            {
                // Outputs are reset on each pass so a failed attempt leaves no stale size or flag.
                dbFileBytes = 0;
                isCanceled = false;
                isRetryRequested = false;

                if (_BackupController.IsCancelationRequested)
                {
                    isCanceled = true;
                    break;
                }

                System.Exception ex = null;
                gotFileSizeSuccessfully = SELRODEX.Utilities.IO.FileAndPathUtils.TryGetFileSize(this._SourceFileFullPath, out dbFileBytes, out ex);
                if (!gotFileSizeSuccessfully)
                {
                    this._StatusCallback.ErrorOccurred(new InaccessibleFileOrPathException(this._SourceFileFullPath, isFile: true, ex), out isRetryRequested);
                }
            } while (!gotFileSizeSuccessfully && isRetryRequested);

            return gotFileSizeSuccessfully;
        }

        /// <summary>
        /// Retries the free-space lookup on the target folder in the same way, for as long as the
        /// lookup fails and the receiver asks for a retry. The source size is the amount compared
        /// against the free bytes.
        /// </summary>
        private bool TryCheckTargetPath(long sourceFileBytes, out bool isCancelled)
        {
            isCancelled = false;

            bool gotSuccessfully = false;
            bool isRetryRequested = false;

            ulong freeBytesAvailable = 0;
            do
            {
                if (_BackupController.IsCancelationRequested)
                {
                    isCancelled = true;
                    break;
                }

                isRetryRequested = false;
                gotSuccessfully = SELRODEX.Utilities.IO.FileAndPathUtils.TryGetFreeBytesAvailable(_BackupTargetPath, out freeBytesAvailable);
                if (!gotSuccessfully)
                {
                    // No inner exception is available because the free-space call returns only a
                    // bool.
                    this._StatusCallback.ErrorOccurred(new InaccessibleFileOrPathException(this._BackupTargetPath, isFile: false, ex: null), out isRetryRequested);
                }
                else if (freeBytesAvailable < (ulong)sourceFileBytes)
                {
                    this._StatusCallback.ErrorOccurred(new InsuffientSpaceException((ulong)sourceFileBytes, freeBytesAvailable, this._BackupTargetPath), out isRetryRequested);
                }

            } while (!gotSuccessfully && isRetryRequested);

            return gotSuccessfully;
        }

        /// <summary>
        /// Returns Succeeded, Failed or Canceled. The copy loop sets Succeeded when it ends; a
        /// source or target error then overrides that with Failed, and otherwise a pending cancel
        /// overrides it with Canceled. So a cancel that arrives after the last chunk still yields
        /// Canceled.
        /// </summary>
        private BackupCompleteStatus CopySourceFile2Target()
        {
            BackupCompleteStatus resultStatus = BackupCompleteStatus.Failed;

            const int BufferSize = 1024 * 1024;    // 1MB
            byte[] buffer = new byte[BufferSize];

            // Open the source file
            long sourceDbFileBytes;
            // The length read from the open stream, not the earlier size check, is the total
            // passed to ProgressChanged.
            FileStream sourceFileStream = OpenSourceDbFileStream(_SourceFileFullPath, this._StatusCallback, out sourceDbFileBytes);
            if (sourceFileStream == null)
            {
                return BackupCompleteStatus.Failed;
            }


            // Open the destination file.
            FileStream targetFileStream = CreateTargetFileStream(_BackupFullPathName, this._StatusCallback);
            if (targetFileStream == null)
            {
                return BackupCompleteStatus.Failed;
            }

            Action<long> progressCallback = new Action<long>(copiedBytes =>
            {
                _StatusCallback.ProgressChanged(copiedBytes, sourceDbFileBytes);
            });
            // Steps are 1% of the file but at least one buffer, so a 10 MB file reports about once
            // per 1 MB.
            BackupProgressNotifier progressNotifier = new BackupProgressNotifier(sourceDbFileBytes, BufferSize, progressCallback);


            bool sourceFileErrorOccured = false;
            bool destFileErrorOccurred = false;

            using (sourceFileStream)
            {
                using (targetFileStream)
                {
                    int readedLength = 0;
                    // The loop ends at end of file, on a read error flagged in
                    // sourceFileErrorOccured, on a write error, or after a cancel.
                    while (ReadFromSourceFileStream(sourceFileStream, buffer, this._StatusCallback, out readedLength, out sourceFileErrorOccured))
                    {
                        try
                        {
                            targetFileStream.Write(buffer, 0, readedLength);
                            progressNotifier.NotifyProgressChangedIfNeed(readedLength);

                        }
                        catch (Exception ex)
                        {
                            // IsDiskFull separates a full disk from other write failures, giving
                            // the receiver a distinct error id; the loop then stops.
                            DbBackupErrorId errorId = SELRODEX.Utilities.IO.FileAndPathUtils.IsDiskFull(ex) ?
                                DbBackupErrorId.Failed2WriteTargetDbFileDiskFull :
                                DbBackupErrorId.Failed2WriteTargetDbFileCommon;

                            _StatusCallback.ErrorOccurred(new DbBackupException(errorId, ex));
                            destFileErrorOccurred = true;
                            break;
                        }

                        // A pause takes effect here, between chunks. The cancel check right after
                        // lets a cancel issued during a pause stop the copy before more is
                        // written.
                        _BackupController.WaitUntilContinue();
                        if (_BackupController.IsCancelationRequested)
                        {
                            break;
                        }
                    }
                    // A final report is sent with the bytes actually copied, even when the loop
                    // stopped early.
                    progressNotifier.NotifyCompleteProgess();

                    resultStatus = BackupCompleteStatus.Succeeded;
                }
            }

            if (sourceFileErrorOccured || destFileErrorOccurred)
            {
                resultStatus = BackupCompleteStatus.Failed;
            }
            else if (_BackupController.IsCancelationRequested)
            {
                resultStatus = BackupCompleteStatus.Canceled;
            }

            return resultStatus;
        }

        /// <summary>
        /// Opens the source for reading while letting other handles keep read and write access. It
        /// returns null, after reporting through ErrorOccurred, if the file is missing or stays
        /// locked; on success fileBytes is the file's length.
        /// </summary>
        private static FileStream OpenSourceDbFileStream(string sourceFile, IDbBackupStatusReceiver statusCallback, out long fileBytes)
        {
            fileBytes = 0;
            FileStream sourceFileStream = null;

            // Clearing SQLite's connection pool, collecting, and running finalizers releases
            // pooled connection handles that may still keep the database file open.
            System.Data.SQLite.ISQLiteConnectionPool pool = System.Data.SQLite.SQLiteConnection.ConnectionPool;
            pool?.ClearAllPools();

            System.GC.Collect();
            // Finalizers release the handles; WaitForFullGCComplete only serves full-GC notifications (and Mono lacks it).
            System.GC.WaitForPendingFinalizers();

            bool createFileSuccessfully = false;
            int failedCount = 0;
            // Other open errors are retried every 2 seconds up to 30 times, about 60 seconds in
            // all, before giving up. A missing file fails at once without waiting.
            const int maxFailedCount = 30;

            // When a SQLite database has been closed, the garbage collector may not have closed the actual file. (But the lock is released.)
            // In that case, the file is stuck in the .NET ConnectionPool.
            do
            {
                try
                {
                    sourceFileStream = new FileStream(sourceFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    fileBytes = sourceFileStream.Length;
                    createFileSuccessfully = true;
                }
                catch (FileNotFoundException ex)
                {
                    statusCallback.ErrorOccurred(new DbBackupException(DbBackupErrorId.Failed2AccessSourceDbFile, ex));
                    break;
                }
                catch (Exception ex)
                {
                    System.Threading.Thread.Sleep(2000);

                    ++failedCount;
                    if (failedCount >= maxFailedCount)
                    {
                        _Logger.Error("Failed to open source database file.", ex);
                        statusCallback.ErrorOccurred(new DbBackupException(DbBackupErrorId.Failed2AccessSourceDbFile, ex));
                        break;
                    }
                }
            } while (!createFileSuccessfully);

            return (sourceFileStream);
        }

        /// <summary>
        /// CreateNew throws if the target file already exists, so an existing file is never
        /// overwritten. After each failure the receiver decides through the out flag whether to try
        /// again; if it does not, null is returned.
        /// </summary>
        private static FileStream CreateTargetFileStream(string targetFile, IDbBackupStatusReceiver statusCallback)
        {
            bool fileErrorOccured = false;

            FileStream targetFileStream = null;
            do
            {
                try
                {
                    targetFileStream = new FileStream(targetFile, FileMode.CreateNew, FileAccess.Write);
                }
                catch (Exception ex)
                {
                    _Logger.Error("Failed to create target database file.", ex);
                    statusCallback.ErrorOccurred(new InaccessibleFileOrPathException(targetFile, isFile: true, ex), out fileErrorOccured);
                }
            } while (targetFileStream == null && fileErrorOccured);

            return targetFileStream;
        }

        /// <summary>
        /// Returns true only when bytes were read. False means end of file when errorOccured is
        /// false, or a read failure already reported to the receiver when it is true.
        /// </summary>
        private static bool ReadFromSourceFileStream(FileStream sourceFileStream, byte[] buffer, IDbBackupStatusReceiver statusCallback, out int readedLength, out bool errorOccured)
        {
            errorOccured = false;
            readedLength = 0;

            try
            {
                readedLength = sourceFileStream.Read(buffer, 0, buffer.Length);
            }
            catch (Exception ex)
            {
                _Logger.Error("Failed to read source database file.", ex);
                errorOccured = true;
                statusCallback.ErrorOccurred(new DbBackupException(DbBackupErrorId.Failed2AccessSourceDbFile, ex));
            }

            return ((!errorOccured) && (readedLength > 0));
        }
    }
}

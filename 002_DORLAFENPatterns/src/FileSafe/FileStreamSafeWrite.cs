using System;
using System.IO;

namespace DORLAFEN_Patterns.FileSafe
{
    /// <summary>
    /// FileStreamSafeWrite
    /// + To safety writing file
    /// 
    /// Using :
    /// + Using(FileStreamSafeWrite writer = new FileStreamSafeWrite(.........))
    /// + object --> WriteTo(writer.FileStream)
    /// + Close();
    /// 
    /// Follow process step :
    /// 1) Create temp file name : "XXXXXXXXXXXX.ext.safefile0, 1 ....
    /// 2) Create backup : "XXXXXXXXXXXXXXX.ext.backup0,1....
    /// 
    /// 1) Move file "XXXXXXXXXXXX.ext" --> "XXXXXXXXXXXX.ext.backup"
    /// 2) Create a temp file : processing...   ---> "XXXXXXXXXXXXX.ext.safefile"
    /// 3) When Process success. Move file --> "XXXXXXXXXXXXX.ext" !!!
    /// </summary>
    public class FileStreamSafeWrite : IDisposable
    {
        /// <summary>
        /// define static Log for use
        /// </summary>
        private static readonly log4net.ILog m_log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// FileStream
        /// </summary>
        FileStream m_fileStream;

        /// <summary>
        /// FileStream
        /// </summary>
        public FileStream FileStream
        {
            get { return m_fileStream; }
        }

        /// <summary>
        /// Actual file path
        /// </summary>
        string m_strPath = string.Empty;
        /// <summary>
        /// Temp file path
        /// </summary>
        string m_strPathTemp = string.Empty;
        /// <summary>
        /// BackUp file path
        /// </summary>
        string m_strPathBackup = string.Empty;

        // File ext
        string m_strExt = ".safefile";
        string m_strBack = ".backup";

        /// <summary>
        /// Custructor with Path of file
        /// </summary>
        /// <param name="path">Actual File Path</param>
        public FileStreamSafeWrite(string path)
        {
            int i = 0;
            string strCurrPath = string.Empty;
            
            m_strPath = path;

            strCurrPath = path + m_strExt;
            m_strPathTemp = strCurrPath;

            i = 0;
            // Picks the first unused name, e.g. "a.txt.safefile", then "a.txt.safefile0",
            // "a.txt.safefile1", so a leftover temp file is never overwritten.
            while (File.Exists(m_strPathTemp))
            {
                m_strPathTemp = strCurrPath + (i++).ToString();
            }

            strCurrPath = path + m_strBack;
            m_strPathBackup = strCurrPath;

            i = 0;
            // Same search for the backup name, e.g. "a.txt.backup0" when "a.txt.backup" exists.
            while (File.Exists(m_strPathBackup))
            {
                m_strPathBackup = strCurrPath + (i++).ToString();
            }

            // OpenOrCreate on a name just found free creates an empty file; the target is not
            // touched until Close.
            m_fileStream = new FileStream(m_strPathTemp, FileMode.OpenOrCreate, FileAccess.ReadWrite);
        }

        /// <summary>
        /// 저장된 파일을 닫고 기록 파일 이름을 선정된 파일 이름으로 변경한다.
        /// </summary>
        public bool Close()
        {
            if (m_fileStream != null)
            {
                try
                {
                    m_fileStream.Flush();
                    m_fileStream.Close();
                    m_fileStream.Dispose();

                    // The target is replaced only after the data is flushed and the temp file
                    // closed.
                    BackupMoveDeleteFile();
                    m_fileStream = null;

                }
                catch (Exception e)
                {
                    m_fileStream.Dispose();
                    m_fileStream = null;

                    // Delete Temp file
                    DeleteTempFile();

                    // The temp file is deleted before rethrowing, so a failed Close leaves no temp
                    // file; the target is left as BackupMoveDeleteFile restored it.
                    throw e;
                }
            }
            return true;
        }

        /// <summary>
        /// Close and delete temp file
        /// </summary>
        private bool CloseDispose()
        {
            if (m_fileStream != null)
            {
                try
                {
                    // Dispose goes through here: without a prior Close the written data is
                    // discarded and the target stays unchanged.
                    m_fileStream.Flush();
                    m_fileStream.Close();
                }
                catch (System.Exception e)
                {
                    throw e;
                }
                finally
                {
                    m_fileStream.Dispose();
                    m_fileStream = null;

                    // Delete Temp file
                    DeleteTempFile();
                }
            }
            return true;
        }

        /// <summary>
        /// Delete temp file
        /// </summary>
        void DeleteTempFile()
        {
            // Delete Temp file
            if (File.Exists(m_strPathTemp))
            {
                File.Delete(m_strPathTemp);
            }
        }

        /// <summary>
        /// 1) File.Move("1.txt", "2.txt")
        /// 2) File.Move("3.txt", "1.txt")
        /// 3) File.Delete("2.txt")
        /// </summary>
        void BackupMoveDeleteFile()
        {
            bool bCopyFromBackupToActual = false;
            try
            {
                // 1) Backup
                if (File.Exists(m_strPath))
                {
                    // 1) Check Read Only
                    FileInfo fileInfoTemp = new FileInfo(m_strPath);
                    if (fileInfoTemp.IsReadOnly)
                    {
                        // Cleared so the move and later deletes of the old file can succeed.
                        fileInfoTemp.IsReadOnly = false;
                    }

                    // The old file is moved aside rather than deleted so it can be restored if the
                    // next move fails.
                    File.Move(m_strPath, m_strPathBackup);
                    bCopyFromBackupToActual = true;
                }

                // 2) Move temp to proper filename
                File.Move(m_strPathTemp, m_strPath);

                // 3) Delete
                if(bCopyFromBackupToActual)
                {
                    bCopyFromBackupToActual = false;
                    // The backup is removed only after the new file is in place.
                    File.Delete(m_strPathBackup);
                }
            }
            catch (System.Exception e)
            {
                //File move recover move backup to main file
                //1) Check is normally move backup file
                if (bCopyFromBackupToActual)
                {
                    // 1) Remove Main
                    if (File.Exists(m_strPath))
                    {
                        File.Delete(m_strPath);
                    }
                    // 2) Copy BackFile to main
                    File.Move(m_strPathBackup, m_strPath);
                }

                // 2) Remove Temp
                if (File.Exists(m_strPathTemp))
                {
                    File.Delete(m_strPathTemp);
                }

                if (m_log.IsFatalEnabled)
                {
                    m_log.Fatal(e);
                }

                throw e;
            }         
        }

        /// <summary>
        /// Dispose only
        /// </summary>
        public void Dispose()
        {
            CloseDispose();
        }
    }
}

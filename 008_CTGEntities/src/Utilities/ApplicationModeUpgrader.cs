/*
 * Installer-side helper that takes an operation, an install path and a mode name as positional
 * strings and carries out one of three operations on the stored application mode. ExecuteUpdate
 * matches the operation name without regard to case. Install writes the mode to the registry,
 * Update reads the current mode and writes its number to a log file at the drive root of the
 * install path, and Uninstall deletes the salt file. Each returns an int status.
 */
using System.Collections.Generic;
using System.IO;

namespace CTG_Entities.Utilities
{
    public class ApplicationModeUpgrader
    {
        const string CONST_OPERATIONTYPE_INSTALL = "Install";
        const string CONST_OPERATIONTYPE_UPDATE = "Update";
        const string CONST_OPERATIONTYPE_UNINSTALL = "Uninstall";
        const string CONST_LOGFILENAME = "ApplicationModeUpdateLog.log";

        /// <summary>
        /// These stay empty when the parameter list is too short.
        /// </summary>
        string m_OperationType = string.Empty;
        string m_InstallPath = string.Empty;
        string m_ApplicationMode = string.Empty;

        /// <summary>
        /// Base operation
        /// </summary>
        /// <param name="listParameter">
        /// 0 : OperationType = "Install", "Update", "Uninstall"
        /// 1 : InstallPath
        /// 2 : ApplicationMode  =  "CFR", "UserManagement", "Default"
        /// </param>
        public ApplicationModeUpgrader(List<string> listParameter)
        {
            // A null list makes the Count check throw here.
            ConstructParameter(listParameter);
        }

        private void ConstructParameter(List<string> listParameter)
        {
            // Each position is read only if present; for example, ["Update"] leaves the path and
            // mode empty.
            int param = 0;
            if (listParameter.Count > param)
            {
                m_OperationType = listParameter[param];
            }

            param = 1;
            if (listParameter.Count > param)
            {
                m_InstallPath = listParameter[param];
            }

            param = 2;
            if (listParameter.Count > param)
            {
                m_ApplicationMode = listParameter[param];
            }
        }

        /// <summary>
        /// An unknown or empty operation returns -1, the same value Install and Uninstall return on
        /// failure and Update returns when no mode is found.
        /// </summary>
        public int ExecuteUpdate()
        {
            if (string.Equals(m_OperationType, CONST_OPERATIONTYPE_INSTALL, System.StringComparison.OrdinalIgnoreCase))
            {
                return this.Install();
            }
            else if (string.Equals(m_OperationType, CONST_OPERATIONTYPE_UPDATE, System.StringComparison.OrdinalIgnoreCase))
            {
                return this.Upgrader();
            }
            else if (string.Equals(m_OperationType, CONST_OPERATIONTYPE_UNINSTALL, System.StringComparison.OrdinalIgnoreCase))
            {
                return this.Uninstall();
            }

            return -1;
        }

        private int Install()
        {
            // The log path is fixed, and CTG_UpgraderLog writes only when IsNeedLog is true.
            CTG_UpgraderLog.BeginLog("C:\\UpdateLog.log");
            CTG_UpgraderLog.Log("Start.");

            try
            {
                CTG_UpgraderLog.Log("Install start.");
                // Parsing ignores case and also accepts numeric text such as "4". An empty or
                // unknown name throws, which is caught and returns -1. The mode is stored as
                // integer text, which is the form GetApplicationModeFromRegistry parses.
                AppUtility.SetApplicationModeToRegistry((int)(EnumApplicationMode)System.Enum.Parse(typeof(EnumApplicationMode), this.m_ApplicationMode, true));
                CTG_UpgraderLog.Log("Install end.");

                CTG_UpgraderLog.Log(System.DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss"));
                CTG_UpgraderLog.Log("End.");
                CTG_UpgraderLog.EndLog();
                return 0;
            }
            catch (System.Exception ex)
            {
                // The message records the path and mode so a failed install can be traced from the
                // log.
                CTG_UpgraderLog.Log("Install Exception.");
                CTG_UpgraderLog.Log(ex.Message + " Path:" + this.m_InstallPath + " Mode:" + this.m_ApplicationMode);
                CTG_UpgraderLog.EndLog();
                return -1;
            }
        }

        private int Upgrader()
        {
            // Stays -1 when the registry read fails.
            int moveMode = -1;

            string oldInstallPath = this.m_InstallPath;
            // Trailing slashes are trimmed and one separator is added, so "D:\App\\" becomes
            // "D:\App\".
            oldInstallPath = this.MakeFolderPath(oldInstallPath);

            if (AppUtility.GetApplicationModeFromRegistry())
            {
                moveMode = (int)AppUtility.ApplicationMode;
            }

            // This call is outside any try, so a path or I/O error leaves ExecuteUpdate as an
            // exception rather than -1.
            this.WriteUpdateLog(moveMode, oldInstallPath);

            return moveMode;
        }

        private void WriteUpdateLog(int value, string path)
        {
            // GetDirectoryRoot gives the drive root, such as "D:\", so the file is
            // D:\ApplicationModeUpdateLog.log.
            string filePath = System.IO.Directory.GetDirectoryRoot(path) + ApplicationModeUpgrader.CONST_LOGFILENAME;

            if (System.IO.File.Exists(filePath))
            {
                // Clears read-only and hidden attributes so the writer can replace the file.
                File.SetAttributes(filePath, System.IO.FileAttributes.Normal);
            }

            // The existing file is overwritten and holds only the number as text, such as "2" or
            // "-1".
            StreamWriter logWriter = new StreamWriter(filePath);
            logWriter.Write(value);
            logWriter.Flush();
            logWriter.Close();
        }

        private string MakeFolderPath(string path)
        {
            // An empty path returns empty without a separator.
            if (path.Length < 1)
                return string.Empty;

            // Both slash kinds are removed, so "C:/a//" ends as "C:/a" plus the platform
            // separator.
            while (path.Length > 0)
            {
                char ch = path[path.Length - 1];
                if (ch == '\\' || ch == '/')
                    path = path.Remove(path.Length - 1);
                else
                    break;
            }

            return path + System.IO.Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Returns 0 even when no salt file existed, because DeleteSaltedFile skips a missing file.
        /// </summary>
        private int Uninstall()
        {
            try
            {
                AppUtility.DeleteApplicationModeRegistry();
                return 0;
            }
            catch (System.Exception)
            {
                return -1;
            }
        }
    }
}

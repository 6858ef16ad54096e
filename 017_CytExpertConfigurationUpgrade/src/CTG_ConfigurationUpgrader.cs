/*
 * Upgrades an installed configuration in place when run as an Update operation. The constructor
 * takes seven positional strings, ExecuteUpdate dispatches on the operation type, and Upgrader
 * reads the binary-serialized CytometerInfo, checks its version, stamps the new version and writes
 * it back, then rewrites the sample carrier file if one exists. Read and Write wrap
 * BinaryFormatter over whole files. The result is 0 on success or for install and uninstall, and
 * -1 for an unknown operation, a version mismatch or any exception inside the upgrade.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using BeldeVel;
using BeldeVel.HardWare;
using CTG_Cytometer_EDC;
using CTG_Entities.Utilities;

namespace CTG_ConfigurationUpgradeUtils
{
    public class CTG_ConfigurationUpgrader
    {
        const string CONST_OPERATIONTYPE_INSTALL = "Install";
        const string CONST_OPERATIONTYPE_UPDATE = "Update";
        const string CONST_OPERATIONTYPE_UNINSTALL = "Uninstall";

        string m_OperationType = string.Empty;
        string m_InstallPath = string.Empty;
        string m_OldVersion = string.Empty;
        string m_NewVersion = string.Empty;
        string m_CytometerFileName = string.Empty;
        string m_SampleCarrierFileName = string.Empty;
        string m_LogPath = string.Empty;

        /// <summary>
        /// Base operation
        /// </summary>
        /// <param name="listParameter">
        /// 0 : OperationType = "Install", "Update", "Uninstall"
        /// 1 : InstallPath, the folder of the installed configuration
        /// 2 : OldVersion, the cytometer version that the installed configuration must have
        /// 3 : NewVersion, written into the upgraded configuration
        /// 4 : CytometerFileName, the cytometer configuration (CytometerInfo) in InstallPath
        /// 5 : SampleCarrierFileName, the sample carrier settings in InstallPath
        /// 6 : LogPath
        /// </param>
        public CTG_ConfigurationUpgrader(List<string> listParameter)
        {
            // The list needs at least seven entries in the documented order; a shorter list makes
            // the List indexer throw ArgumentOutOfRangeException here.
            m_OperationType = listParameter[0];
            m_InstallPath = listParameter[1];
            m_OldVersion = listParameter[2];
            m_NewVersion = listParameter[3];
            m_CytometerFileName = listParameter[4];
            m_SampleCarrierFileName = listParameter[5];
            m_LogPath = listParameter[6];
        }

        public int ExecuteUpdate()
        {
            // Operation names compare case-insensitively, so "update" or "UPDATE" also run the
            // upgrade.
            if (string.Equals(m_OperationType, CONST_OPERATIONTYPE_UPDATE, System.StringComparison.OrdinalIgnoreCase))
            {
                return this.Upgrader();
            }
            // Install and uninstall leave the configuration as it is.
            if (string.Equals(m_OperationType, CONST_OPERATIONTYPE_INSTALL, System.StringComparison.OrdinalIgnoreCase)
                || string.Equals(m_OperationType, CONST_OPERATIONTYPE_UNINSTALL, System.StringComparison.OrdinalIgnoreCase))
            {
                return 0;
            }
            // Any other operation string, null included, returns -1 without touching files or the
            // log.
            return -1;
        }

        private int Upgrader()
        {
            // GetFullPath resolves a relative log path against the current directory first, so a
            // bare file name still yields a folder to check.
            string logFolder = Path.GetDirectoryName(Path.GetFullPath(m_LogPath));
            // With the deployment switch off, a missing log folder is not created here; exceptions
            // from these steps and from BeginLog come before the try and reach the caller instead
            // of becoming -1.
            if (CTG_CytometerConfigDeploymentSetting.NeedCreateDirectory && !Directory.Exists(logFolder))
            {
                Directory.CreateDirectory(logFolder);
            }
            CTG_UpgraderLog.BeginLog(m_LogPath);
            CTG_UpgraderLog.Log("Start.");
            try
            {
                string cytometerPath = Path.Combine(m_InstallPath, m_CytometerFileName);
                // The cast needs the file to hold a CytometerInfo; another type throws
                // InvalidCastException, which the catch turns into -1, as it does a missing file.
                CytometerInfo info = (CytometerInfo)Read(cytometerPath);
                // Accepting the new version as well lets a repeated upgrade succeed: with old
                // "1.0" and new "2.0", a file at 2.0 is rewritten and returns 0, while a file at
                // 1.5 is left as it is and returns -1.
                if (info.CytometerVersion != m_OldVersion && info.CytometerVersion != m_NewVersion)
                {
                    CTG_UpgraderLog.Log("Version " + info.CytometerVersion + " is not " + m_OldVersion + ", no upgrade.");
                    CTG_UpgraderLog.EndLog();
                    return -1;
                }
                info.CytometerVersion = m_NewVersion;
                Write(cytometerPath, info);
                CTG_UpgraderLog.Log("Cytometer configuration upgraded to " + m_NewVersion + ".");

                // Reading runs the settings' own upgrade of older data; writing stamps the new version.
                string carrierPath = Path.Combine(m_InstallPath, m_SampleCarrierFileName);
                // A missing carrier file is skipped, not treated as an error, unlike the cytometer
                // file, which must exist.
                if (File.Exists(carrierPath))
                {
                    // The file must hold exactly a List of DALVEVIK_SampleCarrierSetting, or the
                    // cast throws and the method returns -1.
                    Write(carrierPath, (List<DALVEVIK_SampleCarrierSetting>)Read(carrierPath));
                    CTG_UpgraderLog.Log("Sample carrier settings upgraded.");
                }
                CTG_UpgraderLog.Log("End.");
                CTG_UpgraderLog.EndLog();
                return 0;
            }
            catch (System.Exception ex)
            {
                CTG_UpgraderLog.Log("Update Exception.");
                // Only the message and the install folder are logged, not the stack trace.
                CTG_UpgraderLog.Log(ex.Message + " Path:" + m_InstallPath);
                CTG_UpgraderLog.EndLog();
                return -1;
            }
        }

        private static object Read(string path)
        {
            using (FileStream stream = File.OpenRead(path))
            {
                // The using block closes the file whether deserialization finishes or throws.
                return new BinaryFormatter().Deserialize(stream);
            }
        }

        private static void Write(string path, object value)
        {
            // Clearing the attributes first lets File.Create overwrite a read-only file, which
            // would otherwise throw UnauthorizedAccessException; File.Create then empties the file
            // before serialization starts.
            File.SetAttributes(path, FileAttributes.Normal);
            using (FileStream stream = File.Create(path))
            {
                new BinaryFormatter().Serialize(stream, value);
            }
        }
    }
}

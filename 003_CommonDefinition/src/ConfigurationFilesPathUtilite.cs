/*
 * Computes the file and folder locations the program uses and holds them in static properties:
 * configuration files with their backups and checksums, QC data, layouts and settings, all under
 * one folder in the machine-wide application data directory. The static constructor fills them on
 * first use of the class. ProgramDataPath is set first by its field initializer, then
 * ConfigFilesFolder, then InitDeploymentPaths derives the paths under it, and finally the
 * remaining paths under ProgramDataPath are set. Helper methods join a configuration name with
 * these folders, PrepareFolders creates the main folders on disk, and UseTempCytometerConfigFile
 * swaps the cytometer file paths between normal and temporary names.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace CommonDefinition
{
    public class ConfigurationFilesPathUtilite
    {
        /// <summary>
        /// Receives any exception thrown inside PrepareFolders. It is invoked directly, so a
        /// handler has to be set before PrepareFolders can fail.
        /// </summary>
        public static Action<Exception> PrepareFolderFailed { get; set; }

        /// <summary>
        /// Ends with a directory separator, so every path built from it by plain concatenation,
        /// such as ProgramDataPath + "QC\\", lands inside this folder.
        /// </summary>
        public static string ProgramDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Oblerel Dorvinia\CytExpert nano\");
        /// <summary>
        /// Set by the static constructor. If it is changed later, InitDeploymentPaths must run
        /// again before the paths derived from it follow; paths built from ProgramDataPath never
        /// depend on it.
        /// </summary>
        public static string ConfigFilesFolder { get; set; }
        public static string CytometerConfigFilePath { get; set; }
        public static string CytometerConfigFilePathBackup { get; set; }
        public static string CytometerConfigFilePathcrc { get; set; }

        public static string CytExpertConfigFilePath { get; set; }
        public static string CytExpertConfigFilePathBackup { get; set; }
        public static string CytExpertConfigFilePathcrc { get; set; }

        public static string WDMConfigFolderPath { get; set; }
        public static string WDMConfigFileName { get; set; }
        public static string WDMConfigFileNameBackup { get; set; }
        public static string WDMConfigFileNamecrc { get; set; }

        public static string LastParameterName { get; set; }
        public static string DefaultParameterName { get; set; }
        public static string RecommendedParameterName { get; set; }
        public static string LastParameterFileName { get; set; }
        public static string DefaultParameterFileName { get; set; }
        public static string RecommendedParameterFileName { get; set; }

        public static string CompensationConfigFileName { get; set; }

        public static string CompensationConfigFileNameBackup { get; set; }

        public static string AcqSettingConfigFolderName { get; set; }
        public static string AcqSettingConfigFolderPath { get; set; }
        public static string AcqSettingConfigFileExtension { get; set; }
        public static string AcqSettingCatalogIndexFileName { get; set; }
        public static string AcqSettingCatalogIndexFilePath { get; set; }

        public static string DefaultGainConfigFileName { get; set; }
        public static string DefaultGainConfigFilePath { get; set; }
        public static string AreaHeightRatioCfgFileName { get; set; }
        public static string AreaHeightRatioCfgFilePath { get; set; }

        public static string QCReusltFolderPath { get; set; }
        public static string SensitivityMonitorReusltFolderPath { get; set; }
        public static string CollectTubeStatisticsSettingFullName { get; set; }
        public static string AnalyzeTubeStatisticsSettingFullName { get; set; }
        
        /// <summary>
        /// Only the bare name. The static constructor joins it to ProgramDataPath once, so changing
        /// it later leaves CommandListFileFullName as it was.
        /// </summary>
        public static string CommandListFile = "OperCmdList.OCL";
        public static string CommandListFileFullName { get; set; }

        public static string QCGainCfgFileName { get; set; }

        /// <summary>
        /// Backing list for ListUltimateWDMConfigName. The property's setter discards any value, so
        /// this one list instance is the only one callers see, and they can change it only through
        /// its own methods.
        /// </summary>
        private static List<string> m_ListUltimateWDMConfigName = new List<string>();
        public static List<string> ListUltimateWDMConfigName {
            get { return m_ListUltimateWDMConfigName; }
            set { }
        }

        public static string LJSettingFolderName { get; set; }
        public static string LJSettingFolderPath { get; set; }

        public static string ApplicationExeConfigFileName { get; set; }
        public static string ApplicationRuntimeConfigFileName { get; set; }

        /// <summary>
        /// Per-configuration files live in a subfolder named after the configuration. For
        /// "UV-Splitter" the result is WDMConfigFolderPath followed by
        /// "UV-Splitter\RecommendGain.rg".
        /// </summary>
        public static string GetQCGainCfgFilePath(string configName)
        {
            return WDMConfigFolderPath + configName + "\\" + QCGainCfgFileName;
        }

        public static string GetLJSettingFilePath(string configName)
        {
            // Unlike the WDM helpers, layout files sit directly in LJSettingFolderPath, named
            // after the configuration with a ".ST" extension, e.g. "UV-Splitter.ST".
            return LJSettingFolderPath + configName + ".ST";
        }

        public static string GetCompensationLibraryFilePath(string configName)
        {
            return WDMConfigFolderPath + configName + "\\" + CompensationConfigFileName;
        }

        /// <summary>
        /// Uses the same subfolder as GetCompensationLibraryFilePath and differs only in the file
        /// name, so the backup sits next to its primary file.
        /// </summary>
        public static string GetCompensationLibraryBackupFilePath(string configName)
        {
            return WDMConfigFolderPath + configName + "\\" + CompensationConfigFileNameBackup;
        }

        public static bool IsUltimateWDMConfigName(string name)
        {
            // Linear case-insensitive ordinal match against the list filled in the static
            // constructor, so "uv-splitter" counts as "UV-Splitter"; a null name matches nothing.
            foreach (string filName in ListUltimateWDMConfigName)
            {
                if (string.Equals(filName, name, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// These have private setters and are fixed by the static constructor from ProgramDataPath.
        /// </summary>
        public static string QCLibraryDirectory { get; private set; }
        public static string QCTargetLibraryFileName { get; set; }
        public static string QCLotNoLibraryFileName { get; private set; }
        public static string CytemeterCommandInfoConfigFileName { get; set; }
        public static string MaintenanceFileName { get; private set; }

        /// <summary>
        /// Order matters. ConfigFilesFolder must be set before InitDeploymentPaths, because every
        /// path built there starts with it. ProgramDataPath is already set by its field initializer
        /// when this body runs.
        /// </summary>
        static ConfigurationFilesPathUtilite()
        {
            ConfigFilesFolder = ProgramDataPath + "Config\\";
            InitDeploymentPaths();

            ListUltimateWDMConfigName = new List<string>();
            m_ListUltimateWDMConfigName.Clear();
            m_ListUltimateWDMConfigName.Add("Default-Configuration");
            m_ListUltimateWDMConfigName.Add("UV-Splitter");
            m_ListUltimateWDMConfigName.Add("NUV-Splitter");
            m_ListUltimateWDMConfigName.Add("Violet-Splitter");

            QCGainCfgFileName = "RecommendGain.rg";
            LJSettingFolderName = @"LJChartsLayout\";
            LJSettingFolderPath = ProgramDataPath + LJSettingFolderName;
            QCReusltFolderPath = ProgramDataPath + "QC\\";
            SensitivityMonitorReusltFolderPath = ProgramDataPath + "Sensitivity Monitor\\"; 
            CollectTubeStatisticsSettingFullName = ProgramDataPath + "CollectTubeStatisticsDefault.st";
            AnalyzeTubeStatisticsSettingFullName = ProgramDataPath + "AnalyzeTubeStatisticsDefault.st";

            ApplicationExeConfigFileName = "CytExpert.exe.Config";
            ApplicationRuntimeConfigFileName = Path.Combine(ProgramDataPath, "CytExpert.Runtime.config");

            CommandListFileFullName = ProgramDataPath + CommandListFile;

            QCLibraryDirectory = ProgramDataPath + "Target\\";
            QCTargetLibraryFileName = QCLibraryDirectory + "TargetLibrary.tlib";
            QCLotNoLibraryFileName = QCLibraryDirectory + "LotNoLibrary.tlib";

            CytemeterCommandInfoConfigFileName = ProgramDataPath + "CytometerCommandInfoConfig.xml";
            MaintenanceFileName = ProgramDataPath + "MaintenanceManage.xml";

        }

        /// <summary>
        /// Creates the configuration root, the WDM mapping folder, the acquisition settings folder
        /// and the layout folder, skipping any that exist; Directory.CreateDirectory also makes
        /// missing parent folders. The first failure stops the remaining steps and is passed to
        /// PrepareFolderFailed instead of being thrown.
        /// </summary>
        public static void PrepareFolders()
        {
            try
            {
                if (!Directory.Exists(ConfigFilesFolder))
                {
                    Directory.CreateDirectory(ConfigFilesFolder);
                }

                if (!Directory.Exists(WDMConfigFolderPath))
                {
                    Directory.CreateDirectory(WDMConfigFolderPath);
                }

                if (!Directory.Exists(AcqSettingConfigFolderPath))
                {
                    Directory.CreateDirectory(AcqSettingConfigFolderPath);
                }

                if(!Directory.Exists(LJSettingFolderPath))
                {
                    Directory.CreateDirectory(LJSettingFolderPath);
                }

            }
            catch (Exception ex)
            {
                PrepareFolderFailed.Invoke(ex);
            }

        }

        /// <summary>
        /// Rebuilds only the paths derived from ConfigFilesFolder. Calling it again also resets the
        /// cytometer paths to their non-temporary names.
        /// </summary>
        public static void InitDeploymentPaths()
        {
            CytometerConfigFilePath = ConfigFilesFolder + "CTG_CytometerConfig.cfg";
            CytometerConfigFilePathBackup = ConfigFilesFolder + "CTG_CytometerConfig.bak";
            CytometerConfigFilePathcrc = ConfigFilesFolder + "CTG_CytometerConfig.crc";

            CytExpertConfigFilePath = ConfigFilesFolder + "CytExpert_CytometerConfig.cfg";
            CytExpertConfigFilePathBackup = ConfigFilesFolder + "CytExpert_CytometerConfig.bak";
            CytExpertConfigFilePathcrc = ConfigFilesFolder + "CytExpert_CytometerConfig.crc";

            // mapping configuration files
            WDMConfigFolderPath = ConfigFilesFolder + "WDM Mapping\\";
            // These WDM names are bare file names, not paths. Callers combine them with a
            // configuration subfolder, as IsWDMMappingConfigFolder does.
            WDMConfigFileName = "CytExpert_WDMMapping.cfg";
            WDMConfigFileNameBackup = "CytExpert_WDMMapping.bak";
            WDMConfigFileNamecrc = "CytExpert_WDMMapping.crc";

            CompensationConfigFileName = @"CompensationData.cfg";
            CompensationConfigFileNameBackup = @"CompensationData.bak";

            // acquisition settings
            AcqSettingConfigFolderName = @"Acq Setting";
            AcqSettingConfigFolderPath = ConfigFilesFolder + AcqSettingConfigFolderName + "\\";
            AcqSettingConfigFileExtension = ".acq";
            AcqSettingCatalogIndexFileName = @"AcqSettingindex.idx";
            AcqSettingCatalogIndexFilePath = AcqSettingConfigFolderPath + AcqSettingCatalogIndexFileName;

            DefaultGainConfigFileName = "Default Setting.acq";
            DefaultGainConfigFilePath = AcqSettingConfigFolderPath + DefaultGainConfigFileName;
            AreaHeightRatioCfgFileName = "AreaHeightRatio.cfg";
            AreaHeightRatioCfgFilePath = ConfigFilesFolder + AreaHeightRatioCfgFileName;
        }

        /// <summary>
        /// Write-only switch. True points the three cytometer paths at the "_tmp" files in
        /// ConfigFilesFolder, and false restores the names InitDeploymentPaths sets; every other
        /// path is untouched.
        /// </summary>
        public static bool UseTempCytometerConfigFile
        {
            set
            {
                if (value == true)
                {
                    CytometerConfigFilePath = ConfigFilesFolder + "CTG_CytometerConfig_tmp.cfg";
                    CytometerConfigFilePathBackup = ConfigFilesFolder + "CTG_CytometerConfig_tmp.bak";
                    CytometerConfigFilePathcrc = ConfigFilesFolder + "CTG_CytometerConfig_tmp.crc";
                }
                else
                {
                    CytometerConfigFilePath = ConfigFilesFolder + "CTG_CytometerConfig.cfg";
                    CytometerConfigFilePathBackup = ConfigFilesFolder + "CTG_CytometerConfig.bak";
                    CytometerConfigFilePathcrc = ConfigFilesFolder + "CTG_CytometerConfig.crc";
                }
            }
        }

        /// <summary>
        /// Tries each of the three temporary files separately, so a failure on one does not stop
        /// the others, and returns false if any delete threw. File.Delete does not throw for a
        /// missing file in an existing folder, so absent files still give true. The names here are
        /// fixed and do not follow UseTempCytometerConfigFile.
        /// </summary>
        public static bool DeleteTempCytometerConfigFile()
        {
            bool ret = true;
            try
            {
                File.Delete(ConfigFilesFolder + "CTG_CytometerConfig_tmp.cfg");
            }
            catch (Exception)
            {
                ret = false;
            }
            try
            {
                File.Delete(ConfigFilesFolder + "CTG_CytometerConfig_tmp.bak");
            }
            catch (Exception)
            {
                ret = false;
            }
            try
            {
                File.Delete(ConfigFilesFolder + "CTG_CytometerConfig_tmp.crc");
            }
            catch (Exception)
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// A folder counts only when WDMConfigFileName exists directly inside it; subfolders are
        /// not searched.
        /// </summary>
        public static bool IsWDMMappingConfigFolder(string folder)
        {
            return File.Exists(Path.Combine(folder, WDMConfigFileName));
        }
    }
}

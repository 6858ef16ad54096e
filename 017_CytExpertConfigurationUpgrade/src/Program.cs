/*
 * Collects the trimmed arguments that follow an "-old" marker and hands them to the upgrader,
 * after switching off the static directory-creation and logging flags it relies on.
 */
using System;
using System.Collections.Generic;
using CTG_ConfigurationUpgradeUtils;
using CTG_Cytometer_EDC;

namespace CytExpertConfigurationUpgrade
{
    class Program
    {
        [STAThread]
        internal static int Main(string[] args)
        {
            //No creation of new directory.
            CTG_CytometerConfigDeploymentSetting.NeedCreateDirectory = false;
            //avoid log during upgrade.
            CTG_Entities.Utilities.CTG_UpgraderLog.IsNeedLog = false;

            const string flag = "-old";
            // Stays null until the marker is seen, so any arguments before it are skipped.
            List<string> indexs = null;
            foreach (string index in args)
            {
                // Case-insensitive match; a repeated marker starts a new list, keeping only
                // arguments after the last one.
                if (String.Compare(index.Trim(), flag, true) == 0)
                {
                    //find the begin parameter.
                    indexs = new List<string>();
                }
                else if (indexs != null)
                {
                    indexs.Add(index.Trim());
                }
            }

            // For example, "-old a b c" yields three values and exits with 1 before the upgrader
            // runs.
            if ((indexs == null) || (indexs.Count < 7))
            {
                return 1;
            }

            CTG_ConfigurationUpgrader upgrader = new CTG_ConfigurationUpgrader(indexs);
            upgrader.ExecuteUpdate();

            return 0;
        }
    }
}

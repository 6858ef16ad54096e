/*
 * Command-line actions are dispatched on the first argument, and most take a '|'-separated list of
 * paths as the second. Each delete action checks that the target exists first, then deletes it;
 * any error is written to a log in the temp folder and the loop moves on to the next path. The
 * audit actions behave differently: one runs a script and waits for it to finish, and the other
 * edits the audit section of each file's security descriptor without catching errors.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Globalization;

namespace InstallerCustomActions
{
    static class Program
    {
        static void Main(string[] args)
        {
            // With no arguments the program does nothing and exits normally.
            if (args.Length < 1)
            {
                return;
            }

            string actionName = args[0];

            // Action names are compared ordinally, so case must match exactly; an unknown name, or
            // a list action with no second argument, does nothing.
            if (string.Equals(actionName, "removeFiles", StringComparison.Ordinal))
            {
                if (args.Length > 1)
                {
                    RemoveFiles(args[1]);
                }
            }
            else if (string.Equals(actionName, "removeFolders", StringComparison.Ordinal))
            {
                if (args.Length > 1)
                {
                    RemoveFolders(args[1]);
                }
            }
            else if (string.Equals(actionName, "deleteAllUsersLocalAppdata", StringComparison.Ordinal))
            {
                DeleteAllUsersLocalAppdata();
            }
            else if (string.Equals(actionName, "removeEmptyFolders", StringComparison.Ordinal))
            {
                if (args.Length > 1)
                {
                    RemoveEmptyFolders(args[1]);
                }
            }
            else if (string.Equals(actionName, "setAuditObjectAccess", StringComparison.Ordinal))
            {
                if (args.Length > 1)
                {
                    SetAuditObjectAccess(args[1]);
                }
            }
            else if (string.Equals(actionName, "addAuditRule", StringComparison.Ordinal))
            {
                if (args.Length > 1)
                {
                    AddAuditRule(args[1]);
                }
            }
        }

        static void RemoveFiles(string files)
        {
            // A list such as "a.txt|b.txt" yields two paths; empty segments fail File.Exists and
            // are skipped.
            string[] array = files.Split('|');

            foreach (string file in array)
            {
                // Missing files are skipped silently and never reach the log.
                if (File.Exists(file))
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch (Exception ex)
                    {
                        WriteLog("RemoveFiles", DateTime.Now.ToString(CultureInfo.CurrentCulture), ex.Message);
                    }
                }
            }
        }

        static void RemoveFolders(string folders)
        {
            string[] array = folders.Split('|');
            
            foreach (string folder in array)
            {
                string folderTmp = folder;

                // A single trailing backslash is removed, so "C:\\A\\" becomes "C:\\A"; the length
                // check keeps empty segments from indexing position -1.
                if (folder.Length > 0 && folder[folder.Length - 1] == '\\')
                {
                    folderTmp = folder.Substring(0, folder.Length-1);
                }
                
                if (Directory.Exists(folderTmp))
                {
                    try
                    {
                        // The delete is recursive, so the folder's whole contents are removed with
                        // it.
                        Directory.Delete(folderTmp, true);
                    }
                    catch (Exception ex)
                    {
                        WriteLog("RemoveFolders", DateTime.Now.ToString(CultureInfo.CurrentCulture), ex.Message);
                    }
                }
            }
        }

        static void DeleteAllUsersLocalAppdata()
        {
            // Every subfolder of this fixed root is treated as a profile, including ones with no
            // local app data, which fail the existence check and are skipped.
            DirectoryInfo dir = new DirectoryInfo("C:\\Users");

            if (dir.Exists)
            {
                DirectoryInfo[] directories = dir.GetDirectories();

                foreach (DirectoryInfo directory in directories)
                {
                    // Builds the product's folder under each profile's AppData\\Local.
                    string toDelete = directory.FullName + "\\AppData\\Local\\Oblerel Dorvinia, Inc\\CytExpert for DxFLEX";

                    if (Directory.Exists(toDelete))
                    {
                        try
                        {
                            Directory.Delete(toDelete, true);
                        }
                        catch (Exception ex)
                        {
                            WriteLog("DeleteAllUsersLocalAppdata", DateTime.Now.ToString(CultureInfo.CurrentCulture), ex.Message);
                        }
                    }
                }
            }
        }

        static void RemoveEmptyFolders(string folders)
        {
            string[] array = folders.Split('|');

            foreach (string folder in array)
            {
                string folderTmp = folder;

                if (folder.Length > 0 && folder[folder.Length - 1] == '\\')
                {
                    folderTmp = folder.Substring(0, folder.Length - 1);
                }

                DirectoryInfo dir = new DirectoryInfo(folderTmp);

                // A folder counts as empty when it has no subfolders; any files directly inside it
                // are still removed by the recursive delete.
                if (dir.Exists && dir.GetDirectories().Length == 0)
                {
                    try
                    {
                        dir.Delete(true);
                    }
                    catch (Exception ex)
                    {
                        WriteLog("RemoveEmptyFolders", DateTime.Now.ToString(CultureInfo.CurrentCulture), ex.Message);
                    }
                }
            }
        }	

        static void WriteLog(string functionName, string currentTime, string content)
        {
            string tempFolder = Path.GetTempPath();
            // One log file per day; repeated calls on the same day append to it.
            string time = string.Format("{0}{1:D2}{2:D2}", System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);
            string fileName = tempFolder + "CytExpertForDxFLEXInstallationLog" + time + ".txt";
            string str = "Function name of custom action:" + functionName + ",Time:" + currentTime;

            // Opening in append mode adds each entry to earlier ones instead of overwriting them.
            using (StreamWriter outputFile = new StreamWriter(fileName, true))
            {
                outputFile.WriteLine(str);
                outputFile.WriteLine(content);
            }
        }

        static void SetAuditObjectAccess(string batFile)
        {
            ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName = batFile; 
            // UseShellExecute must be false for output redirection and the no-window setting to
            // apply.
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            psi.RedirectStandardOutput = true;

            // start the process
            Process proc = Process.Start(psi);
           
            if (proc != null)
            {
                // Blocks until the script finishes, so its policy changes are in place before this
                // action returns.
                proc.StandardOutput.ReadToEnd();
                proc.WaitForExit();
                proc.Close();
            }
        }

        static void AddAuditRule(string files)
        {
            // https://docs.microsoft.com/en-ca/windows-server/identity/ad-ds/plan/security-best-practices/audit-policy-recommendations
            // https://serverfault.com/questions/403757/any-proper-cmdlet-to-get-fully-qualified-name-domain-account-locale-independent
            IdentityReference everyone = new SecurityIdentifier(WellKnownSidType.WorldSid, null).Translate(typeof(NTAccount));

            string[] auditFiles = files.Split('|');

            foreach (string auditFile in auditFiles)
            {
                // Only the audit section is read, and then written back below, so the owner and
                // access rules are left unchanged. There is no try/catch, so an error on one file
                // ends the action and later files are not processed.
                FileSecurity fsAuditFile = System.IO.File.GetAccessControl(auditFile, AccessControlSections.Audit);

                // Both successful and failed delete attempts by anyone on the file will be
                // audited.
                fsAuditFile.AddAuditRule(new FileSystemAuditRule(everyone, FileSystemRights.Delete, AuditFlags.Success | AuditFlags.Failure));
                System.IO.File.SetAccessControl(auditFile, fsAuditFile);
            }
        }
    }
}

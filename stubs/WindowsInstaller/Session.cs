// Stand-in for Windows Installer's custom-action host (Microsoft.Deployment.WindowsInstaller:
// Session, CustomActionAttribute, ActionResult), which runs only inside msiexec on Windows. Only
// the members 018_InstallerActions calls: the session keeps its properties in a dictionary and
// writes its log to Trace; whoever plays the installer sets the properties and calls the actions.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Microsoft.Deployment.WindowsInstaller
{
    public enum ActionResult
    {
        Success = 0,
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CustomActionAttribute : Attribute
    {
    }

    public class Session
    {
        private readonly Dictionary<string, string> properties = new Dictionary<string, string>();

        /// <summary>
        /// An unset property reads as an empty string, and each read hands out a new copy of the
        /// value, as the installer does.
        /// </summary>
        public string this[string property]
        {
            get
            {
                string value;
                return properties.TryGetValue(property, out value) ? new string(value.ToCharArray()) : string.Empty;
            }
            set { properties[property] = value ?? string.Empty; }
        }

        public void Log(string msg)
        {
            Trace.WriteLine(msg);
        }
    }
}

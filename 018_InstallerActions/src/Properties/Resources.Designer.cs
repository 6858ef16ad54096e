namespace InstallerActions.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("InstallerActions.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ErrorMsg_PasswordIsIncorrect {
            get {
                return ResourceManager.GetString("ErrorMsg_PasswordIsIncorrect", resourceCulture);
            }
        }
        
        internal static string ErrorMsg_UsernameAlreadyExists {
            get {
                return ResourceManager.GetString("ErrorMsg_UsernameAlreadyExists", resourceCulture);
            }
        }
        
        internal static string StringDatabaseInvalid {
            get {
                return ResourceManager.GetString("StringDatabaseInvalid", resourceCulture);
            }
        }
        
        internal static string StringDatabaseMissing {
            get {
                return ResourceManager.GetString("StringDatabaseMissing", resourceCulture);
            }
        }
        
        internal static string StringPathIsInvalid {
            get {
                return ResourceManager.GetString("StringPathIsInvalid", resourceCulture);
            }
        }
        
        internal static string StringPathIsTooLong {
            get {
                return ResourceManager.GetString("StringPathIsTooLong", resourceCulture);
            }
        }
        
        internal static string StringUnknownError {
            get {
                return ResourceManager.GetString("StringUnknownError", resourceCulture);
            }
        }
    }
}

namespace OFV6_SP.Resources
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resource
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("OFV6_SP.Resources.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string Confirm {
            get {
                return ResourceManager.GetString("Confirm", resourceCulture);
            }
        }

        internal static string Field1 {
            get {
                return ResourceManager.GetString("Field1", resourceCulture);
            }
        }

        internal static string Field2 {
            get {
                return ResourceManager.GetString("Field2", resourceCulture);
            }
        }

        internal static string Field3 {
            get {
                return ResourceManager.GetString("Field3", resourceCulture);
            }
        }

        internal static string Field4 {
            get {
                return ResourceManager.GetString("Field4", resourceCulture);
            }
        }

        internal static string Field5 {
            get {
                return ResourceManager.GetString("Field5", resourceCulture);
            }
        }

        internal static string Field6 {
            get {
                return ResourceManager.GetString("Field6", resourceCulture);
            }
        }

        internal static string Finished {
            get {
                return ResourceManager.GetString("Finished", resourceCulture);
            }
        }

        internal static string HelplineNumber {
            get {
                return ResourceManager.GetString("HelplineNumber", resourceCulture);
            }
        }

        internal static string MoveLocalFiles {
            get {
                return ResourceManager.GetString("MoveLocalFiles", resourceCulture);
            }
        }

        internal static string NUField3 {
            get {
                return ResourceManager.GetString("NUField3", resourceCulture);
            }
        }

        internal static string ofvAcceptLicense {
            get {
                return ResourceManager.GetString("ofvAcceptLicense", resourceCulture);
            }
        }

        internal static string ofvAdvancedInstallerOptions {
            get {
                return ResourceManager.GetString("ofvAdvancedInstallerOptions", resourceCulture);
            }
        }

        internal static string ofvAppNotDetected {
            get {
                return ResourceManager.GetString("ofvAppNotDetected", resourceCulture);
            }
        }

        internal static string ofvAppsRunning {
            get {
                return ResourceManager.GetString("ofvAppsRunning", resourceCulture);
            }
        }

        internal static string ofvCancel {
            get {
                return ResourceManager.GetString("ofvCancel", resourceCulture);
            }
        }

        internal static string ofvCannotConnectDatabase {
            get {
                return ResourceManager.GetString("ofvCannotConnectDatabase", resourceCulture);
            }
        }

        internal static string ofvClose {
            get {
                return ResourceManager.GetString("ofvClose", resourceCulture);
            }
        }

        internal static string ofvDatabaseWarning {
            get {
                return ResourceManager.GetString("ofvDatabaseWarning", resourceCulture);
            }
        }

        internal static string ofvError {
            get {
                return ResourceManager.GetString("ofvError", resourceCulture);
            }
        }

        internal static string ofvFinish {
            get {
                return ResourceManager.GetString("ofvFinish", resourceCulture);
            }
        }

        internal static string ofvInstallationStopped {
            get {
                return ResourceManager.GetString("ofvInstallationStopped", resourceCulture);
            }
        }

        internal static string ofvInstallerOptions {
            get {
                return ResourceManager.GetString("ofvInstallerOptions", resourceCulture);
            }
        }

        internal static string ofvInstanceNotFound {
            get {
                return ResourceManager.GetString("ofvInstanceNotFound", resourceCulture);
            }
        }

        internal static string ofvLaunch {
            get {
                return ResourceManager.GetString("ofvLaunch", resourceCulture);
            }
        }

        internal static string ofvNext {
            get {
                return ResourceManager.GetString("ofvNext", resourceCulture);
            }
        }

        internal static string ofvOK {
            get {
                return ResourceManager.GetString("ofvOK", resourceCulture);
            }
        }

        internal static string ofvServerLocation {
            get {
                return ResourceManager.GetString("ofvServerLocation", resourceCulture);
            }
        }

        internal static string ofvStart {
            get {
                return ResourceManager.GetString("ofvStart", resourceCulture);
            }
        }

        internal static string SQLField4 {
            get {
                return ResourceManager.GetString("SQLField4", resourceCulture);
            }
        }

        internal static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
    }
}

namespace OFV6_SP.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("OFV6_SP.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Drawing.Bitmap pbLogo_UI {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("pbLogo_UI")));
            }
        }
        
        internal static global::System.Drawing.Bitmap pbFooter_BackgroundImage {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("pbFooter_BackgroundImage")));
            }
        }
    }
}

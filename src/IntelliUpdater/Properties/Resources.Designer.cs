namespace IntelliUpdater.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up the images in Resources.resx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("IntelliUpdater.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap Unknown {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Unknown", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap NotNeeded {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("NotNeeded", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap Waiting {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Waiting", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap Processing {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Processing", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap Completed {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Completed", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap Error {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Error", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap Warning {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Warning", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap TimeLeft {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TimeLeft", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap FinishTime {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("FinishTime", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap TimePassed {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TimePassed", resourceCulture))); }
        }
    }
}

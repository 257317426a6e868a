namespace MtlConversion {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resource1 {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource1() {
        }


        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MtlConversion.Resource1", typeof(Resource1).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string HelpString {
            get {
                return ResourceManager.GetString("HelpString", resourceCulture);
            }
        }
        
        internal static string strDocumentErrorTitle {
            get {
                return ResourceManager.GetString("strDocumentErrorTitle", resourceCulture);
            }
        }
        
        internal static string strExtension_SLDMAT {
            get {
                return ResourceManager.GetString("strExtension_SLDMAT", resourceCulture);
            }
        }

        internal static string strImproperDoc {
            get {
                return ResourceManager.GetString("strImproperDoc", resourceCulture);
            }
        }

        internal static string strInvalidSWXMaterialFile {
            get {
                return ResourceManager.GetString("strInvalidSWXMaterialFile", resourceCulture);
            }
        }
        
        internal static string strKeyPathMtlConversion {
            get {
                return ResourceManager.GetString("strKeyPathMtlConversion", resourceCulture);
            }
        }
        
        internal static string strMaterialName_Din {
            get {
                return ResourceManager.GetString("strMaterialName_Din", resourceCulture);
            }
        }
        
        internal static string strMaterialName_SldMaterial {
            get {
                return ResourceManager.GetString("strMaterialName_SldMaterial", resourceCulture);
            }
        }
        
        internal static string strMsg_InvalidSEFolderPath {
            get {
                return ResourceManager.GetString("strMsg_InvalidSEFolderPath", resourceCulture);
            }
        }
        
        internal static string strMsg_MaterialDBMigrationTitle {
            get {
                return ResourceManager.GetString("strMsg_MaterialDBMigrationTitle", resourceCulture);
            }
        }
        
        internal static string strMsg_MigrationComplete {
            get {
                return ResourceManager.GetString("strMsg_MigrationComplete", resourceCulture);
            }
        }
        
        internal static string strMsg_OpenFile {
            get {
                return ResourceManager.GetString("strMsg_OpenFile", resourceCulture);
            }
        }
        
        internal static string strMsg_OverwriteMessage {
            get {
                return ResourceManager.GetString("strMsg_OverwriteMessage", resourceCulture);
            }
        }
        
        internal static string strMsg_SelectFolder {
            get {
                return ResourceManager.GetString("strMsg_SelectFolder", resourceCulture);
            }
        }
        
        internal static string strMsg_SolidEdgeCouldNotStart {
            get {
                return ResourceManager.GetString("strMsg_SolidEdgeCouldNotStart", resourceCulture);
            }
        }
        
        internal static string strMsg_SolidEdgeNotStarted {
            get {
                return ResourceManager.GetString("strMsg_SolidEdgeNotStarted", resourceCulture);
            }
        }
        
        internal static string strMsg_SolidWorksNotStarted {
            get {
                return ResourceManager.GetString("strMsg_SolidWorksNotStarted", resourceCulture);
            }
        }
        
        internal static string strReadOnly {
            get {
                return ResourceManager.GetString("strReadOnly", resourceCulture);
            }
        }
        
        internal static string strRegName_Path_SE {
            get {
                return ResourceManager.GetString("strRegName_Path_SE", resourceCulture);
            }
        }
        
        internal static string strRegName_Path_SW {
            get {
                return ResourceManager.GetString("strRegName_Path_SW", resourceCulture);
            }
        }
        
        internal static string SWFileDialogFilter {
            get {
                return ResourceManager.GetString("SWFileDialogFilter", resourceCulture);
            }
        }
    }
}

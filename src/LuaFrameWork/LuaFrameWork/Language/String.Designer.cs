namespace LuaFrameWork.Language {
    using System;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class String {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal String() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LuaFrameWork.Language.String", typeof(String).Assembly);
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
        
        internal static string CodeGenerateError {
            get {
                return ResourceManager.GetString("CodeGenerateError", resourceCulture);
            }
        }
        
        internal static string CodeParseError {
            get {
                return ResourceManager.GetString("CodeParseError", resourceCulture);
            }
        }
        
        internal static string DBNotInit {
            get {
                return ResourceManager.GetString("DBNotInit", resourceCulture);
            }
        }
        
        internal static string DBReadError {
            get {
                return ResourceManager.GetString("DBReadError", resourceCulture);
            }
        }
        
        internal static string DBWriteError {
            get {
                return ResourceManager.GetString("DBWriteError", resourceCulture);
            }
        }
        
        internal static string FailToRunSS {
            get {
                return ResourceManager.GetString("FailToRunSS", resourceCulture);
            }
        }
        
        internal static string FunctionOrStrategyNotSubmitted {
            get {
                return ResourceManager.GetString("FunctionOrStrategyNotSubmitted", resourceCulture);
            }
        }
        
        internal static string InvalidMessage {
            get {
                return ResourceManager.GetString("InvalidMessage", resourceCulture);
            }
        }
        
        internal static string IOError {
            get {
                return ResourceManager.GetString("IOError", resourceCulture);
            }
        }
        
        internal static string LuaEditor {
            get {
                return ResourceManager.GetString("LuaEditor", resourceCulture);
            }
        }
        
        internal static string NoPortToRunSS {
            get {
                return ResourceManager.GetString("NoPortToRunSS", resourceCulture);
            }
        }
        
        internal static string NotDataFoundInDB {
            get {
                return ResourceManager.GetString("NotDataFoundInDB", resourceCulture);
            }
        }
        
        internal static string NotSupportYet {
            get {
                return ResourceManager.GetString("NotSupportYet", resourceCulture);
            }
        }
        
        internal static string ParseError {
            get {
                return ResourceManager.GetString("ParseError", resourceCulture);
            }
        }
        
        internal static string SSAlreadyRun {
            get {
                return ResourceManager.GetString("SSAlreadyRun", resourceCulture);
            }
        }
        
        internal static string SSNotStarted {
            get {
                return ResourceManager.GetString("SSNotStarted", resourceCulture);
            }
        }
        
        internal static string SVNCheckOutError {
            get {
                return ResourceManager.GetString("SVNCheckOutError", resourceCulture);
            }
        }
        
        internal static string SVNSubmitError {
            get {
                return ResourceManager.GetString("SVNSubmitError", resourceCulture);
            }
        }
    }
}

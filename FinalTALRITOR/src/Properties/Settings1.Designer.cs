#pragma warning disable 1591

namespace FinalTALRITOR.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.11.0.0")]
    internal sealed class Settings1 : global::System.Configuration.ApplicationSettingsBase {
        public Settings1() {
        }

        private static Settings1 defaultInstance = ((Settings1)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings1())));

        public static Settings1 GetInstance() {
            return defaultInstance;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ultimafigura {
            get {
                return ((string)(this["ultimafigura"]));
            }
            set {
                this["ultimafigura"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("c:\\")]
        public string ultimacartella {
            get {
                return ((string)(this["ultimacartella"]));
            }
            set {
                this["ultimacartella"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ultimaposizione {
            get {
                return ((int)(this["ultimaposizione"]));
            }
            set {
                this["ultimaposizione"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ultimapagina {
            get {
                return ((int)(this["ultimapagina"]));
            }
            set {
                this["ultimapagina"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ultimotesto {
            get {
                return ((string)(this["ultimotesto"]));
            }
            set {
                this["ultimotesto"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsFirmaVisibile {
            get {
                return ((bool)(this["IsFirmaVisibile"]));
            }
            set {
                this["IsFirmaVisibile"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("c:\\")]
        public string ultimacartellafigura {
            get {
                return ((string)(this["ultimacartellafigura"]));
            }
            set {
                this["ultimacartellafigura"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool usacomesfondo {
            get {
                return ((bool)(this["usacomesfondo"]));
            }
            set {
                this["usacomesfondo"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection motivifirma {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["motivifirma"]));
            }
            set {
                this["motivifirma"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string motivofirmastring {
            get {
                return ((string)(this["motivofirmastring"]));
            }
            set {
                this["motivofirmastring"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool soloimmagine {
            get {
                return ((bool)(this["soloimmagine"]));
            }
            set {
                this["soloimmagine"] = value;
            }
        }
    }
}

#pragma warning restore 1591

/*
 * Read-only application settings, each read through the settings indexer by its own name and cast
 * to its type. The attribute's default applies when the configuration file gives no value. They
 * cover a name template with #number#, #indexnum# and #initiator# markers, date and time format
 * strings, a far-off date, two paths and code labels. Application scope means none of them has a
 * setter, and they change only through configuration.
 */
namespace Order.Common.Properties {
    
    // The settings of the clarification request documents: file name template, date formats, paths and the labels of
    // the organisation's codes.
    internal sealed partial class Settings {
        
        /// <summary>
        /// Every property here carries these same three attributes; DebuggerNonUserCode keeps the
        /// debugger from stepping into the getters.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("#number#_#indexnum#_#initiator#")]
        public string RequestNumTemplate {
            get {
                // The markers come back unchanged; nothing here substitutes them.
                return ((string)(this["RequestNumTemplate"]));
            }
        }
        
        /// <summary>
        /// dd and MM pad to two digits and yyyy gives four, so day 5 of month 3 prints as 05.03
        /// followed by the year.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("dd.MM.yyyy")]
        public string rw_RequestDateFormat {
            get {
                return ((string)(this["rw_RequestDateFormat"]));
            }
        }
        
        /// <summary>
        /// HH is the 24-hour clock: 3:07 in the afternoon prints as 15:07, where hh would give
        /// 03:07.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("HH:mm")]
        public string rw_RequestTimeFormat {
            get {
                return ((string)(this["rw_RequestTimeFormat"]));
            }
        }
        
        /// <summary>
        /// Has the same default as rw_RequestDateFormat but is read under its own key, so the two
        /// can be configured apart.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("dd.MM.yyyy")]
        public string rw_FormDateFormat {
            get {
                return ((string)(this["rw_FormDateFormat"]));
            }
        }
        
        /// <summary>
        /// The default is midnight of the last day a DateTime can hold, just below
        /// DateTime.MaxValue. The settings system parses it, and the cast only unboxes.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("9999-12-31")]
        public global::System.DateTime rw_DocumentsLogicallyDeletedDate {
            get {
                return ((global::System.DateTime)(this["rw_DocumentsLogicallyDeletedDate"]));
            }
        }
        
        /// <summary>
        /// This path and exportPath default to an empty string, not null.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string rw_TmpFilesPath {
            get {
                return ((string)(this["rw_TmpFilesPath"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string exportPath {
            get {
                return ((string)(this["exportPath"]));
            }
        }
        
        /// <summary>
        /// The defaults of Inn, Kpp, Ogrn and Okpo end with a space; those of email and tel do not.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ИНН ")]
        public string Inn {
            get {
                return ((string)(this["Inn"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("КПП ")]
        public string Kpp {
            get {
                return ((string)(this["Kpp"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ОГРН ")]
        public string Ogrn {
            get {
                return ((string)(this["Ogrn"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ОКПО ")]
        public string Okpo {
            get {
                return ((string)(this["Okpo"]));
            }
        }
        
        /// <summary>
        /// The indexer key repeats the property name exactly, including case, as it does for every
        /// setting here.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("E-mail")]
        public string email {
            get {
                return ((string)(this["email"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Тел")]
        public string tel {
            get {
                return ((string)(this["tel"]));
            }
        }
    }
}

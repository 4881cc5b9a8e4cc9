namespace LorviTec.Properties {
    /// <summary>
    ///   Непозбавени класове за ресурси и т.н., с който може да се борави със силно типизирани ресурси.
    /// </summary>
    // Този клас е създаден по подразбиране от инструмент за генериране на непозбавени класове за ресурси,
    // например ResGen или Visual Studio.
    // За да добавите или премахнете член, редактирайте .ResX файловия и изпълнете ResGen
    // с параметъра /str или пренаредете във Visual Studio вашия проект.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Връща използваният за този клас кеширан ResourceManager.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LorviTec.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Презаписва имотите CurrentUICulture на текущата нишка за всички
        ///   извиквания на ресурси за този силно типизиран клас за ресурси.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Търси локализиран ресурс от тип System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _checked {
            get {
                object obj = ResourceManager.GetObject("_checked", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Търси локализиран ресурс от тип System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _company_info_logo {
            get {
                object obj = ResourceManager.GetObject("_company_info_logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Търси локализиран ресурс от тип System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _logo {
            get {
                object obj = ResourceManager.GetObject("_logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Търси локализиран ресурс от тип System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _logo_custom {
            get {
                object obj = ResourceManager.GetObject("_logo_custom", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Търси локализиран ресурс от тип System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _unchecked {
            get {
                object obj = ResourceManager.GetObject("_unchecked", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Търси локализиран ресурс от тип System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap arrow_down {
            get {
                object obj = ResourceManager.GetObject("arrow_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Търси локализиран ресурс от тип System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap arrow_left {
            get {
                object obj = ResourceManager.GetObject("arrow_left", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Търси локализиран ресурс от тип System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap arrow_right {
            get {
                object obj = ResourceManager.GetObject("arrow_right", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Търси локализиран ресурс от тип System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap arrow_up {
            get {
                object obj = ResourceManager.GetObject("arrow_up", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Търси локализиран ресурс от тип System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap LorviTec_report_logo {
            get {
                object obj = ResourceManager.GetObject("LorviTec_report_logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Търси локализиран ресурс от тип System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Down_Arrow_Blue {
            get {
                object obj = ResourceManager.GetObject("Down_Arrow_Blue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Търси локализиран ресурс от тип System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap FOLDER02 {
            get {
                object obj = ResourceManager.GetObject("FOLDER02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Търси локализиран ресурс от тип System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Left_Arrow_Blue {
            get {
                object obj = ResourceManager.GetObject("Left_Arrow_Blue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Търси локализиран ресурс от тип System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Redo_Arrow_large_blue {
            get {
                object obj = ResourceManager.GetObject("Redo_Arrow_large_blue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Търси локализиран ресурс от тип System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Redo_Arrow_small_blue {
            get {
                object obj = ResourceManager.GetObject("Redo_Arrow_small_blue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Търси локализиран ресурс от тип System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Redo_icon {
            get {
                object obj = ResourceManager.GetObject("Redo_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Търси локализиран ресурс от тип System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Right_Arrow_Blue {
            get {
                object obj = ResourceManager.GetObject("Right_Arrow_Blue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Търси локализиран ресурс от тип System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Undo {
            get {
                object obj = ResourceManager.GetObject("Undo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Търси локализиран ресурс от тип System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Undo_Arrow_large_blue {
            get {
                object obj = ResourceManager.GetObject("Undo_Arrow_large_blue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Търси локализиран ресурс от тип System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Undo_Arrow_small_blue {
            get {
                object obj = ResourceManager.GetObject("Undo_Arrow_small_blue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Търси локализиран ресурс от тип System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Up_Arrow_Blue {
            get {
                object obj = ResourceManager.GetObject("Up_Arrow_Blue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}

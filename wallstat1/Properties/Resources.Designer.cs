namespace wallstat1.Properties {
    /// <summary>
    ///   Klasa zasobu wymagająca zdefiniowania dla jej typowania. Klasa ta jest generowana przez klasę StronglyTypedResourceBuilder
    ///  za pośrednictwem narzędzia takiego jak ResGen lub Visual Studio.
    ///  Aby dodać orz usunąć członka, edytuj plik resx, a następnie ponownie uruchom narzędzie ResGen
    ///  z opcją /str lub ponownie utwórz projekt programu VS.
    /// </summary>
    // Ta klasa została wygenerowana automatycznie za pomocą klasy StronglyTypedResourceBuilder.
    // Klasa wygenerowana za pośrednictwem narzędzia takiego jak ResGen lub Visual Studio.
    // Aby dodać i usunąć członka wyrażenia, edytuj plik ResX, a następnie zainstaluj ponownie narzędzie ResGen z 
    // parametrem /str lub ponownie uruchom narzędzie w środowisku Visual Studio.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Zwraca buforowane wystąpienie klasy ResourceManager używanej przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("wallstat1.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Przesłania właściwość CurrentUICulture bieżącego wątku dla wszystkich
        ///   przypadków przeszukiwania zasobów za pomocą tej silnie typowanej klasy zasobu.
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
        
        internal static System.Drawing.Bitmap _2 {
            get {
                object obj = ResourceManager.GetObject("_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _3 {
            get {
                object obj = ResourceManager.GetObject("_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _5 {
            get {
                object obj = ResourceManager.GetObject("_5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap aq {
            get {
                object obj = ResourceManager.GetObject("aq", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SyreVik_logo_002 {
            get {
                object obj = ResourceManager.GetObject("SyreVik_logo_002", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gartevex_logo {
            get {
                object obj = ResourceManager.GetObject("gartevex_logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gartevex_logo1 {
            get {
                object obj = ResourceManager.GetObject("gartevex_logo1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static byte[] calcCLT {
            get {
                object obj = ResourceManager.GetObject("calcCLT", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static string Confirmation {
            get {
                return ResourceManager.GetString("Confirmation", resourceCulture);
            }
        }
        
        internal static string end {
            get {
                return ResourceManager.GetString("end", resourceCulture);
            }
        }
        
        internal static string end_title {
            get {
                return ResourceManager.GetString("end_title", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap f {
            get {
                object obj = ResourceManager.GetObject("f", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap f_c {
            get {
                object obj = ResourceManager.GetObject("f_c", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap f_s {
            get {
                object obj = ResourceManager.GetObject("f_s", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap f_t {
            get {
                object obj = ResourceManager.GetObject("f_t", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap f2 {
            get {
                object obj = ResourceManager.GetObject("f2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Floor1 {
            get {
                return ResourceManager.GetString("Floor1", resourceCulture);
            }
        }
        
        internal static string Floor2 {
            get {
                return ResourceManager.GetString("Floor2", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap hs_c {
            get {
                object obj = ResourceManager.GetObject("hs_c", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap hs_s {
            get {
                object obj = ResourceManager.GetObject("hs_s", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap hs_t {
            get {
                object obj = ResourceManager.GetObject("hs_t", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap hw_c {
            get {
                object obj = ResourceManager.GetObject("hw_c", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap hw_s {
            get {
                object obj = ResourceManager.GetObject("hw_s", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap hw_t {
            get {
                object obj = ResourceManager.GetObject("hw_t", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap kanna01 {
            get {
                object obj = ResourceManager.GetObject("kanna01", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap kanna02 {
            get {
                object obj = ResourceManager.GetObject("kanna02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap kanna03 {
            get {
                object obj = ResourceManager.GetObject("kanna03", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static byte[] r_grade {
            get {
                object obj = ResourceManager.GetObject("r_grade", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static System.Drawing.Bitmap r120 {
            get {
                object obj = ResourceManager.GetObject("r120", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap r150 {
            get {
                object obj = ResourceManager.GetObject("r150", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap r180 {
            get {
                object obj = ResourceManager.GetObject("r180", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap r20 {
            get {
                object obj = ResourceManager.GetObject("r20", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap r30 {
            get {
                object obj = ResourceManager.GetObject("r30", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap r40 {
            get {
                object obj = ResourceManager.GetObject("r40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap r50 {
            get {
                object obj = ResourceManager.GetObject("r50", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap r60 {
            get {
                object obj = ResourceManager.GetObject("r60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap r90 {
            get {
                object obj = ResourceManager.GetObject("r90", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap result01 {
            get {
                object obj = ResourceManager.GetObject("result01", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap result02 {
            get {
                object obj = ResourceManager.GetObject("result02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap result03 {
            get {
                object obj = ResourceManager.GetObject("result03", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap result04 {
            get {
                object obj = ResourceManager.GetObject("result04", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap s_c {
            get {
                object obj = ResourceManager.GetObject("s_c", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap s_c2 {
            get {
                object obj = ResourceManager.GetObject("s_c2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static byte[] s_grade {
            get {
                object obj = ResourceManager.GetObject("s_grade", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static System.Drawing.Bitmap s_s {
            get {
                object obj = ResourceManager.GetObject("s_s", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap s_s2 {
            get {
                object obj = ResourceManager.GetObject("s_s2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap s_t {
            get {
                object obj = ResourceManager.GetObject("s_t", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap s120 {
            get {
                object obj = ResourceManager.GetObject("s120", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap s150 {
            get {
                object obj = ResourceManager.GetObject("s150", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap s180 {
            get {
                object obj = ResourceManager.GetObject("s180", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap s20 {
            get {
                object obj = ResourceManager.GetObject("s20", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap s200 {
            get {
                object obj = ResourceManager.GetObject("s200", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap s30 {
            get {
                object obj = ResourceManager.GetObject("s30", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap s40 {
            get {
                object obj = ResourceManager.GetObject("s40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap s50 {
            get {
                object obj = ResourceManager.GetObject("s50", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap s60 {
            get {
                object obj = ResourceManager.GetObject("s60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap s90 {
            get {
                object obj = ResourceManager.GetObject("s90", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap title {
            get {
                object obj = ResourceManager.GetObject("title", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap title2 {
            get {
                object obj = ResourceManager.GetObject("title2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap title3 {
            get {
                object obj = ResourceManager.GetObject("title3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ver_message {
            get {
                return ResourceManager.GetString("ver_message", resourceCulture);
            }
        }
        
        internal static string ver_title {
            get {
                return ResourceManager.GetString("ver_title", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap ver6master {
            get {
                object obj = ResourceManager.GetObject("ver6master", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap w_c {
            get {
                object obj = ResourceManager.GetObject("w_c", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap w_s {
            get {
                object obj = ResourceManager.GetObject("w_s", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap w_t {
            get {
                object obj = ResourceManager.GetObject("w_t", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string weight_set {
            get {
                return ResourceManager.GetString("weight_set", resourceCulture);
            }
        }
        
        internal static string weight_set_title {
            get {
                return ResourceManager.GetString("weight_set_title", resourceCulture);
            }
        }
    }
}

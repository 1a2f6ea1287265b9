namespace TwiCasViewer.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string User {
            get {
                return ((string)(this["User"]));
            }
            set {
                this["User"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<html>\r\n<head>\r\n<title>TwiCas Viewer - __USER__</title>\r\n</head>\r\n<body >\r\n<o" +
            "bject classid=\"clsid:d27cdb6e-ae6d-11cf-96b8-444553540000\" codebase=\"http://downl" +
            "oad.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=10,0,0,0\" width=\"32" +
            "0\" height=\"198\" id=\"livestreamer\" align=\"middle\"><param name=\"allowScriptAccess\"" +
            " value=\"always\" /><param name=\"allowFullScreen\" value=\"true\" /><param name=\"flashV" +
            "ars\" value=\"user=__USER__&lang=ja&mute=0&cupdate=0&offline=\" /><param name=\"movie\" " +
            "value=\"http://twitcasting.tv/swf/livestreamer.swf\" /><param name=\"quality\" value=" +
            "\"high\" /><param name=\"bgcolor\" value=\"#ffffff\" /><embed src=\"http://twitcasting" +
            ".tv/swf/livestreamer.swf\" quality=\"high\" bgcolor=\"#ffffff\" width=\"320\" height=\"198" +
            "\" name=\"livestreamer\" id=\"livestreamderembed\" align=\"middle\" allowScriptAccess=\"al" +
            "ways\" allowFullScreen=\"true\" type=\"application/x-shockwave-flash\" pluginspage=\"htt" +
            "p://www.adobe.com/go/getflashplayer\" flashVars=\"user=__USER__&lang=ja&mute=0&cup" +
            "date=0&offline=\" >\r\n</object>\r\n</body>\r\n</html>\r\n")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string htmlcode2 {
            get {
                return ((string)(this["htmlcode2"]));
            }
            set {
                this["htmlcode2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<html>
<head>
<title>TwiCas Viewer - __USER__</title>
<style>
<！--
*{
margin: 0;
padding: 0;
border: 0;
}
body {
margin: 0;
padding: 0;
border: 0;
object {
margin: 0;
padding: 0;
border: 0;
}
-->
}
</style>
</head>
<body >
<object classid=""clsid:d27cdb6e-ae6d-11cf-96b8-444553540000"" codebase=""http://download.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=10,0,0,0"" width=""__WIDTH__"" height=""__HEIGHT__"" id=""livestreamer"" align=""middle""><param name=""allowScriptAccess"" value=""always"" /><param name=""allowFullScreen"" value=""true"" /><param name=""flashVars"" value=""user=__USER__&lang=ja&mute=0&cupdate=0&offline="" /><param name=""movie"" value=""http://twitcasting.tv/swf/livestreamer.swf"" /><param name=""quality"" value=""high"" /><param name=""bgcolor"" value=""#ffffff"" /><embed src=""http://twitcasting.tv/swf/livestreamer.swf"" quality=""high"" bgcolor=""#ffffff"" width=""__WIDTH__"" height=""__HEIGHT__"" name=""livestreamer"" id=""livestreamderembed"" align=""middle"" allowScriptAccess=""always"" allowFullScreen=""true"" type=""application/x-shockwave-flash"" pluginspage=""http://www.adobe.com/go/getflashplayer"" flashVars=""user=__USER__&lang=ja&mute=0&cupdate=0&offline="" >
</object>
</body>
</html>
")]
        public string htmlcode {
            get {
                return ((string)(this["htmlcode"]));
            }
            set {
                this["htmlcode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TopMost {
            get {
                return ((bool)(this["TopMost"]));
            }
            set {
                this["TopMost"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public bool HalfSize {
            get {
                return ((bool)(this["HalfSize"]));
            }
            set {
                this["HalfSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsUpgrade {
            get {
                return ((bool)(this["IsUpgrade"]));
            }
            set {
                this["IsUpgrade"] = value;
            }
        }
    }
}

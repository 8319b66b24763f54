/*
 * Writes one WPF XAML ResourceDictionary file per culture into the directory of the running
 * assembly, filling it with localized strings from embedded resources. Constructing the class does
 * all the work. For each LCID, WriteLanguageFiles switches the thread cultures, creates
 * lang.<culture>.xml, and writes a header, one escaped string entry per token key, and the closing
 * tag. An existing file with the same name is overwritten by File.Create.
 */
using System;
using System.Text;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Reflection;
using System.IO;

namespace LicenseAgreement.Util
{
    class LocalizationFileConverter
    {

        public LocalizationFileConverter()
        {
            // File writing runs as a side effect of construction, so creating an instance is
            // enough to produce every file.
            WriteLanguageFiles();
        }
        private void WriteLanguageFiles()
        {
             
             string[] token = { 
                                  "PC_DEX_BODY_APPS_OPEN_ON_YOUR_PHONE_MAY_RESTART_WHEN_YOU_START_OR_EXIT_QUAVILOR_DEX",
                                  "SAS_PRODUCTNAME",
                                  "WP8_ALLSHAREPLAY_HOMEGUIDEPAGE_NEW_3",
                                  "PC_DEX_BODY_I_AGREE_TO_THE_DEX_FOR_PC_SOFTWARE_LICENCE_AGREEMENT",
                                  "DEXONPC_FAQ_SUPPORTED_LANGUAGE",
                                  "PC_DEX_BODY_WELCOME_TO_PS",
                                  "PC_DEX_BODY_YOULL_BE_ABLE_TO_CONTROL_YOUR_PHONE_WITH_YOUR_MOUSE_AND_KEYBOARD_AND_DRAG_AND_DROP_FILES_BETWEEN_YOUR_PHONE_AND_YOUR_COMPUTER",
                                  "PC_DEX_BODY_YOUR_PHONE_MIGHT_GET_HOT_WHILE_USING_QUAVILOR_DEX"
                              };


            // Each LCID produces one file named from the culture's ToString name, so a culture
            // named fr-FR yields lang.fr-FR.xml.
            int[] lcid = {
                             1025, 1065, 1037, 1030, 1031, 2057, 3082, 2058, 1035,
                             1036, 3084, 1081, 1057, 1040, 1041, 1042, 1087, 1086, 1044,
                             1043, 1045, 1046, 2070, 1033, 1049, 1053, 1055, 1058, 1091,
                             1066, 2052, 3076, 1028
                         };

            ResourceManager rm = new ResourceManager("LunchAsUser.Properties.Resources",
                                          Assembly.GetExecutingAssembly());

            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            
            string startContent = "<ResourceDictionary xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" \n xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" \n xmlns:v=\"clr-namespace:System;assembly=mscorlib\">\n";
            string endContent = "</ResourceDictionary>";

            string prefix = "<v:String x:Key=\"";
            string middle = "\" >";
            string suffix = "</v:String>\n";

            // SetLocalization is never undone, so the thread keeps the last culture in the list
            // after the loop ends.
            foreach (int l in lcid){
                 SetLocalization(l);
                 CultureInfo ci = CultureInfo.GetCultureInfo(l);
                 string filename = "lang." + ci.ToString() + ".xml";
                 using (FileStream fs = File.Create(Path.Combine(path,filename))){
                     
                     // GetBytes emits no byte-order mark, so the files are UTF-8 without a
                     // preamble.
                     Byte[] start = new UTF8Encoding(true).GetBytes(startContent);
                     fs.Write(start, 0, start.Length);
                     
                     foreach (string s in token){
                         // The culture is passed explicitly, so the lookup does not rely on the
                         // thread culture. Escape turns characters such as & and < into entities
                         // so the text cannot break the XAML markup.
                         string localized = System.Security.SecurityElement.Escape(rm.GetString(s, ci));
                         // A finished entry reads <v:String x:Key="SAS_PRODUCTNAME"
                         // >text</v:String> followed by a newline.
                         Byte[] entry = new UTF8Encoding(true).GetBytes(
                                                    prefix + s + middle + localized + suffix);
                         fs.Write( entry, 0, entry.Length);
                     }

                     Byte[] end = new UTF8Encoding(true).GetBytes(endContent);
                     fs.Write(end, 0, end.Length);
                 }
            }
       }

        private void SetLocalization(int lcidCode)
        {
            CultureInfo cultureInfo = CultureInfo.GetCultureInfo(lcidCode);
            Thread.CurrentThread.CurrentCulture = cultureInfo;
            Thread.CurrentThread.CurrentUICulture = cultureInfo;
        }
    }
}

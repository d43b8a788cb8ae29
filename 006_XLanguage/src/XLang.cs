/*
 * Holds one process-wide WPF ResourceDictionary of UI strings, loaded from either a Korean or an
 * English XAML resource, and looks strings up in it by key. The first access to Instance builds it
 * from the current thread's culture. GetLanguageDictionary(string) later repoints that same
 * dictionary object, so holders of it see the switch. Res2Str reads whichever file is loaded, and
 * IsKorean records the choice.
 */
using System;
using System.Windows;
using System.Threading;
using System.Windows.Threading;


namespace XLanguage
{
    public enum LanguageEnum : byte
    {
        KOREAN, 
        ENGLISH
    }

    public class XLang
    {
        private static object syncRoot = new object();
        /// <summary>
        /// The field is volatile so that a thread reading it outside the lock sees a fully
        /// constructed instance.
        /// </summary>
        private static volatile XLang _instance = null;
        public bool IsKorean { get; private set; }
        public static XLang Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (syncRoot)
                    {
                        // This check repeats inside the lock so that two threads that both passed
                        // the first check still create only one instance.
                        if (_instance == null)
                            _instance = new XLang();
                    }
                }

                return _instance;
            }
        }

        private ResourceDictionary lang_dic = null;

        private XLang()
        {
            lang_dic = new ResourceDictionary();
            String lang = Thread.CurrentThread.CurrentCulture.ToString();

            // This is a substring match, so the culture "ko-KR" selects Korean, and any other
            // culture, such as "ko" or "en-GB", gets English.
            if (lang.Contains("ko-KR") == true)
            {
                lang_dic.Source = new Uri("pack://application:,,,/XLanguage;component/StringResource_ko-KR.xaml",
                                            UriKind.RelativeOrAbsolute);
                IsKorean = true;
            }
            else
            {
                lang_dic.Source = new Uri("pack://application:,,,/XLanguage;component/StringResource_en-US.xaml",
                                            UriKind.RelativeOrAbsolute);
                IsKorean = false;
            }
        }

        /// <summary>
        /// ResourceDictionary 를 반환
        /// </summary>
        /// <returns>ResourceDictionary</returns>
        public ResourceDictionary GetLanguageDictionary()
        {
            return lang_dic;
        }

        public ResourceDictionary GetLanguageDictionary(string lang)
        {
            // This is an exact comparison, so only "ko-KR" selects Korean, and every other value,
            // null included, loads English.
            if (lang == "ko-KR")
            {
                lang_dic.Source = new Uri("pack://application:,,,/XLanguage;component/StringResource_ko-KR.xaml",
                                            UriKind.RelativeOrAbsolute);
                IsKorean = true;
            }
            else
            {
                lang_dic.Source = new Uri("pack://application:,,,/XLanguage;component/StringResource_en-US.xaml",
                                            UriKind.RelativeOrAbsolute);
                IsKorean = false;
            }

            return lang_dic;
        }

        /// <summary>
        /// The cast throws if the key maps to a value that is not a string.
        /// </summary>
        public string Res2Str(String key)
        {
            if (lang_dic != null)
                return (string)lang_dic[key];
            else
                return "";
        }
    }
}

using System.Windows;
using XLanguage;

namespace HVACMonitor
{
    /// <summary>The program's start.</summary>
    public partial class App : Application
    {
        /// <summary>
        /// Applies the Language resource before StartupUri's main window is created, and with it
        /// XProtocolManager, which loads the protocol catalogue of the language XLang holds.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            string language = (string)FindResource("Language");
            if (!string.IsNullOrEmpty(language))
                XLang.Instance.GetLanguageDictionary(language);
            base.OnStartup(e);
        }
    }
}

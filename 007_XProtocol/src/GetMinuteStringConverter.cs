using XLanguage;

namespace XProtocol
{
    /// <summary>
    /// A time in minutes with the language's unit text
    /// appended (Res2Str("minute"), as the views' setup dialogs name the unit).
    /// </summary>
    public class GetMinuteStringConverter : UnitStringConverter
    {
        protected override string Unit
        {
            get { return XLang.Instance.Res2Str("minute"); }
        }
    }
}

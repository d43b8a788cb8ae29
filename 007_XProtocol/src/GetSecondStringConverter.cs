using XLanguage;

namespace XProtocol
{
    /// <summary>
    /// A time in seconds with the language's unit text
    /// appended (Res2Str("sec"), as the views' setup dialogs name the unit).
    /// </summary>
    public class GetSecondStringConverter : UnitStringConverter
    {
        protected override string Unit
        {
            get { return XLang.Instance.Res2Str("sec"); }
        }
    }
}

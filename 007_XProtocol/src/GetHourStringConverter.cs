using XLanguage;

namespace XProtocol
{
    /// <summary>
    /// A time in hours with the language's unit text
    /// appended (Res2Str("hours"), as the views' setup dialogs name the unit).
    /// </summary>
    public class GetHourStringConverter : UnitStringConverter
    {
        protected override string Unit
        {
            get { return XLang.Instance.Res2Str("hours"); }
        }
    }
}

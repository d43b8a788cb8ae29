using XLanguage;

namespace XProtocol
{
    /// <summary>
    /// New file (not in the first commit). A time in hours with the language's unit text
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

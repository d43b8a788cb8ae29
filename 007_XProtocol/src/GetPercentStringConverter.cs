namespace XProtocol
{
    /// <summary>
    /// A rate with "%" appended.
    /// </summary>
    public class GetPercentStringConverter : UnitStringConverter
    {
        protected override string Unit
        {
            get { return "%"; }
        }
    }
}

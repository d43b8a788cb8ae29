namespace XProtocol
{
    /// <summary>
    /// New file (not in the first commit). A rate with "%" appended.
    /// </summary>
    public class GetPercentStringConverter : UnitStringConverter
    {
        protected override string Unit
        {
            get { return "%"; }
        }
    }
}

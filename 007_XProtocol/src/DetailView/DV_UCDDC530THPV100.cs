/*
 * Declares private nested types for a WPF detail view partial class: two enums and four delegate
 * signatures whose parameters are a Border, a RowDefinition, a bool or five doubles.
 */
using System.Windows.Controls;
using System.Windows.Markup;

namespace XProtocol.DetailView
{
  public partial class DV_UCDDC530THPV100 : BaseDetailView, IComponentConnector
  {
    /// <summary>
    /// With no explicit values, mul0 is 0 and mul01 is 1.
    /// </summary>
    private enum Emulty
    {
      mul0,
      mul01,
    }

    private enum Eunit
    {
      tem,
      per,
      co2,
      step,
      sec,
      hour,
      min,
      count,
      hours,
      unused,
      level,
      current,
      high_pressure,
    }

    private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);

    private delegate void ShowValuesPanelDelegate(RowDefinition rdef, bool bShow);

    private delegate void UPdateRemoteVisibility(bool bVal);

    /// <summary>
    /// Each call carries exactly five doubles as separate parameters.
    /// </summary>
    private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5);
  }
}

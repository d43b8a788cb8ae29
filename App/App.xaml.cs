using System.Windows;

namespace HVACMonitor
{
    /// <summary>The program's start.</summary>
    public partial class App : Application
    {
    }
}

using System.Windows;

namespace App
{
    /// <summary>The program's start.</summary>
    public partial class App : Application
    {
    }
}

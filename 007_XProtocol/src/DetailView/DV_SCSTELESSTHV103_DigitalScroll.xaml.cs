/*
 * Code-behind for a detail view whose constructor, in this part, only loads its XAML-defined
 * layout.
 */
using System.Windows;
using System.Windows.Controls;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;



namespace XProtocol.DetailView
{
    public partial class DV_SCSteplessTHV103 : BaseDetailView
    {
        #region Constructor
        public DV_SCSteplessTHV103()
        {
            // Creates the XAML-declared child elements, which are unset before this call.
            InitializeComponent();
        }
        #endregion Constructor
    }
}

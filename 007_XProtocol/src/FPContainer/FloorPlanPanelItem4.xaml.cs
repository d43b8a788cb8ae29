/*
 * User control exposing an item name, a value, a unit and a font size measure as dependency
 * properties that its XAML binds to. The constructor makes the control its own DataContext and
 * starts the three strings as empty, so a new instance shows blanks until a parent provides
 * values.
 */
using System.Windows;
using System.Windows.Controls;
using XLanguage;

namespace XProtocol.FPContainer
{
    public partial class FloorPlanPanelItem4 : UserControl
    {

        public string ItemName
        {
            get { return (string)GetValue(ItemNameProperty); }
            set { SetValue(ItemNameProperty, value); }
        }

        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
        public string ValueUnit
        {
            get { return (string)GetValue(ValueUnitProperty); }
            set { SetValue(ValueUnitProperty, value); }
        }

        public double FontMeasure
        {
            get { return (double)GetValue(FontMeasureProperty); }
            set { SetValue(FontMeasureProperty, value); }
        }

        public static readonly DependencyProperty ItemNameProperty = DependencyProperty.Register("ItemName", typeof(string), typeof(FloorPlanPanelItem4)
            , new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(string), typeof(FloorPlanPanelItem4)
            , new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty ValueUnitProperty = DependencyProperty.Register("ValueUnit", typeof(string), typeof(FloorPlanPanelItem4)
            , new FrameworkPropertyMetadata(null));

        /// <summary>
        /// This default of 50.0 equals FONT_DEFAULT_MEASURE but does not read it, so changes to
        /// that static field do not affect the default.
        /// </summary>
        public static readonly DependencyProperty FontMeasureProperty = DependencyProperty.Register("FontMeasure", typeof(double), typeof(FloorPlanPanelItem4)
            , new FrameworkPropertyMetadata(50.0));

        public static double FONT_DEFAULT_MEASURE = 50.0;

        public FloorPlanPanelItem4()
        {
            InitializeComponent();
            Resources.MergedDictionaries.Add(XLang.Instance.GetLanguageDictionary());
            // Overrides the inherited DataContext, so bindings that a parent declares on this
            // element without an explicit source resolve against this control instead of the
            // parent's data.
            DataContext = this;
            // Empty strings set here as local values replace the registered null defaults; a
            // parent setting or binding these later still wins.
            ItemName = string.Empty;
            Value = string.Empty;
            ValueUnit = string.Empty;
        }
    }
}

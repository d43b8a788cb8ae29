/*
 * Defines one name, value and unit display whose font measure can be adjusted. It exposes these as
 * dependency properties so its XAML can bind to them. The panel sets them directly on the front
 * and back instances.
 */
using System.Windows;
using System.Windows.Controls;

namespace XProtocol.FPContainer
{
    /// <summary>
    /// Interaction logic for FloorPlanPanelItem.xaml
    /// </summary>
    public partial class FloorPlanPanelItem : UserControl
    {
        /// <summary>
        /// Each property is registered with null as its default. The constructor then replaces that
        /// default with an empty string.
        /// </summary>
        public static readonly DependencyProperty ItemNameProperty = DependencyProperty.Register(
            "ItemName",
            typeof(string),
            typeof(FloorPlanPanelItem),
            new FrameworkPropertyMetadata(null));
        public string ItemName
        {
            get { return (string)GetValue(ItemNameProperty); }
            set { SetValue(ItemNameProperty, value); }
        }

        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value",
            typeof(string),
            typeof(FloorPlanPanelItem),
            new FrameworkPropertyMetadata(null));
        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public static readonly DependencyProperty ValueUnitProperty = DependencyProperty.Register(
             "ValueUnit",
             typeof(string),
             typeof(FloorPlanPanelItem),
             new FrameworkPropertyMetadata(null));
        public string ValueUnit
        {
            get { return (string)GetValue(ValueUnitProperty); }
            set { SetValue(ValueUnitProperty, value); }
        }

        /// <summary>
        /// The default of 50 matches FONT_DEFAULT_MEASURE, which the panel uses when an entry's
        /// measure is zero.
        /// </summary>
        public static readonly DependencyProperty FontMeasureProperty = DependencyProperty.Register(
            "FontMeasure",
            typeof(double),
            typeof(FloorPlanPanelItem),
            new FrameworkPropertyMetadata(50.0));
        public double FontMeasure
        {
            get { return (double)GetValue(FontMeasureProperty); }
            set { SetValue(FontMeasureProperty, value); }
        }

        public static double FONT_DEFAULT_MEASURE = 50;

        /// <summary>
        /// Constructor
        /// </summary>
        public FloorPlanPanelItem()
        {
            InitializeComponent();
            // Merges the current language resources so the item's XAML can look them up.
            this.Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());
            // Sets the data context to the item itself, so bindings in its XAML resolve against
            // ItemName, Value, ValueUnit and FontMeasure.
            this.DataContext = this;

            // Empty strings replace the registered null defaults before any data arrives.
            ItemName = string.Empty;
            Value = string.Empty;
            ValueUnit = string.Empty;
        }
    }
}

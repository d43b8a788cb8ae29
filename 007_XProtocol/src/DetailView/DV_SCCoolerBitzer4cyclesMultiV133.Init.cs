/*
 * Code-behind for a WPF detail view: both constructors build the XAML elements and then call Init,
 * and the device constructor also keeps the controller and shows its name. The remaining helpers
 * show or hide elements and expand or collapse grid rows. Each helper checks whether the caller is
 * on the element's UI thread. If not, it re-posts itself through that element's Dispatcher, so
 * worker threads can call it.
 */
using System.Windows;
using System.Windows.Controls;
using XControls;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_SCCoolerBitzer4cyclesMultiV133.xaml
    /// </summary>
    public partial class DV_SCCoolerBitzer4cyclesMultiV133 : BaseDetailView
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DV_SCCoolerBitzer4cyclesMultiV133()
        {
            // InitializeComponent creates the XAML-declared elements, so it must run before Init
            // or anything else that touches named controls.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Constructor with device
        /// </summary>
        /// <param name="ctrl">Controller</param>
        /// <param name="controllerName">Controller name</param>
        public DV_SCCoolerBitzer4cyclesMultiV133(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            // The controller is stored before the name is written and before Init runs, so code
            // reached from those calls already sees it.
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }

        /// <summary>
        /// 封装线程访问方法，用来隐藏、显示
        /// </summary>
        /// <param name="el">UI元素</param>
        /// <param name="el2">UI元素</param>
        /// <param name="el3">UI元素</param>
        /// <param name="el4">UI元素</param>
        /// <param name="b">隐藏、显示</param>
        public void ShowUI(UIElement el, UIElement el2, UIElement el3, UIElement el4, bool b)
        {
            // Only el's thread is checked, but all four elements are then set on that thread, so
            // WPF requires el2 to el4 to belong to the same Dispatcher as el.
            if (el.CheckAccess())
            {
                if (b)
                {
                    el.Visibility = Visibility.Visible;
                    el2.Visibility = Visibility.Visible;
                    el3.Visibility = Visibility.Visible;
                    el4.Visibility = Visibility.Visible;
                }
                else
                {
                    // Hidden keeps each element's layout space; only its rendering disappears.
                    el.Visibility = Visibility.Hidden;
                    el2.Visibility = Visibility.Hidden;
                    el3.Visibility = Visibility.Hidden;
                    el4.Visibility = Visibility.Hidden;
                }
            }
            else
                el.Dispatcher.BeginInvoke(new ShowUIDelegate(ShowUI), el, el2, el3, el4, b);
        }

        /// <summary>
        /// 封装线程访问方法，用来隐藏、显示
        /// </summary>
        /// <param name="tp">UI元素</param>
        /// <param name="b">隐藏、显示</param>
        public void ShowUI1(UIElement tp, bool b)
        {
            // This is the single-element form of ShowUI, with the same rule: it sets the value
            // directly on the owning thread, otherwise it queues a call to itself.
            if (tp.CheckAccess())
            {
                if (b)
                {
                    tp.Visibility = Visibility.Visible;
                }
                else
                {
                    tp.Visibility = Visibility.Hidden;
                }
            }
            else
                tp.Dispatcher.BeginInvoke(new ShowUIDelegate1(ShowUI1), tp, b);
        }

        /// <summary>
        /// 封装线程访问方法，用来设置RowDefinition的Height
        /// </summary>
        /// <param name="rdf">UI元素</param>
        /// <param name="bShow">隐藏、显示</param>
        private void ShowSensorRowDefinition(RowDefinition rdf, RowDefinition rdf1, RowDefinition rdf2, RowDefinition rdf3, RowDefinition rdf4, RowDefinition rdf6, RowDefinition rdf7, RowDefinition rdf8, RowDefinition rdf9, RowDefinition rdf10, RowDefinition rdf11, TextBlock txt, bool bShow)
        {
            // The thread check uses rdf alone, so every row definition and the TextBlock must
            // share rdf's Dispatcher.
            if (rdf.CheckAccess())
                ShowSensorRowDefinitionCall(rdf, rdf1, rdf2, rdf3, rdf4, rdf6, rdf7, rdf8, rdf9, rdf10, rdf11, txt, bShow);
            else
                rdf.Dispatcher.BeginInvoke(new ResizeCurValuesPanelDelegate1(ShowSensorRowDefinitionCall), rdf, rdf1, rdf2, rdf3, rdf4, rdf6, rdf7, rdf8, rdf9, rdf10, rdf11, txt, bShow);
        }

        /// <summary>
        /// When shown, the eleven rows add up to 282 device-independent pixels: eight rows of 20,
        /// two of 40 and one of 42.
        /// </summary>
        private void ShowSensorRowDefinitionCall(RowDefinition rdf, RowDefinition rdf1, RowDefinition rdf2, RowDefinition rdf3, RowDefinition rdf4, RowDefinition rdf6, RowDefinition rdf7, RowDefinition rdf8, RowDefinition rdf9, RowDefinition rdf10, RowDefinition rdf11, TextBlock txt, bool bShow)
        {
            if (bShow)
            {
                rdf.Height = new GridLength(20);
                rdf1.Height = new GridLength(20);
                rdf2.Height = new GridLength(20);
                rdf3.Height = new GridLength(20);
                rdf4.Height = new GridLength(40);
                rdf6.Height = new GridLength(40);
                rdf7.Height = new GridLength(20);
                rdf8.Height = new GridLength(20);
                rdf9.Height = new GridLength(20);
                rdf10.Height = new GridLength(20);
                rdf11.Height = new GridLength(42);
                txt.Visibility = Visibility.Visible;
            }
            else
            {
                // A height of 0 makes a row take no vertical space, so the rows collapse the
                // section even though the TextBlock is only Hidden.
                rdf.Height = new GridLength(0);
                rdf1.Height = new GridLength(0);
                rdf2.Height = new GridLength(0);
                rdf3.Height = new GridLength(0);
                rdf4.Height = new GridLength(0);
                rdf6.Height = new GridLength(0);
                rdf7.Height = new GridLength(0);
                rdf8.Height = new GridLength(0);
                rdf9.Height = new GridLength(0);
                rdf10.Height = new GridLength(0);
                rdf11.Height = new GridLength(0);
                txt.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// 封装线程访问方法，用来设置RowDefinition的Height
        /// </summary>
        /// <param name="rdf16">UI元素</param>
        /// <param name="bShow">隐藏、显示</param>
        private void ShowSensorRowDefinition3(RowDefinition rdf16, bool bShow)
        {
            // This is the one-row form of ShowSensorRowDefinition: it sets the height directly on
            // the owning thread, otherwise it queues the worker method on rdf16's Dispatcher.
            if (rdf16.CheckAccess())
                ShowSensorRowDefinitionCall3(rdf16, bShow);
            else
                rdf16.Dispatcher.BeginInvoke(new ResizeCurValuesPanelDelegate3(ShowSensorRowDefinitionCall3), rdf16, bShow);
        }

        private void ShowSensorRowDefinitionCall3(RowDefinition rdf16, bool bShow)
        {
            if (bShow)
            {
                // The row gets a fixed 40 pixels when shown and 0 when hidden, which removes its
                // space from the grid entirely.
                rdf16.Height = new GridLength(40);
            }
            else
            {
                rdf16.Height = new GridLength(0);
            }
        }

        /// <summary>
        /// 界面初始化
        /// </summary>
        private void Init()
        {
        }

    }
}

/*
 * A WPF detail view that shows or hides groups of grid rows and elements, always applying each
 * change on the thread that owns the UI. Each ShowSensorRowDefinition variant checks thread access
 * on its first row. On the owning thread it calls its matching Call method directly. From any
 * other thread it queues that method through the row's Dispatcher with BeginInvoke, so the change
 * runs later and the caller does not wait. The Call methods set fixed pixel heights to show rows
 * and a height of zero to remove them from view.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Timers;
using System.Windows.Controls.Primitives;

using Common;


namespace XProtocol.DetailView
{
    public partial class DV_SCCoolerBitzer4cyclesMultiV123 : BaseDetailView
    {
        SCREW_MODEL mScrewType = SCREW_MODEL.NONE;
        public DV_SCCoolerBitzer4cyclesMultiV123()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The controller is stored and the name text is written before Init runs, so anything Init
        /// does can already rely on both.
        /// </summary>
        public DV_SCCoolerBitzer4cyclesMultiV123(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);
            Init();            
        }

        /// <summary>
        /// Only el is tested for thread access, so all four elements are expected to belong to the
        /// same dispatcher. Hidden keeps each element's layout space, unlike Collapsed. When called
        /// off the UI thread, the method re-queues itself with the same arguments; the queued call
        /// then passes the access check and sets the visibility.
        /// </summary>
        public void ShowUI(UIElement el, UIElement el2, UIElement el3, UIElement el4, bool b)
        {
            if (el.CheckAccess())
            {
                if (b)
                {
                    el.Visibility = System.Windows.Visibility.Visible;
                    el2.Visibility = System.Windows.Visibility.Visible;
                    el3.Visibility = System.Windows.Visibility.Visible;
                    el4.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    el.Visibility = System.Windows.Visibility.Hidden;
                    el2.Visibility = System.Windows.Visibility.Hidden;
                    el3.Visibility = System.Windows.Visibility.Hidden;
                    el4.Visibility = System.Windows.Visibility.Hidden;
                }
            }
            else el.Dispatcher.BeginInvoke(new ShowUIDelegate(ShowUI), el, el2, el3, el4, b);
        }


        /// <summary>
        /// Only rdf decides which thread the work runs on. The other ten rows and the text block
        /// are expected to share its dispatcher, and BeginInvoke forwards every argument unchanged
        /// to ShowSensorRowDefinitionCall.
        /// </summary>
        void ShowSensorRowDefinition(System.Windows.Controls.RowDefinition rdf, System.Windows.Controls.RowDefinition rdf1, System.Windows.Controls.RowDefinition rdf2,
            System.Windows.Controls.RowDefinition rdf3, System.Windows.Controls.RowDefinition rdf4, System.Windows.Controls.RowDefinition rdf6, System.Windows.Controls.RowDefinition rdf7, System.Windows.Controls.RowDefinition rdf8, System.Windows.Controls.RowDefinition rdf9, System.Windows.Controls.RowDefinition rdf10, System.Windows.Controls.RowDefinition rdf11, System.Windows.Controls.TextBlock txt, bool bShow)
        {
            if (rdf.CheckAccess())
                ShowSensorRowDefinitionCall(rdf, rdf1, rdf2, rdf3, rdf4, rdf6, rdf7, rdf8, rdf9, rdf10, rdf11, txt, bShow);
            else
                rdf.Dispatcher.BeginInvoke(new ResizeCurValuesPanelDelegate1(ShowSensorRowDefinitionCall), rdf, rdf1, rdf2, rdf3, rdf4, rdf6, rdf7, rdf8, rdf9, rdf10, rdf11, txt, bShow);
        }


        /// <summary>
        /// The single-argument GridLength constructor gives absolute pixel heights. When shown, the
        /// rows add up to 282 pixels: four at 20 (80), two at 40 (160 so far), four more at 20 (240
        /// so far) and one at 42. Hiding sets every row to 0, so the rows take no height, and the
        /// text block is hidden.
        /// </summary>
        void ShowSensorRowDefinitionCall(System.Windows.Controls.RowDefinition rdf, System.Windows.Controls.RowDefinition rdf1, System.Windows.Controls.RowDefinition rdf2,
            System.Windows.Controls.RowDefinition rdf3, System.Windows.Controls.RowDefinition rdf4, System.Windows.Controls.RowDefinition rdf6, System.Windows.Controls.RowDefinition rdf7, 
            System.Windows.Controls.RowDefinition rdf8, System.Windows.Controls.RowDefinition rdf9, System.Windows.Controls.RowDefinition rdf10, System.Windows.Controls.RowDefinition rdf11, System.Windows.Controls.TextBlock txt, bool bShow)
        {
            if (bShow)
            {
                rdf.Height = new System.Windows.GridLength(20); rdf1.Height = new System.Windows.GridLength(20); rdf2.Height = new System.Windows.GridLength(20); rdf3.Height = new System.Windows.GridLength(20);
                rdf4.Height = new System.Windows.GridLength(40); rdf6.Height = new System.Windows.GridLength(40); rdf7.Height = new System.Windows.GridLength(20); rdf8.Height = new System.Windows.GridLength(20); rdf9.Height = new System.Windows.GridLength(20);
                rdf10.Height = new System.Windows.GridLength(20); rdf11.Height = new System.Windows.GridLength(42);
                txt.Visibility = Visibility.Visible;
            }
            else
            {
                rdf.Height = new System.Windows.GridLength(0); rdf1.Height = new System.Windows.GridLength(0); rdf2.Height = new System.Windows.GridLength(0); rdf3.Height = new System.Windows.GridLength(0);
                rdf4.Height = new System.Windows.GridLength(0); rdf6.Height = new System.Windows.GridLength(0); rdf7.Height = new System.Windows.GridLength(0); rdf8.Height = new System.Windows.GridLength(0); rdf9.Height = new System.Windows.GridLength(0);
                rdf10.Height = new System.Windows.GridLength(0); rdf11.Height = new System.Windows.GridLength(0);
                txt.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Works the same way as ShowSensorRowDefinition: rdf12 chooses between a direct call and a
        /// queued call on the dispatcher for the four-row group.
        /// </summary>
        void ShowSensorRowDefinition2(System.Windows.Controls.RowDefinition rdf12, System.Windows.Controls.RowDefinition rdf13,
            System.Windows.Controls.RowDefinition rdf14, System.Windows.Controls.RowDefinition rdf15, bool bShow)
        {
            if (rdf12.CheckAccess())
                ShowSensorRowDefinitionCall2(rdf12, rdf13, rdf14, rdf15, bShow);
            else
                rdf12.Dispatcher.BeginInvoke(new ResizeCurValuesPanelDelegate2(ShowSensorRowDefinitionCall2), rdf12, rdf13, rdf14, rdf15, bShow);
        }


        /// <summary>
        /// Shown, the four rows take 35 pixels each, 140 in total. Hidden, each row drops to 0.
        /// </summary>
        void ShowSensorRowDefinitionCall2(System.Windows.Controls.RowDefinition rdf12, System.Windows.Controls.RowDefinition rdf13,
            System.Windows.Controls.RowDefinition rdf14, System.Windows.Controls.RowDefinition rdf15, bool bShow)
        {
            if (bShow)
            {
                rdf12.Height = new System.Windows.GridLength(35); rdf13.Height = new System.Windows.GridLength(35); rdf14.Height = new System.Windows.GridLength(35); rdf15.Height = new System.Windows.GridLength(35);
            }
            else
            {
                rdf12.Height = new System.Windows.GridLength(0); rdf13.Height = new System.Windows.GridLength(0); rdf14.Height = new System.Windows.GridLength(0); rdf15.Height = new System.Windows.GridLength(0);
            }
        }

        /// <summary>
        /// Single-row version of the same thread-access check and dispatch pattern.
        /// </summary>
        void ShowSensorRowDefinition3(System.Windows.Controls.RowDefinition rdf16, bool bShow)
        {
            if (rdf16.CheckAccess())
                ShowSensorRowDefinitionCall3(rdf16, bShow);
            else
                rdf16.Dispatcher.BeginInvoke(new ResizeCurValuesPanelDelegate3(ShowSensorRowDefinitionCall3), rdf16, bShow);
        }


        /// <summary>
        /// This row is 40 pixels tall when shown and 0 when hidden.
        /// </summary>
        void ShowSensorRowDefinitionCall3(System.Windows.Controls.RowDefinition rdf16, bool bShow)
        {
            if (bShow)
            {
                rdf16.Height = new System.Windows.GridLength(40);
            }
            else
            {
                rdf16.Height = new System.Windows.GridLength(0);
            }
        }


        /// <summary>
        /// Both constructors call Init last, after InitializeComponent. It currently does nothing.
        /// </summary>
        private void Init()
        {
        }
    }

}

/*
 * Sets up a detail view for a controller and lets callers show or hide its parts from any thread.
 * The second constructor stores the controller and shows its name before Init runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SCCoolerBitzer34cyclesMultiCyvitixV103.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCCoolerBitzer34cyclesMultiCyvitixV103 : BaseDetailView
    {
        private CONTROL_TYPE mControlType = CONTROL_TYPE.NONE;
        private SCREW_MODEL mScrewType = SCREW_MODEL.NONE;
        public DV_SCCoolerBitzer34cyclesMultiCyvitixV103()
        {
            InitializeComponent();
            Init();
        }
        public DV_SCCoolerBitzer34cyclesMultiCyvitixV103(Common.Controller ctrl, String controllerName)
        {
            InitializeComponent();

            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }

        public void ShowUI(UIElement el, Boolean b)
        {
            // On the owning UI thread the change applies at once. From another thread, BeginInvoke
            // queues a call to this method on the element's dispatcher.
            if (el.CheckAccess())
                el.Visibility = b ? Visibility.Visible : Visibility.Collapsed;
            else
                el.Dispatcher.BeginInvoke(new ShowUIDelegate(ShowUI), new Object[] { el, b });
        }

        private void ShowGrid(RowDefinition control, Boolean b)
        {
            // A visible row is a fixed 45 pixels high. A hidden row gets zero height, so its space
            // collapses.
            if (control.CheckAccess())
                control.Height = new GridLength(b ? 45 : 0);
            else
            {
                // BeginInvoke returns before the height changes, so callers cannot rely on the row
                // being resized yet.
                control.Dispatcher.BeginInvoke(new ShowGridDelegate(ShowGrid), new Object[] { control, b });
            }
        }

        private void Init()
        {

        }
    }
}

/*
 * Shows a floor-plan panel that exposes six fan-state slots and a count as bindable dependency
 * properties, and otherwise relays user gestures to its FloorPlanPanel base. Keyboard Delete,
 * double-click and the context-menu size and align commands are each forwarded through the base
 * CallOn methods, with this panel as sender. Hovering builds a tooltip that mirrors the panel
 * itself, and leaving clears it. The system and output item overrides keep no state, so the
 * setters do nothing and the getters report false for any index.
 */
namespace XProtocol.FPContainer.Panels
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Input;
    using XControls;
    using System.Windows.Shapes;

    public partial class HV_BFU3StepControlV100 : FloorPlanPanel
    {
        /// <summary>
        /// Registered with empty metadata, so an unset BFU1 reads as the enum's zero value and a
        /// change raises no callback; BFU2 to BFU6 follow the same pattern.
        /// </summary>
        public static readonly DependencyProperty BFU1Property = DependencyProperty.Register("BFU1", typeof(FAN_STATE), typeof(HV_BFU3StepControlV100), new PropertyMetadata());
        public FAN_STATE BFU1
        {
            get { return (FAN_STATE)GetValue(BFU1Property); }
            set { SetValue(BFU1Property, value); }
        }
        public static readonly DependencyProperty BFU2Property = DependencyProperty.Register("BFU2", typeof(FAN_STATE), typeof(HV_BFU3StepControlV100), new PropertyMetadata());
        public FAN_STATE BFU2
        {
            get { return (FAN_STATE)GetValue(BFU2Property); }
            set { SetValue(BFU2Property, value); }
        }
        public static readonly DependencyProperty BFU3Property = DependencyProperty.Register("BFU3", typeof(FAN_STATE), typeof(HV_BFU3StepControlV100), new PropertyMetadata());
        public FAN_STATE BFU3
        {
            get { return (FAN_STATE)GetValue(BFU3Property); }
            set { SetValue(BFU3Property, value); }
        }
        public static readonly DependencyProperty BFU4Property = DependencyProperty.Register("BFU4", typeof(FAN_STATE), typeof(HV_BFU3StepControlV100), new PropertyMetadata());
        public FAN_STATE BFU4
        {
            get { return (FAN_STATE)GetValue(BFU4Property); }
            set { SetValue(BFU4Property, value); }
        }
        public static readonly DependencyProperty BFU5Property = DependencyProperty.Register("BFU5", typeof(FAN_STATE), typeof(HV_BFU3StepControlV100), new PropertyMetadata());
        public FAN_STATE BFU5
        {
            get { return (FAN_STATE)GetValue(BFU5Property); }
            set { SetValue(BFU5Property, value); }
        }
        public static readonly DependencyProperty BFU6Property = DependencyProperty.Register("BFU6", typeof(FAN_STATE), typeof(HV_BFU3StepControlV100), new PropertyMetadata());
        public FAN_STATE BFU6
        {
            get { return (FAN_STATE)GetValue(BFU6Property); }
            set { SetValue(BFU6Property, value); }
        }
        /// <summary>
        /// Unset, BFUQty reads 0, and no validation is registered, so negative values or values
        /// above six are stored as given.
        /// </summary>
        public static readonly DependencyProperty BFUQtyProperty = DependencyProperty.Register("BFUQty", typeof(int), typeof(HV_BFU3StepControlV100), new PropertyMetadata());
        public int BFUQty
        {
            get { return (int)GetValue(BFUQtyProperty); }
            set { SetValue(BFUQtyProperty, value); }
        }

        public HV_BFU3StepControlV100()
        {
            // Must run before root or any other named element is touched, since it loads the
            // markup half of this partial class.
            InitializeComponent();
        }

        public override void InitUI()
        {
        }

        public override double GetRootWidth()
        {
            // Comes from root's Width as set, so layout code sees the declared size rather than a
            // measured one.
            return root.Width;
        }

        public override double GetRootHeight()
        {
            return root.Height;
        }

        public override void LayoutUpdate()
        {
        }

        public override void SetSystemItem(int index, string name)
        {
        }

        public override void SetSystemState(int index, bool bOn)
        {
        }

        /// <summary>
        /// Returns false for every index, including out-of-range ones, because nothing is stored by
        /// SetSystemState.
        /// </summary>
        public override bool GetSystemState(int index)
        {
            return false;
        }

        public override void SetOutputItem(int index, string name)
        {
        }

        public override void SetOutputState(int index, bool bOn)
        {
        }

        public override bool GetOutputState(int index)
        {
            return false;
        }

        private void UserControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Caught in the tunnelling preview so Delete is seen before any child control can
            // consume it; marking it handled also stops the matching KeyDown. Other keys pass
            // through untouched.
            if (e.Key == Key.Delete)
            {
                CallOnDelete(this, null);
                e.Handled = true;
            }
        }

        private void UserControl_MouseEnter(object sender, MouseEventArgs e)
        {
            // A new tooltip is built on each entry, so it shows the panel as it looks at that
            // moment.
            ToolTip = CreateTooltip();
        }

        private void UserControl_MouseLeave(object sender, MouseEventArgs e)
        {
            // Clearing it means the next entry builds a fresh tooltip instead of reusing this one.
            ToolTip = null;
        }

        private Rectangle CreateTooltip()
        {
            Rectangle rect = new Rectangle();
            //  提示信息框
            //  默认宽高
            rect.Width = 300d;
            rect.Height = 115d;
            // The VisualBrush paints this live panel stretched to fill the box by default: a 150
            // by 50 panel appears scaled 2 times wide and 2.3 times tall in the 300 by 115
            // rectangle.
            VisualBrush bru = new VisualBrush(this);
            rect.Fill = bru;
            // 要返回绘图对象
            return rect;
        }

        private void ctxSetSameSize_Click(object sender, RoutedEventArgs e)
        {
            CallOnSetSizeLikeThis(this, null);
        }

        private void ctxAlignLeft_Click(object sender, RoutedEventArgs e)
        {
            // The align handlers differ only in the AlignType they pass; the alignment itself
            // happens wherever CallOnAlign routes the request.
            CallOnAlign(this, new PanelAlignEventArgs(PanelAlignEventArgs.AlignType.LEFT));
        }

        private void ctxAlignCenter_Click(object sender, RoutedEventArgs e)
        {
            CallOnAlign(this, new PanelAlignEventArgs(PanelAlignEventArgs.AlignType.CENTER));
        }

        private void ctxAlignRight_Click(object sender, RoutedEventArgs e)
        {
            CallOnAlign(this, new PanelAlignEventArgs(PanelAlignEventArgs.AlignType.RIGHT));
        }

        private void ctxAlignTop_Click(object sender, RoutedEventArgs e)
        {
            CallOnAlign(this, new PanelAlignEventArgs(PanelAlignEventArgs.AlignType.TOP));
        }

        private void ctxAlignMiddle_Click(object sender, RoutedEventArgs e)
        {
            CallOnAlign(this, new PanelAlignEventArgs(PanelAlignEventArgs.AlignType.MIDDLE));
        }

        private void ctxAlignBottom_Click(object sender, RoutedEventArgs e)
        {
            CallOnAlign(this, new PanelAlignEventArgs(PanelAlignEventArgs.AlignType.BOTTOM));
        }

        private void UserControl_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Forwarded without setting Handled, so parent elements still receive the
            // double-click.
            CallOnDoubleClick(this, null);
        }
    }
}

/*
 * Shows a panel that cycles through the entries of ValueList, one every three seconds, by
 * alternating two FloorPlanPanelItem views (front and back) and scaling one out and the other in.
 * It also drives four status indicators and sixteen output indicators by 1-based index, and
 * LayoutUpdate hides the value, status and output areas when they have nothing to show. The timer
 * tick reads the shared fields bFirst and nFlipPointer, and Flip reads them too, so the panel
 * advances one step per tick. Keyboard, mouse, double-click and context-menu events are passed to
 * the base class through its CallOn methods.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;
using XControls;

namespace XProtocol.FPContainer
{
    /// <summary>
    /// Interaction logic for DefaultFloorPlanPanel.xaml
    /// </summary>
    public partial class DefaultFloorPlanPanel : FloorPlanPanel
    {
        /// <summary>
        /// Fires every three seconds on the UI thread. Each tick updates the shown value and
        /// reapplies the output titles.
        /// </summary>
        private DispatcherTimer flipTimer = null;

        /// <summary>
        /// Picks which view receives the next value. When true, front is filled and animated in and
        /// back scales out. Flip inverts it after each step.
        /// </summary>
        private bool bFirst = true;
        /// <summary>
        /// Index into ValueList of the entry shown on the next tick. The tick moves it forward to
        /// the next enabled entry.
        /// </summary>
        private int nFlipPointer = 0;

        //View Change animation for flip
        private DoubleAnimation outAnimation = null;
        /// <summary>
        /// Both animations are created once and reused. FlipLayout points them at new targets by
        /// name on every flip.
        /// </summary>
        private DoubleAnimation inAnimation = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public DefaultFloorPlanPanel()
        {
            // Has to run before the timer starts, because the tick handler uses the named elements
            // that the XAML creates.
            InitializeComponent();

            //Changing view animation
            outAnimation = new DoubleAnimation(1.0, 0.0, TimeSpan.FromMilliseconds(200));
            // Both animations run over 200 ms on ScaleY; the out animation goes from 1 to 0 and
            // the in animation from 0 to 1.
            inAnimation = new DoubleAnimation(0.0, 1.0, TimeSpan.FromMilliseconds(200));
            // Delays the in animation until the out animation has finished, so one flip takes 400
            // ms and the two views never grow at the same time.
            inAnimation.BeginTime = TimeSpan.FromMilliseconds(200);

            //Flipping item value per 3 seconds
            flipTimer = new DispatcherTimer();
            // Three seconds per value. With 4 enabled entries, a full cycle takes 12 seconds.
            flipTimer.Interval = new TimeSpan(0, 0, 3);
            flipTimer.Tick += flipTimer_Tick;
            // Starts ticking before the panel is loaded. After an Unloaded stop, the Loaded
            // handler restarts it, so the panel stops cycling while it is out of the visual tree.
            flipTimer.Start();
            Loaded += (s, e) => flipTimer.Start();
            Unloaded += (s, e) => flipTimer.Stop();
        }

        /// <summary>
        /// Nothing to prepare here. The layout comes from the XAML and from LayoutUpdate.
        /// </summary>
        public override void InitUI()
        {
            ;
        }

        /// <summary>
        /// Returns the Width declared on root, not the rendered ActualWidth. In WPF, a Width that
        /// was never set reads as NaN.
        /// </summary>
        public override double GetRootWidth()
        {
            return root.Width;
        }

        public override double GetRootHeight()
        {
            return root.Height;
        }

        private System.Windows.GridLength gridlen_star_0 = new GridLength(0, GridUnitType.Star);
        private System.Windows.GridLength gridlen_star_1 = new GridLength(1, GridUnitType.Star);
        /// <summary>
        /// Sizes three parts of the grid with star lengths. 0* takes no space and 1* shares the
        /// space that is left. The value column stays visible only if at least one entry is
        /// enabled. The status row needs a nonempty status title, and the output row needs a
        /// nonempty output name. The outer output column hides only when both rows are hidden.
        /// </summary>
        public override void LayoutUpdate()
        {
            // An empty list collapses the value column without looking at Enabled.
            if (ValueList.Count == 0)
            {
                keyContainer.Width = new GridLength(0, GridUnitType.Star);
            }
            else
            {
                int nCnt = 0;
                foreach (var pair in ValueList)
                {
                    if (pair.Value.Enabled) nCnt++;
                }

                // Counts only enabled entries. With 3 entries that are all disabled, nCnt is 0 and
                // the column collapses just as for an empty list.
                if(nCnt > 0)
                {
                    keyContainer.Width = new GridLength(1, GridUnitType.Star);
                }
                else
                {
                    keyContainer.Width = new GridLength(0, GridUnitType.Star);
                }
            }

            bool bStatusExist = true;
            bool bOutputExist = true;

            // A status counts as present only when it has a nonempty title, and SetSystemItem sets
            // those titles.
            if (string.IsNullOrEmpty(status1.Title) && string.IsNullOrEmpty(status2.Title) &&
                string.IsNullOrEmpty(status3.Title) && string.IsNullOrEmpty(status4.Title))
                bStatusExist = false;

            // Checks the stored names, not the output controls' Title. Each tick copies these
            // names into the titles, so the names are the source of truth.
            if (string.IsNullOrEmpty(_output1Name) &&
                 string.IsNullOrEmpty(_output2Name) &&
                 string.IsNullOrEmpty(_output3Name) &&
                 string.IsNullOrEmpty(_output4Name) &&
                 string.IsNullOrEmpty(_output5Name) &&
                 string.IsNullOrEmpty(_output6Name) &&
                 string.IsNullOrEmpty(_output7Name) &&
                 string.IsNullOrEmpty(_output8Name) &&

                 string.IsNullOrEmpty(_output9Name) &&
                 string.IsNullOrEmpty(_output10Name) &&
                 string.IsNullOrEmpty(_output11Name) &&
                 string.IsNullOrEmpty(_output12Name) &&
                 string.IsNullOrEmpty(_output13Name) &&
                 string.IsNullOrEmpty(_output14Name) &&
                 string.IsNullOrEmpty(_output15Name) &&
                 string.IsNullOrEmpty(_output16Name))
                bOutputExist = false;

            // Example: no status titles, but output 3 is named. The column stays at 1*, the upper
            // row gets 0*, and the lower row gets 1*.
            if (!bStatusExist && !bOutputExist) outContainer.Width = new GridLength(0, GridUnitType.Star);
            else outContainer.Width = new GridLength(1, GridUnitType.Star);

            if (bStatusExist) subOutContUp.Height = new GridLength(1, GridUnitType.Star);
            else subOutContUp.Height = new GridLength(0, GridUnitType.Star);

            if (bOutputExist) subOutContDown.Height = new GridLength(1, GridUnitType.Star);
            else subOutContDown.Height = new GridLength(0, GridUnitType.Star);
        }


        #region Flip

        /// <summary>
        /// To flip item on each timer tick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void flipTimer_Tick(object sender, EventArgs e)
        {
            //If the count of value exists
            if (ValueList.Count() >= 2)
            {
                //Take the list of value containers
                //Items in here will be converted to front item, or back item
                var item = ValueList.ElementAt(nFlipPointer);

                // Only the view chosen by bFirst gets new data. The other view keeps the previous
                // entry while it scales out.
                FloorPlanPanelItem target = null;

                //Set the front item as item data
                if (bFirst)
                    target = front;
                else
                    target = back;

                // Copies name, value and unit from the entry at nFlipPointer. Enabled is not
                // checked here; only the scan below skips disabled entries.
                target.ItemName = item.Value.Name;
                target.Value = item.Value.Value;
                target.ValueUnit = item.Value.Unit;

                //If the font measure value is zero, set default value
                if (item.Value.FontMeasure == 0)
                    target.FontMeasure = FloorPlanPanelItem.FONT_DEFAULT_MEASURE;
                else
                    target.FontMeasure = item.Value.FontMeasure;

                //Now flip the item view
                Flip();

                //Scan for finding next available content
                int arg = 0;
                // Moves the pointer to the next enabled entry and wraps at the end. Example with 3
                // entries, enabled as [yes, no, yes], starting at 0: the pointer goes to 1
                // (disabled, arg 1) and then to 2 (enabled), so the next tick shows entry 2. After
                // that it wraps to 0. If every entry is disabled, arg reaches Count after Count
                // steps and the pointer resets to 0.
                while (true)
                {
                    nFlipPointer++;
                    if (nFlipPointer >= ValueList.Count())
                        nFlipPointer = 0;

                    if (ValueList.ElementAt(nFlipPointer).Value.Enabled)
                        break;

                    arg++;
                    if (arg >= ValueList.Count())
                    {
                        nFlipPointer = 0;
                        break;
                    }
                }
            }
            else if(ValueList.Count() == 1)
            {
                // With exactly one entry, nothing flips: front simply shows it on every tick,
                // whether or not it is enabled.
                front.ItemName = ValueList.ElementAt(0).Value.Name;
                front.Value = ValueList.ElementAt(0).Value.Value;
                front.ValueUnit = ValueList.ElementAt(0).Value.Unit;
                // Here any measure not above zero falls back to the default. The multi-entry
                // branch replaces only a measure of exactly zero.
                if (ValueList.ElementAt(0).Value.FontMeasure > 0)
                    front.FontMeasure = ValueList.ElementAt(0).Value.FontMeasure;
                else
                    front.FontMeasure = FloorPlanPanelItem.FONT_DEFAULT_MEASURE;
            }
            else
            {
                // With no entries, both views show a dash. That way the view that is hidden now
                // does not bring back old data when the next flip shows it.
                front.ItemName = "";
                front.Value = "-";
                front.ValueUnit = "";
                back.ItemName = "";
                back.Value = "-";
                back.ValueUnit = "";
            }

            //set output item Title
            output1.ToolTip = output1.Title = _output1Name;
            // Each tick copies the stored output names back into Title and ToolTip, so the
            // controls match the names even if something else changed them.
            output2.ToolTip = output2.Title = _output2Name;
            output3.ToolTip = output3.Title = _output3Name;
            output4.ToolTip = output4.Title = _output4Name;
            output5.ToolTip = output5.Title = _output5Name;
            output6.ToolTip = output6.Title = _output6Name;
            output7.ToolTip = output7.Title = _output7Name;
            output8.ToolTip = output8.Title = _output8Name;

            output9.ToolTip = output9.Title = _output9Name;
            output10.ToolTip = output10.Title = _output10Name;
            output11.ToolTip = output11.Title = _output11Name;
            output12.ToolTip = output12.Title = _output12Name;
            output13.ToolTip = output13.Title = _output13Name;
            output14.ToolTip = output14.Title = _output14Name;
            output15.ToolTip = output15.Title = _output15Name;
            output16.ToolTip = output16.Title = _output16Name;
        }

        /// <summary>
        /// An animation for flipping item
        /// </summary>
        private void Flip()
        {
            // The view that bFirst just chose to fill is the destination. When bFirst is true,
            // front was filled, so back scales out and front scales in.
            if (!bFirst)
                FlipLayout(front, back);
            else
                FlipLayout(back, front);

            // Toggling after the animation starts means the next tick fills the view that just
            // scaled out.
            bFirst = !bFirst;
        }

        private void FlipLayout(UIElement src, UIElement des)
        {
            if (src == null || des == null)
                return;

            //https://stackoverflow.com/questions/9164939/wpf-animate-control-to-fade-out
            Storyboard flipAnimationStoryboard = new Storyboard();
            // The property path is set on the storyboard, and both child animations inherit it.
            // Each one animates the ScaleY of its target's RenderTransform.
            Storyboard.SetTargetProperty(flipAnimationStoryboard, new PropertyPath("(UIElement.RenderTransform).(ScaleTransform.ScaleY)"));

            // Fresh transforms reset the start state on every flip: the outgoing view at full
            // height and the incoming view collapsed to zero height. This holds no matter where an
            // earlier animation left them.
            src.RenderTransform = new ScaleTransform(1.0, 1.0);
            des.RenderTransform = new ScaleTransform(1.0, 0.0);
            // Targets are set by x:Name. Begin(this) resolves those names in this control's name
            // scope, so front and back need names there.
            Storyboard.SetTargetName(outAnimation, (src as FrameworkElement).Name);
            Storyboard.SetTargetName(inAnimation, (des as FrameworkElement).Name);

            // The same animation objects are added to a new storyboard on each flip, after being
            // pointed at the current source and destination.
            flipAnimationStoryboard.Children.Add(outAnimation);
            flipAnimationStoryboard.Children.Add(inAnimation);

            flipAnimationStoryboard.Begin(this);
        }
        #endregion //Flip

        /// <summary>
        /// The system item is 'bit' on the top of instrument panel
        /// </summary>
        /// <param name="name"></param>
        /// <param name="index"></param>
        public override void SetSystemItem(int index, string name)
        {
            // Index 1 to 4 names a status indicator and turns it off. Any other index is ignored.
            switch (index)
            {
                case 1:
                    status1.Title = name;
                    status1.IsOn = false;
                    break;
                case 2:
                    status2.Title = name;
                    status2.IsOn = false;
                    break;
                case 3:
                    status3.Title = name;
                    status3.IsOn = false;
                    break;
                case 4:
                    status4.Title = name;
                    status4.IsOn = false;
                    break;
                default:
                    break;
            }
        }

        public override void SetSystemState(int index, bool bOn)
        {
            // Changes only the on state. An index outside 1 to 4 does nothing.
            switch (index)
            {
                case 1:
                    status1.IsOn = bOn;
                    break;
                case 2:
                    status2.IsOn = bOn;
                    break;
                case 3:
                    status3.IsOn = bOn;
                    break;
                case 4:
                    status4.IsOn = bOn;
                    break;
                default:
                    break;
            }
        }

        public override bool GetSystemState(int index)
        {
            // An index outside 1 to 4 returns false, the same as an indicator that is off.
            switch (index)
            {
                case 1:
                    return status1.IsOn;
                case 2:
                    return status2.IsOn;
                case 3:
                    return status3.IsOn;
                case 4:
                    return status4.IsOn;
                default:
                    return false;
            }
        }

        /// <summary>
        /// One chained assignment stores the name in the field that LayoutUpdate and the tick read,
        /// and also shows it as the title and tooltip. A newly named output always starts off. An
        /// index outside 1 to 16 is ignored.
        /// </summary>
        public override void SetOutputItem(int index, string name)
        {
            switch (index)
            {
                case 1:
                    // The assignment is evaluated right to left, so the field, Title and ToolTip
                    // all end up holding the same string.
                    output1.ToolTip = output1.Title = _output1Name = name;
                    output1.IsOn = false;
                    break;
                case 2:
                    output2.ToolTip = output2.Title = _output2Name = name;
                    output2.IsOn = false;
                    break;
                case 3:
                    output3.ToolTip = output3.Title = _output3Name = name;
                    output3.IsOn = false;
                    break;
                case 4:
                    output4.ToolTip = output4.Title = _output4Name = name;
                    output4.IsOn = false;
                    break;
                case 5:
                    output5.ToolTip = output5.Title = _output5Name = name;
                    output5.IsOn = false;
                    break;
                case 6:
                    output6.ToolTip = output6.Title = _output6Name = name;
                    output6.IsOn = false;
                    break;
                case 7:
                    output7.ToolTip = output7.Title = _output7Name = name;
                    output7.IsOn = false;
                    break;
                case 8:
                    output8.ToolTip = output8.Title = _output8Name = name;
                    output8.IsOn = false;
                    break;
                case 9:
                    output9.ToolTip = output9.Title = _output9Name = name;
                    output9.IsOn = false;
                    break;
                case 10:
                    output10.ToolTip = output10.Title = _output10Name = name;
                    output10.IsOn = false;
                    break;
                case 11:
                    output11.ToolTip = output11.Title = _output11Name = name;
                    output11.IsOn = false;
                    break;
                case 12:
                    output12.ToolTip = output12.Title = _output12Name = name;
                    output12.IsOn = false;
                    break;
                case 13:
                    output13.ToolTip = output13.Title = _output13Name = name;
                    output13.IsOn = false;
                    break;
                case 14:
                    output14.ToolTip = output14.Title = _output14Name = name;
                    output14.IsOn = false;
                    break;
                case 15:
                    output15.ToolTip = output15.Title = _output15Name = name;
                    output15.IsOn = false;
                    break;
                case 16:
                    output16.ToolTip = output16.Title = _output16Name = name;
                    output16.IsOn = false;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Sets the on state of output 1 to 16. Other indexes do nothing.
        /// </summary>
        public override void SetOutputState(int index, bool bOn)
        {
            switch (index)
            {
                case 1:
                    output1.IsOn = bOn;
                    break;
                case 2:
                    output2.IsOn = bOn;
                    break;
                case 3:
                    output3.IsOn = bOn;
                    break;
                case 4:
                    output4.IsOn = bOn;
                    break;
                case 5:
                    output5.IsOn = bOn;
                    break;
                case 6:
                    output6.IsOn = bOn;
                    break;
                case 7:
                    output7.IsOn = bOn;
                    break;
                case 8:
                    output8.IsOn = bOn;
                    break;
                case 9:
                    output9.IsOn = bOn;
                    break;
                case 10:
                    output10.IsOn = bOn;
                    break;
                case 11:
                    output11.IsOn = bOn;
                    break;
                case 12:
                    output12.IsOn = bOn;
                    break;
                case 13:
                    output13.IsOn = bOn;
                    break;
                case 14:
                    output14.IsOn = bOn;
                    break;
                case 15:
                    output15.IsOn = bOn;
                    break;
                case 16:
                    output16.IsOn = bOn;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// An index outside 1 to 16 returns false, which cannot be told apart from an output that
        /// is off.
        /// </summary>
        public override bool GetOutputState(int index)
        {
            switch (index)
            {
                case 1:
                    return output1.IsOn;
                case 2:
                    return output2.IsOn;
                case 3:
                    return output3.IsOn;
                case 4:
                    return output4.IsOn;
                case 5:
                    return output5.IsOn;
                case 6:
                    return output6.IsOn;
                case 7:
                    return output7.IsOn;
                case 8:
                    return output8.IsOn;
                case 9:
                    return output9.IsOn;
                case 10:
                    return output10.IsOn;
                case 11:
                    return output11.IsOn;
                case 12:
                    return output12.IsOn;
                case 13:
                    return output13.IsOn;
                case 14:
                    return output14.IsOn;
                case 15:
                    return output15.IsOn;
                case 16:
                    return output16.IsOn;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Handling keyboard event
        /// 'del' key on keyboard
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Delete asks the base class to remove this panel. Marking it handled keeps the key
            // from reaching the child controls.
            if (e.Key == Key.Delete)
            {
                CallOnDelete(this, null);
                e.Handled = true;
            }
        }

        private void UserControl_MouseEnter(object sender, MouseEventArgs e)
        {
            // A new preview is built on each entry and dropped on leave.
            this.ToolTip = CreateTooltip();
        }

        private void UserControl_MouseLeave(object sender, MouseEventArgs e)
        {
            this.ToolTip = null;
        }

        /// <summary>
        /// To show exact look of this fp object
        /// Show it as a hint when user move the mouse cursor onto her
        /// </summary>
        /// <returns></returns>
        private Rectangle CreateTooltip()
        {
            // A VisualBrush of the panel itself paints the panel's live look, scaled to fill a 300
            // by 115 rectangle.
            Rectangle ret = new Rectangle();
            ret.Width = 300;
            ret.Height = 115;
            VisualBrush brush = new VisualBrush(this);
            ret.Fill = brush;

            return ret;
        }

        private void ctxSetSameSize_Click(object sender, RoutedEventArgs e)
        {
            // The base class receives this panel as the sender and uses it as the size reference.
            CallOnSetSizeLikeThis(this, null);
        }

        private void ctxAlignLeft_Click(object sender, RoutedEventArgs e)
        {
            // Each context-menu alignment handler passes the matching AlignType to the base class,
            // with this panel as the sender.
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

        /// <summary>
        /// Handling mouse double click on this object
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The preview event fires for double clicks anywhere in the panel, including on its
            // child controls.
            CallOnDoubleClick(this, null);
        }
    }
}

/*
 * A WPF floor-plan panel that rotates through enabled trend values on two overlapping item
 * displays, flipping between them every three seconds. It also shows up to four on/off status
 * lights and sixteen output indicators. flipTimer_Tick drives the rotation: it picks the next
 * enabled entry in ValueList, writes it into whichever of front/back is about to appear, and calls
 * Flip. Flip alternates bFirst and runs a scale animation that hides one display and reveals the
 * other. LayoutUpdate collapses grid areas that would be empty, judged from the status titles and
 * stored output names. The Set/Get methods map 1-based indexes onto the named status and output
 * controls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace XProtocol.FPContainer.Panels
{
    /// <summary>
    /// StateControllerPanel.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class StateControllerPanel : FloorPlanPanel
    {
        /// <summary>
        /// Ticks every three seconds while the control is loaded, and each tick shows at most one
        /// new value.
        /// </summary>
        private DispatcherTimer flipTimer = null;
        /// <summary>
        /// True when front is the display to fill next; Flip toggles it after each animation so the
        /// two displays take turns.
        /// </summary>
        private bool            bFirst = true;
        /// <summary>
        /// Position in ValueList's enumeration order of the entry to show on the next tick;
        /// flipTimer_Tick moves it past disabled entries and wraps it to 0.
        /// </summary>
        private int             nFlipPointer = 0;

        /// <summary>
        /// Built once and reused by every FlipLayout call, which only changes their target names.
        /// </summary>
        private DoubleAnimation outAnimation = null;
        private DoubleAnimation inAnimation = null;

        /// <summary>
        /// Cached star lengths: a weight of 0 collapses a grid row or column, and a weight of 1
        /// gives it a normal share of the space.
        /// </summary>
        private GridLength      gridlen_star_0 = new GridLength(0, GridUnitType.Star);
        private GridLength      gridlen_star_1 = new GridLength(1, GridUnitType.Star);

        public StateControllerPanel()
        {
            InitializeComponent();

            // The hiding display shrinks from full to zero height in 200 ms.
            outAnimation = new DoubleAnimation(1, 0, TimeSpan.FromMilliseconds(200));
            inAnimation = new DoubleAnimation(0, 1, TimeSpan.FromMilliseconds(200));
            // The reveal is delayed by the 200 ms length of the hide, so the two steps run one
            // after the other and a flip takes 400 ms in all.
            inAnimation.BeginTime = TimeSpan.FromMilliseconds(200);

            flipTimer = new DispatcherTimer();
            flipTimer.Interval = new TimeSpan(0, 0, 3);
            flipTimer.Tick += new EventHandler(flipTimer_Tick);
            flipTimer.Start();
            // Ticking only while the panel is in the visual tree keeps the timer from updating a
            // detached control.
            Loaded += (s, e) => flipTimer.Start();
            Unloaded += (s, e) => flipTimer.Stop();
        }

        public override void InitUI()
        {
        }

        public override double GetRootWidth()
        {
            return root.Width;
        }

        public override double GetRootHeight()
        {
            return root.Height;
        }

        #region Function for layout update
        public override void LayoutUpdate()
        {
            // With no trend entries, the key area is collapsed to a zero star weight.
            if (ValueList.Count == 0)
            {
                keyContainer.Width = new GridLength(0, GridUnitType.Star);
            }
            else
            {
                // Entries count toward showing the key area only if they are enabled, so a list
                // where every entry is disabled also collapses it.
                int nEnableKeyCount = 0;
                foreach (KeyValuePair<ushort, TrendItem> pair in ValueList)
                {
                    if (pair.Value.Enabled) nEnableKeyCount++;
                }

                if (nEnableKeyCount == 0)
                    keyContainer.Width = gridlen_star_0;
                else
                    keyContainer.Width = gridlen_star_1;
            }


            // bShow1 controls the upper output sub-area, which holds the status lights, and bShow2
            // controls the lower one, which holds the outputs; each area is hidden only when every
            // one of its names is null or empty.
            bool bShow1 = true, bShow2 = true;
            if (string.IsNullOrEmpty(status1.Title) && string.IsNullOrEmpty(status2.Title) && string.IsNullOrEmpty(status3.Title) && string.IsNullOrEmpty(status4.Title))
                bShow1 = false;
            if (string.IsNullOrEmpty(_output1Name) && string.IsNullOrEmpty(_output2Name) && string.IsNullOrEmpty(_output3Name) && string.IsNullOrEmpty(_output4Name) &&
                string.IsNullOrEmpty(_output5Name) && string.IsNullOrEmpty(_output6Name) && string.IsNullOrEmpty(_output7Name) && string.IsNullOrEmpty(_output8Name) &&
                string.IsNullOrEmpty(_output9Name) && string.IsNullOrEmpty(_output10Name) && string.IsNullOrEmpty(_output11Name) && string.IsNullOrEmpty(_output12Name) &&
                string.IsNullOrEmpty(_output13Name) && string.IsNullOrEmpty(_output14Name) && string.IsNullOrEmpty(_output15Name) && string.IsNullOrEmpty(_output16Name))
                bShow2 = false;

            // The whole output column is hidden only when both sub-areas are empty.
            outContainer.Width = (bShow1 || bShow2) ? gridlen_star_1 : gridlen_star_0; ;
            subOutContUp.Height = bShow1 ? gridlen_star_1 : gridlen_star_0;
            subOutContDown.Height = bShow2 ? gridlen_star_1 : gridlen_star_0;
        }
        #endregion

        private void flipTimer_Tick(object sender, EventArgs e)
        {
            // Two or more entries use the flip animation, a single entry is written to front
            // without animating, and an empty list shows "-" placeholders on both displays.
            if (ValueList.Count() >= 2)
            {
                // Starting at nFlipPointer, skips disabled entries and tries at most Count
                // entries, so the loop stops even when nothing is enabled.
                int nSearch = 0;
                while (ValueList.ElementAt(nFlipPointer).Value.Enabled == false && nSearch < ValueList.Count())
                {
                    nFlipPointer = (nFlipPointer + 1) % ValueList.Count();
                    nSearch++;
                }
                KeyValuePair<ushort, TrendItem> key = ValueList.ElementAt(nFlipPointer);
                // If the search ended on a disabled entry, no entry is enabled, and neither
                // display nor the output titles change on this tick.
                if (key.Value.Enabled == false) return;

                FloorPlanPanelItem panel = null;

                // The display that is filled here is the one Flip animates into view, so the new
                // value appears as it is revealed.
                if (bFirst) panel = front;
                else panel = back;

                panel.ItemName = key.Value.Name;
                panel.Value = key.Value.Value;
                panel.ValueUnit = key.Value.Unit;
                
                // A FontMeasure of 0 means none was set, and the display falls back to the default
                // size.
                if (key.Value.FontMeasure != 0) panel.FontMeasure = key.Value.FontMeasure;
                else panel.FontMeasure = FloorPlanPanelItem.FONT_DEFAULT_MEASURE;

                Flip();

                // Moves nFlipPointer ahead to the next enabled entry for the next tick. Example
                // with three entries enabled as [true, false, true] and the pointer at 0: entry 0
                // is shown, then the pointer skips 1 and stops at 2. The next tick shows 2, and
                // the pointer wraps to 0. If no entry is enabled after Count steps, the pointer
                // resets to 0.
                int loopcount = 0;
                while (true)
                {
                    nFlipPointer++;
                    if (nFlipPointer >= ValueList.Count()) nFlipPointer = 0;

                    key = ValueList.ElementAt(nFlipPointer);
                    if (key.Value.Enabled)
                    {
                        break;
                    }

                    loopcount++;
                    if (loopcount >= ValueList.Count)
                    {
                        nFlipPointer = 0;
                        break;
                    }
                }
            }
            else if (ValueList.Count() == 1)
            {
                front.ItemName = ValueList.ElementAt(0).Value.Name;
                front.Value = ValueList.ElementAt(0).Value.Value;
                front.ValueUnit = ValueList.ElementAt(0).Value.Unit;
                // In this branch only a positive FontMeasure is used; zero or a negative value
                // takes the default.
                if (ValueList.ElementAt(0).Value.FontMeasure > 0) front.FontMeasure = ValueList.ElementAt(0).Value.FontMeasure;
                else front.FontMeasure = FloorPlanPanelItem.FONT_DEFAULT_MEASURE;
            }
            else
            {
                front.ItemName = "";
                front.Value = "-";
                front.ValueUnit = "";

                back.ItemName = "";
                back.Value = "-";
                back.ValueUnit = "";
            }

            string measure;

            // Each tick copies the stored output names back onto the indicators' titles and
            // tooltips. The names set by SetOutputItem therefore reappear even if something else
            // changed the titles.
            output1.ToolTip = output1.Title = measure = _output1Name;
            output2.ToolTip = output2.Title = measure = _output2Name;
            output3.ToolTip = output3.Title = measure = _output3Name;
            output4.ToolTip = output4.Title = measure = _output4Name;
            output5.ToolTip = output5.Title = measure = _output5Name;
            output6.ToolTip = output6.Title = measure = _output6Name;
            output7.ToolTip = output7.Title = measure = _output7Name;
            output8.ToolTip = output8.Title = measure = _output8Name;
            output9.ToolTip = output9.Title = measure = _output9Name;
            output10.ToolTip = output10.Title = measure = _output10Name;
            output11.ToolTip = output11.Title = measure = _output11Name;
            output12.ToolTip = output12.Title = measure = _output12Name;
            output13.ToolTip = output13.Title = measure = _output13Name;
            output14.ToolTip = output14.Title = measure = _output14Name;
            output15.ToolTip = output15.Title = measure = _output15Name;
            output16.ToolTip = output16.Title = measure = _output16Name;
        }

        /// <summary>
        /// Whatever display was just filled is scaled in and the other is scaled out. When bFirst
        /// is true, front was filled, so back hides and front appears. bFirst is flipped
        /// afterwards, so the next tick fills the other display.
        /// </summary>
        private void Flip()
        {
            if (!bFirst)
                FlipLayout(front, back);
            else
                FlipLayout(back, front);

            bFirst = !bFirst;
        }

        /// <summary>
        /// Animates the ScaleY of src from 1 to 0 and then the ScaleY of des from 0 to 1. Both
        /// arguments must be named FrameworkElements, because the animations find their targets by
        /// name.
        /// </summary>
        private void FlipLayout(UIElement src, UIElement des)
        {
            if (src == null || des == null) return;

            Storyboard storyboard = new Storyboard();
            Storyboard.SetTargetProperty(storyboard, new PropertyPath("(UIElement.RenderTransform).(ScaleTransform.ScaleY)"));

            // New transforms reset both displays to their start states: src fully shown and des
            // collapsed. This way each flip starts from known scales, whatever the previous
            // animation left behind.
            src.RenderTransform = new ScaleTransform(1, 1);
            des.RenderTransform = new ScaleTransform(1, 0);

            Storyboard.SetTargetName(outAnimation, (src as FrameworkElement).Name);
            Storyboard.SetTargetName(inAnimation, (des as FrameworkElement).Name);

            storyboard.Children.Add(outAnimation);
            storyboard.Children.Add(inAnimation);

            // Passing this makes the storyboard resolve the target names in this control's name
            // scope, where front and back are declared.
            storyboard.Begin(this);
        }

        /// <summary>
        /// Gives status light 1 to 4 a title and turns it off. Any other index is ignored.
        /// </summary>
        public override void SetSystemItem(int index, string name)
        {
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
            }
        }

        public override void SetSystemState(int index, bool bOn)
        {
            switch (index)
            {
                // Indexes outside 1 to 4 leave every light unchanged.
                case 1: status1.IsOn = bOn; break;
                case 2: status2.IsOn = bOn; break;
                case 3: status3.IsOn = bOn; break;
                case 4: status4.IsOn = bOn; break;
            }
        }

        public override bool GetSystemState(int index)
        {
            switch (index)
            {
                case 1: return status1.IsOn;
                case 2: return status2.IsOn;
                case 3: return status3.IsOn;
                case 4: return status4.IsOn;
            }
            // Indexes outside 1 to 4 read as off.
            return false;
        }

        /// <summary>
        /// Stores a name for output indicator 1 to 16, shows it as title and tooltip, and resets
        /// the indicator's state to 0. The stored name is also what LayoutUpdate and the timer tick
        /// read. Other indexes are ignored.
        /// </summary>
        public override void SetOutputItem(int index, string name)
        {
            string measure;

            switch (index)
            {
                case 1:
                    output1.ToolTip = output1.Title = measure = _output1Name = name;
                    output1.State = 0;
                    break;
                case 2:
                    output2.ToolTip = output2.Title = measure = _output2Name = name;
                    output2.State = 0;
                    break;
                case 3:
                    output3.ToolTip = output3.Title = measure = _output3Name = name;
                    output3.State = 0;
                    break;
                case 4:
                    output4.ToolTip = output4.Title = measure = _output4Name = name;
                    output4.State = 0;
                    break;
                case 5:
                    output5.ToolTip = output5.Title = measure = _output5Name = name;
                    output5.State = 0;
                    break;
                case 6:
                    output6.ToolTip = output6.Title = measure = _output6Name = name;
                    output6.State = 0;
                    break;
                case 7:
                    output7.ToolTip = output7.Title = measure = _output7Name = name;
                    output7.State = 0;
                    break;
                case 8:
                    output8.ToolTip = output8.Title = measure = _output8Name = name;
                    output8.State = 0;
                    break;
                case 9:
                    output9.ToolTip = output9.Title = measure = _output9Name = name;
                    output9.State = 0;
                    break;
                case 10:
                    output10.ToolTip = output10.Title = measure = _output10Name = name;
                    output10.State = 0;
                    break;
                case 11:
                    output11.ToolTip = output11.Title = measure = _output11Name = name;
                    output11.State = 0;
                    break;
                case 12:
                    output12.ToolTip = output12.Title = measure = _output12Name = name;
                    output12.State = 0;
                    break;
                case 13:
                    output13.ToolTip = output13.Title = measure = _output13Name = name;
                    output13.State = 0;
                    break;
                case 14:
                    output14.ToolTip = output14.Title = measure = _output14Name = name;
                    output14.State = 0;
                    break;
                case 15:
                    output15.ToolTip = output15.Title = measure = _output15Name = name;
                    output15.State = 0;
                    break;
                case 16:
                    output16.ToolTip = output16.Title = measure = _output16Name = name;
                    output16.State = 0;
                    break;
            }
        }

        public override void SetOutputState(int index, bool bOn)
        {

        }

        public override bool GetOutputState(int index)
        {
            return false;
        }

        /// <summary>
        /// Sets the integer state of output indicator 1 to 16. Other indexes are ignored.
        /// </summary>
        public void SetOutputState2(int index, int state)
        {
            switch (index)
            {
                case 1: output1.State = state; break;
                case 2: output2.State = state; break;
                case 3: output3.State = state; break;
                case 4: output4.State = state; break;
                case 5: output5.State = state; break;
                case 6: output6.State = state; break;
                case 7: output7.State = state; break;
                case 8: output8.State = state; break;
                case 9: output9.State = state; break;
                case 10: output10.State = state; break;
                case 11: output11.State = state; break;
                case 12: output12.State = state; break;
                case 13: output13.State = state; break;
                case 14: output14.State = state; break;
                case 15: output15.State = state; break;
                case 16: output16.State = state; break;
            }
        }

        public int GetOutputState2(int index)
        {
            switch (index)
            {
                case 1: return output1.State;
                case 2: return output2.State;
                case 3: return output3.State;
                case 4: return output4.State;
                case 5: return output5.State;
                case 6: return output6.State;
                case 7: return output7.State;
                case 8: return output8.State;
                case 9: return output9.State;
                case 10: return output10.State;
                case 11: return output11.State;
                case 12: return output12.State;
                case 13: return output13.State;
                case 14: return output14.State;
                case 15: return output15.State;
                case 16: return output16.State;
            }
            // Indexes outside 1 to 16 read as state 0.
            return 0;
        }

        #region Event Handler
        private void UserControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Marking the Delete key handled stops it from reaching child controls or bubbling
            // further once the panel has raised its delete request.
            if (e.Key == Key.Delete)
            {
                CallOnDelete(this, null);
                e.Handled = true;
            }
        }

        private void UserControl_MouseEnter(object sender, MouseEventArgs e)
        {
            // The tooltip is rebuilt on every hover. It paints a 300 by 115 live VisualBrush copy
            // of this panel, so it shows the current values and flip state.
            ToolTip = CreateTooltip();
        }

        private void UserControl_MouseLeave(object sender, MouseEventArgs e)
        {
            // Clearing the tooltip drops the brush that refers back to this panel.
            ToolTip = null;
        }

        private Rectangle CreateTooltip()
        {
            Rectangle tooltip = new Rectangle();
            tooltip.Width = 300;
            tooltip.Height = 115;

            VisualBrush brush = new VisualBrush(this);
            tooltip.Fill = brush;

            return tooltip;
        }

        /// <summary>
        /// The context menu handlers only forward a request with this panel as the sender. The
        /// resizing and alignment are done by whoever handles these calls.
        /// </summary>
        private void ctxSetSameSize_Click(object sender, RoutedEventArgs e)
        {
            CallOnSetSizeLikeThis(this, null);
        }

        private void ctxAlignLeft_Click(object sender, RoutedEventArgs e)
        {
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
            // A double-click forwards to the shared double-click handler with no extra arguments.
            CallOnDoubleClick(this, null);
        }
        #endregion
    }
}

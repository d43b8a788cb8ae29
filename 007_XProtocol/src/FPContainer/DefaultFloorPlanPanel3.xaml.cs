/*
 * A WPF floor-plan panel that rotates the entries of ValueList through a two-slot card and shows
 * up to four status indicators and sixteen output indicators. A DispatcherTimer fires
 * flipTimer_Tick every three seconds. With two or more entries, the tick writes the entry at
 * nFlipPointer into the slot that is about to open, calls Flip to animate the swap, and then moves
 * the pointer to the next enabled entry. LayoutUpdate hides grid columns and rows that have
 * nothing to show. The remaining methods map 1-based indexes to the named indicator controls or
 * forward mouse, keyboard and context-menu input to the base class's Call* methods.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using XControls;
using XLanguage;

namespace XProtocol.FPContainer
{
    /// <summary>
    /// DefaultFloorPlanPanel3.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DefaultFloorPlanPanel3 : FloorPlanPanel
    {
        public DefaultFloorPlanPanel3()
        {
            InitializeComponent();

            // The outgoing slot shrinks from full height to zero in 200 ms. The incoming slot's
            // animation is delayed by 200 ms, so it starts growing only after the outgoing slot
            // has fully collapsed, and the whole flip takes 400 ms.
            outAnimation = new DoubleAnimation(1, 0, TimeSpan.FromMilliseconds(200));
            inAnimation = new DoubleAnimation(0, 1, TimeSpan.FromMilliseconds(200));
            inAnimation.BeginTime = TimeSpan.FromMilliseconds(200);

            // The timer is started here and again on Loaded. It is stopped on Unloaded, so it does
            // not keep ticking while the panel is out of the visual tree.
            flipTimer = new System.Windows.Threading.DispatcherTimer();
            flipTimer.Interval = new TimeSpan(0, 0, 3);
            flipTimer.Tick += flipTimer_Tick;
            flipTimer.Start();
            Loaded += (s, e) => flipTimer.Start();
            Unloaded += (s, e) => flipTimer.Stop();
        }

        System.Windows.Threading.DispatcherTimer flipTimer = null;
        /// <summary>
        /// When true, the next tick writes into front and Flip makes front the slot that opens;
        /// each Flip toggles it.
        /// </summary>
        bool bFirst = true; //처음 들어가는 front에 대한 체크
        /// <summary>
        /// Index into ValueList, in its enumeration order, of the entry shown on the next tick; it
        /// wraps back to 0 after the last entry.
        /// </summary>
        int nFlipPointer = 0; //현재 다음에 들어가야할 Index
        DoubleAnimation outAnimation = null; //나가는 App
        DoubleAnimation inAnimation = null; //들어가는 App
        /// <summary>
        /// A star length of 0 collapses a grid column or row, and a star length of 1 gives it a
        /// share of the space; LayoutUpdate switches between the two.
        /// </summary>
        GridLength gridlen_star_0 = new GridLength(0, GridUnitType.Star);
        GridLength gridlen_star_1 = new GridLength(1, GridUnitType.Star);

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

        public override void LayoutUpdate()
        {
            // The key column is shown only if at least one entry has Enabled set. An empty list
            // and a list with every entry disabled both collapse it.
            if (ValueList.Count == 0)
            {
                keyContainer.Width = gridlen_star_0;
            }
            else
            {
                int openCnt = 0;

                foreach (var dummy in ValueList)
                {
                    if (dummy.Value.Enabled) openCnt++;
                }
                
                if (openCnt == 0) keyContainer.Width = gridlen_star_0; else keyContainer.Width = gridlen_star_1;
            }

            // The status row counts as used if any status title is non-empty, and the control row
            // if any _outputNName is non-empty. For example, if every status title is empty and
            // only _output3Name is set, then status is false and control is true, so outContainer
            // is 1*, subOutContUp is 0* and subOutContDown is 1*.
            bool status = true;
            bool control = true;
            if (string.IsNullOrEmpty(status1.Title) && string.IsNullOrEmpty(status2.Title) &&
                string.IsNullOrEmpty(status3.Title) && string.IsNullOrEmpty(status4.Title)) status = false;
            if (string.IsNullOrEmpty(_output1Name) && string.IsNullOrEmpty(_output2Name) &&
                string.IsNullOrEmpty(_output3Name) && string.IsNullOrEmpty(_output4Name) &&
                string.IsNullOrEmpty(_output5Name) && string.IsNullOrEmpty(_output6Name) &&
                string.IsNullOrEmpty(_output7Name) && string.IsNullOrEmpty(_output8Name) &&
                string.IsNullOrEmpty(_output9Name) && string.IsNullOrEmpty(_output10Name) &&
                string.IsNullOrEmpty(_output11Name) && string.IsNullOrEmpty(_output12Name) &&
                string.IsNullOrEmpty(_output13Name) && string.IsNullOrEmpty(_output14Name) &&
                string.IsNullOrEmpty(_output15Name) && string.IsNullOrEmpty(_output16Name)) control = false;

            outContainer.Width = status || control ? gridlen_star_1 : gridlen_star_0;
            subOutContUp.Height = status ? gridlen_star_1 : gridlen_star_0;
            subOutContDown.Height = control ? gridlen_star_1 : gridlen_star_0;
        }

        void flipTimer_Tick(object sender, EventArgs e)
        {
            // Rotation needs two or more entries. The count includes disabled entries; only the
            // pointer advance below skips them.
            if (ValueList.Count() >= 2)
            {
                var item = ValueList.ElementAt(nFlipPointer);
                FloorPlanPanelItem passedItem = null;
                // The slot filled here is the one Flip expands next: while bFirst is true, front
                // is written and then opened.
                if (bFirst) passedItem = front; else passedItem = back;

                passedItem.ItemName = item.Value.Name;
                passedItem.Value = item.Value.Value;
                passedItem.ValueUnit = item.Value.Unit;
                // A FontMeasure of 0 means the entry has no size of its own, so the slot falls
                // back to FloorPlanPanelItem.FONT_DEFAULT_MEASURE.
                if (item.Value.FontMeasure != 0) passedItem.FontMeasure = item.Value.FontMeasure;
                else passedItem.FontMeasure = FloorPlanPanelItem.FONT_DEFAULT_MEASURE;
                Flip();

                // Steps forward with wrap-around until an enabled entry is found. errchk limits
                // the search to Count steps, so when nothing is enabled the loop still ends and
                // resets the pointer to 0. For example, with Count 3, the pointer at 0 and entry 1
                // disabled, the loop passes over 1 and stops at 2.
                int errchk = 0;
                while(true)
                {
                    nFlipPointer++;
                    if (nFlipPointer >= ValueList.Count()) nFlipPointer = 0;

                    if (ValueList.ElementAt(nFlipPointer).Value.Enabled) break;

                    errchk++;
                    if(errchk >= ValueList.Count)
                    {
                        nFlipPointer = 0;
                        break;
                    }
                }
            }
            else if(ValueList.Count() == 1) // 하나인 경우 static으로
            {
                // A single entry is shown statically in front with no flip; a FontMeasure of zero
                // or less uses the default size.
                front.ItemName = ValueList.ElementAt(0).Value.Name;
                front.Value = ValueList.ElementAt(0).Value.Value;
                front.ValueUnit = ValueList.ElementAt(0).Value.Unit;

                if (ValueList.ElementAt(0).Value.FontMeasure > 0) front.FontMeasure = ValueList.ElementAt(0).Value.FontMeasure;
                else front.FontMeasure = FloorPlanPanelItem.FONT_DEFAULT_MEASURE;
            }
            else
            {
                // With no entries, both slots show "-" with an empty name and unit.
                front.ItemName = "";
                front.Value = "-";
                front.ValueUnit = "";

                back.ItemName = "";
                back.Value = "-";
                back.ValueUnit = "";
            }

            //Output Item
            {
                // Each tick rewrites every output title and tooltip from the stored _outputNName
                // values, so what the output indicators show follows the latest SetOutputItem
                // calls.
                output1.ToolTip = output1.Title = _output1Name;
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
        }

        void Flip()
        {
            // After a tick with bFirst true, front holds the new value, so back collapses and
            // front opens. When bFirst is false, the roles are reversed.
            if (!bFirst) FlipLayout(front, back);
            else FlipLayout(back, front);

            bFirst = !bFirst;
        }
        /// <summary>
        /// 나가는 App을 접고 들어가는 App을 펼침. 
        /// </summary>
        /// <param name="src">current</param>
        /// <param name="des">will be</param>
        void FlipLayout(UIElement src, UIElement des)
        {
            // Both slots must be present; otherwise no animation runs. Flip still toggles bFirst
            // either way.
            if (src == null || des == null) return;

            Storyboard st = new Storyboard();

            // The property path is set on the storyboard, so both child animations inherit it and
            // animate ScaleY of their target's RenderTransform.
            Storyboard.SetTargetProperty(st, new PropertyPath("(UIElement.RenderTransform).(ScaleTransform.ScaleY)"));

            // Fresh transforms make the outgoing slot start at full height and the incoming one
            // start collapsed. Without the second one, des would sit fully visible during the 200
            // ms delay before its animation begins.
            src.RenderTransform = new ScaleTransform(1, 1);
            des.RenderTransform = new ScaleTransform(1, 0);

            // Targets are resolved by element Name within this control's namescope when
            // Begin(this) runs, so both slots need an x:Name. The two shared animation objects are
            // re-targeted on every flip.
            Storyboard.SetTargetName(outAnimation, (src as FrameworkElement).Name);
            Storyboard.SetTargetName(inAnimation, (des as FrameworkElement).Name);
            
            st.Children.Add(outAnimation);
            st.Children.Add(inAnimation);

            st.Begin(this);
        }

        /// <summary>
        /// Indexes 1 to 4 pick a status indicator; any other index is ignored. A new title always
        /// starts in the off state. The titles also decide in LayoutUpdate whether the status row
        /// is shown.
        /// </summary>
        public override void SetSystemItem(int index, string name)
        {
            switch(index)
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
        /// <summary>
        /// Only indexes 1 to 4 change an indicator; other values do nothing.
        /// </summary>
        public override void SetSystemState(int index, bool bOn)
        {
            switch(index)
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
            }
        }

        /// <summary>
        /// Any index outside 1 to 4 reads as off.
        /// </summary>
        public override bool GetSystemState(int index)
        {
            switch(index)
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
        /// Indexes 1 to 16 are accepted; other values are ignored. The name is also kept in
        /// _outputNName, because each timer tick reapplies it to the title and tooltip and
        /// LayoutUpdate checks it to decide whether the control row is shown. A newly named output
        /// starts off.
        /// </summary>
        public override void SetOutputItem(int index, string name)
        {
            switch (index)
            {
                case 1:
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
            }
        }

        /// <summary>
        /// Only indexes 1 to 16 change an output; other values do nothing.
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
            }
        }
        /// <summary>
        /// Any index outside 1 to 16 reads as off.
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
        /// Delete is caught in the preview (tunnelling) phase and marked handled, so child controls
        /// do not receive it after the base class's delete notification.
        /// </summary>
        private void UserControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                CallOnDelete(this, null);
                e.Handled = true;
            }
        }

        /// <summary>
        /// A new tooltip is built on each mouse entry and dropped on leave, so it always reflects
        /// the panel's current look.
        /// </summary>
        private void UserControl_MouseEnter(object sender, MouseEventArgs e)
        {
            ToolTip = CreateTooltip();
        }

        private void UserControl_MouseLeave(object sender, MouseEventArgs e)
        {
            ToolTip = null;
        }

        /// <summary>
        /// The tooltip is a fixed 300 by 115 rectangle painted with a VisualBrush of this panel.
        /// The brush draws the panel's live rendering into the rectangle, stretched to its size.
        /// </summary>
        private Rectangle CreateTooltip()
        {
            Rectangle rc = new Rectangle();
            rc.Width = 300;
            rc.Height = 115;

            VisualBrush vbrush = new VisualBrush(this);
            rc.Fill = vbrush;

            return rc;
        }

        /// <summary>
        /// Context-menu command; it passes no event arguments, only this panel as the reference for
        /// the size change.
        /// </summary>
        private void ctxSetSameSize_Click(object sender, RoutedEventArgs e)
        {
            CallOnSetSizeLikeThis(this, null);
        }

        /// <summary>
        /// Each alignment menu item forwards one AlignType value, with this panel as the sender.
        /// </summary>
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

        /// <summary>
        /// A double-click is forwarded on the preview (tunnelling) pass, before child controls
        /// handle it; the event is not marked handled.
        /// </summary>
        private void UserControl_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            CallOnDoubleClick(this, null);
        }
    }
}

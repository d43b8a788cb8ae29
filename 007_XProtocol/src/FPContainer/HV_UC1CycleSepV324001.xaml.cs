/*
 * Shows a floor-plan panel that rotates through the values in ValueList on a two-faced display,
 * beside two status lamps and a bank of output lamps. A dispatcher timer writes the current value
 * onto whichever face, front or back, is hidden. A storyboard then shrinks the visible face and
 * grows the other, and the pointer moves on to the next enabled item. Calls to the Set*Item and
 * Set*State methods feed the lamps, and output names are kept in fields so that each tick and
 * LayoutUpdate can reuse them. LayoutUpdate collapses the value and lamp columns when they would
 * be empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace XProtocol.FPContainer
{
    public partial class HV_UC1CycleSepV324001 : FloorPlanPanel
    {
        /// <summary>
        /// Fires every 3 seconds and drives both the value rotation and the refresh of output lamp
        /// titles; it starts in the constructor and runs while the panel is loaded.
        /// </summary>
        System.Windows.Threading.DispatcherTimer flipTimer = null;
        /// <summary>
        /// True when the next value goes to front. Flip toggles it on every flip, so writes
        /// alternate between front and back.
        /// </summary>
        bool bFirst = true;
        /// <summary>
        /// Index into ValueList of the item the next tick shows. The tick advances it to the next
        /// enabled item and wraps to 0 at the end.
        /// </summary>
        int nFlipPointer = 0;

        DoubleAnimation outAnimation = null;
        DoubleAnimation inAnimation = null;

        GridLength gridlen_star_0 = new GridLength(0, GridUnitType.Star);
        GridLength gridlen_star_1 = new GridLength(1, GridUnitType.Star);

        public HV_UC1CycleSepV324001() : base()
        {
            InitializeComponent();

            // Both animations last 200 ms, and inAnimation waits 200 ms before it starts, so the
            // incoming face grows only after the outgoing one has shrunk: 400 ms per flip in all.
            // Every flip reuses these two instances, and FlipLayout retargets them each time.
            outAnimation = new DoubleAnimation(1, 0, TimeSpan.FromMilliseconds(200));
            inAnimation = new DoubleAnimation(0, 1, TimeSpan.FromMilliseconds(200));
            inAnimation.BeginTime = TimeSpan.FromMilliseconds(200);

            flipTimer = new System.Windows.Threading.DispatcherTimer();
            flipTimer.Interval = new TimeSpan(0, 0, 3);
            flipTimer.Tick += new EventHandler(flipTimer_Tick);
            // The timer is started here and again on Loaded, and a second Start leaves a running
            // timer running. Unloaded stops it, so a panel taken out of the tree stops rotating
            // and resumes when it is loaded again.
            flipTimer.Start();
            Loaded += (s, e) => flipTimer.Start();
            Unloaded += (s, e) => flipTimer.Stop();
        }
        /// <summary>
        /// Nothing is set up here; the timer fills the faces from ValueList on each tick.
        /// </summary>
        public override void InitUI()
        {

        }

        public override double GetRootWidth()
        {
            return this.root.Width;
        }

        public override double GetRootHeight()
        {
            return this.root.Height;
        }

        public override void LayoutUpdate()
        {
            int nCnt = 0;
            // The value column gets zero star width, taking no space, when no item exists or none
            // is enabled, and one star otherwise. For example, three items that are all disabled
            // leave nCnt at 0 and collapse the column.
            if (ValueList.Count == 0)
            {
                this.keyContainer.Width = gridlen_star_0;
            }
            else
            {
                nCnt = 0;
                foreach (var kv in ValueList)
                {
                    if (kv.Value.Enabled) nCnt++;
                }

                if (nCnt == 0)
                    this.keyContainer.Width = gridlen_star_0;
                else
                    this.keyContainer.Width = gridlen_star_1;
            }

            bool bSysExist = true;
            bool bOutExist = true;

            // The lamp column stays visible if either status title or any stored output name is
            // non-empty. It checks the names stored by SetOutputItem, not the titles on the lamps.
            if (string.IsNullOrEmpty(this.status1.Title) && string.IsNullOrEmpty(this.status2.Title) ) bSysExist = false;
            if (string.IsNullOrEmpty(_output1Name) && string.IsNullOrEmpty(_output2Name) && string.IsNullOrEmpty(_output3Name) && string.IsNullOrEmpty(_output4Name) &&
                string.IsNullOrEmpty(_output5Name) && string.IsNullOrEmpty(_output6Name) && string.IsNullOrEmpty(_output7Name) && string.IsNullOrEmpty(_output8Name) &&
                string.IsNullOrEmpty(_output9Name) && string.IsNullOrEmpty(_output10Name) && string.IsNullOrEmpty(_output11Name) && string.IsNullOrEmpty(_output12Name) &&
                string.IsNullOrEmpty(_output13Name) && string.IsNullOrEmpty(_output14Name) && string.IsNullOrEmpty(_output15Name) && string.IsNullOrEmpty(_output16Name))            
            {
                bOutExist = false;
            }


            if (bSysExist || bOutExist)
                this.outContainer.Width = gridlen_star_1;
            else
                this.outContainer.Width = gridlen_star_0;
        }

        /// <summary>
        /// The item count picks one of three cases. Two or more rotate with a flip, exactly one is
        /// written to front with no animation, and none blanks both faces to a dash.
        /// </summary>
        void flipTimer_Tick(object sender, EventArgs e)
        {
            if (ValueList.Count() >= 2)
            {
                KeyValuePair<ushort, TrendItem> kv = ValueList.ElementAt(nFlipPointer);
                // The hidden face receives the data before the flip brings it into view.
                FloorPlanPanelItem tr = null;
                if (bFirst)
                    tr = front;
                else
                    tr = back;

                tr.ItemName = kv.Value.Name;
                tr.Value = kv.Value.Value;
                tr.ValueUnit = kv.Value.Unit;
                // A FontMeasure of 0 falls back to the default measure.
                if (kv.Value.FontMeasure != 0)
                    tr.FontMeasure = kv.Value.FontMeasure;
                else
                    tr.FontMeasure = FloorPlanPanelItem.FONT_DEFAULT_MEASURE;

                Flip();

                // The search stops at the first enabled item after the current one, or resets to 0
                // once Count steps find none. Example: with 3 items, only item 0 enabled and the
                // pointer at 0, the steps visit 1, then 2, then wrap to 0, which is enabled. If
                // all three are disabled, the third step brings nSearchCnt to 3 and the pointer
                // ends at 0.
                int nSearchCnt = 0;
                do
                {
                    nFlipPointer++;
                    if (nFlipPointer >= ValueList.Count())
                        nFlipPointer = 0;
                    if (ValueList.ElementAt(nFlipPointer).Value.Enabled) break;
                    nSearchCnt++;
                    if (nSearchCnt >= ValueList.Count)
                    {
                        nFlipPointer = 0;
                        break;
                    }
                } while (true);
            }
            else if (ValueList.Count() == 1)
            {
                front.ItemName = ValueList.ElementAt(0).Value.Name;
                front.Value = ValueList.ElementAt(0).Value.Value;
                front.ValueUnit = ValueList.ElementAt(0).Value.Unit;
                // Here any FontMeasure not above 0 takes the default, whereas the multi-item
                // branch tests only for exactly 0.
                if (ValueList.ElementAt(0).Value.FontMeasure > 0)
                    front.FontMeasure = ValueList.ElementAt(0).Value.FontMeasure;
                else
                    front.FontMeasure = FloorPlanPanelItem.FONT_DEFAULT_MEASURE;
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

            // The output lamp titles and tooltips are reapplied from the stored names on every
            // tick, whatever the value count.
            this.output1.ToolTip = this.output1.Title = this._output1Name;
            this.output2.ToolTip = this.output2.Title = this._output2Name;
            this.output3.ToolTip = this.output3.Title = this._output3Name;
            this.output4.ToolTip = this.output4.Title = this._output4Name;
            this.output5.ToolTip = this.output5.Title = this._output5Name;
            this.output6.ToolTip = this.output6.Title = this._output6Name;
            this.output7.ToolTip = this.output7.Title = this._output7Name;
            this.output8.ToolTip = this.output8.Title = this._output8Name;
        }

        void Flip()
        {
            // The argument order decides which face shrinks. With bFirst true, front has just been
            // filled, so back goes out and front comes in.
            if (!bFirst) FlipLayout(front, back); else FlipLayout(back, front);
            bFirst = !bFirst;
        }

        void FlipLayout(UIElement src, UIElement des)
        {

            // If either face is missing, the animation is skipped, but Flip still toggles bFirst.
            if (src == null || des == null) return;

            Storyboard storyboard = new Storyboard();
            Storyboard.SetTargetProperty(storyboard, new PropertyPath("(UIElement.RenderTransform).(ScaleTransform.ScaleY)"));

            // New transforms set the starting state of both faces: src at full height and des
            // collapsed to zero height.
            src.RenderTransform = new ScaleTransform(1, 1);
            des.RenderTransform = new ScaleTransform(1, 0);

            // Begin(this) resolves the targets by element Name in this control's name scope, so
            // both faces must be named FrameworkElements. The single property path set on the
            // storyboard applies to both animations.
            Storyboard.SetTargetName(outAnimation, (src as FrameworkElement).Name);
            Storyboard.SetTargetName(inAnimation, (des as FrameworkElement).Name);

            storyboard.Children.Add(outAnimation);
            storyboard.Children.Add(inAnimation);

            storyboard.Begin(this);
        }

        public override void SetSystemItem(int index, string name)
        {
            switch (index)
            {
                // Naming a status lamp also switches it off. Indexes other than 1 and 2 are
                // ignored, and GetSystemState returns false for them.
                case 1: status1.Title = name; status1.IsOn = false; break;
                case 2: status2.Title = name; status2.IsOn = false; break;
            }
        }

        public override void SetSystemState(int index, bool bOn)
        {
            switch (index)
            {
                case 1: status1.IsOn = bOn; break;
                case 2: status2.IsOn = bOn; break;
            }
        }

        public override bool GetSystemState(int index)
        {
            switch (index)
            {
                case 1: return status1.IsOn;
                case 2: return status2.IsOn;
            }

            return false;
        }


        public override void SetOutputItem(int index, string name)
        {
            switch (index) 
            {
                // The name goes into the field as well as onto the lamp, because each tick and
                // LayoutUpdate read the field. Setting a name also switches the lamp off. Indexes
                // outside 1 to 8 change nothing.
                case 1: output1.ToolTip = output1.Title = this._output1Name = name; output1.IsOn = false; break;
                case 2: output2.ToolTip = output2.Title = this._output2Name = name; output2.IsOn = false; break;
                case 3: output3.ToolTip = output3.Title = this._output3Name = name; output3.IsOn = false; break;
                case 4: output4.ToolTip = output4.Title = this._output4Name = name; output4.IsOn = false; break;
                case 5: output5.ToolTip = output5.Title = this._output5Name = name; output5.IsOn = false; break;
                case 6: output6.ToolTip = output6.Title = this._output6Name = name; output6.IsOn = false; break;
                case 7: output7.ToolTip = output7.Title = this._output7Name = name; output7.IsOn = false; break;
                case 8: output8.ToolTip = output8.Title = this._output8Name = name; output8.IsOn = false; break;
            }
        }
        public override void SetOutputState(int index, bool bOn)
        {
            // Only indexes 1 to 8 map to lamps, and GetOutputState returns false for any other
            // index.
            switch (index)
            {
                case 1: output1.IsOn = bOn; break;
                case 2: output2.IsOn = bOn; break;
                case 3: output3.IsOn = bOn; break;
                case 4: output4.IsOn = bOn; break;
                case 5: output5.IsOn = bOn; break;
                case 6: output6.IsOn = bOn; break;
                case 7: output7.IsOn = bOn; break;
                case 8: output8.IsOn = bOn; break;
            }
        }
        public override bool GetOutputState(int index)
        {
            switch (index)
            {
                case 1: return output1.IsOn;
                case 2: return output2.IsOn;
                case 3: return output3.IsOn;
                case 4: return output4.IsOn;
                case 5: return output5.IsOn;
                case 6: return output6.IsOn;
                case 7: return output7.IsOn;
                case 8: return output8.IsOn;
            }

            return false;
        }
        /// <summary>
        /// Delete asks the base class to remove the panel and is marked handled, so no later
        /// handler acts on it.
        /// </summary>
        private void UserControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                CallOnDelete(this, null);
                e.Handled = true;
            }
        }

        private void UserControl_MouseEnter(object sender, MouseEventArgs e)
        {
            this.ToolTip = CreateTooltip();
        }

        private void UserControl_MouseLeave(object sender, MouseEventArgs e)
        {
            this.ToolTip = null;
        }

        /// <summary>
        /// The tooltip is a 300 by 115 rectangle painted with a VisualBrush of this panel, so it
        /// shows the panel's current look, including the value face on display.
        /// </summary>
        private System.Windows.Shapes.Rectangle CreateTooltip()
        {
            System.Windows.Shapes.Rectangle rect = new System.Windows.Shapes.Rectangle();
            rect.Width = 300.0;
            rect.Height = 115.0;
            System.Windows.Media.VisualBrush vb = new System.Windows.Media.VisualBrush(this);
            rect.Fill = vb;

            return rect;
        }
        /// <summary>
        /// The context-menu and double-click handlers forward to the base class with this panel as
        /// sender.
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
            CallOnDoubleClick(this, null);
        }
    }
}

/*
 * Shows a floor-plan panel with a flip display of trend values, two status lamps and five output
 * lamps, and routes editing gestures (delete, align, same size, double-click) to the base panel's
 * callbacks. A dispatcher timer fires every three seconds; on each tick, with two or more trend
 * entries, it writes the next entry into whichever face is hidden and animates a flip. The bFirst
 * flag and nFlipPointer are shared between the tick handler and Flip, so the face filled and the
 * face animated in always match. LayoutUpdate collapses or shows the key and output columns from
 * the enabled trend entries and the stored names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using XControls;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace XProtocol.FPContainer
{
    /// <summary>
    /// Interaction logic for HV_UC1CycleSepV310001.xaml
    /// </summary>
    public partial class HV_UC1CycleSepV310001 : FloorPlanPanel
    {

        /// <summary>
        /// Lives for the life of the control; Loaded and Unloaded start and stop it so ticks only
        /// run while the panel is in a visual tree.
        /// </summary>
        private DispatcherTimer flipTimer = null;
        private bool bFirst = true;   // true : flip up, but false flip down, 
        private int nFlipPointer = 0;   // dis play the point of trennList
        /// <summary>
        /// One pair of animations is built once and reused by every flip; FlipLayout re-targets
        /// them by element name before each run.
        /// </summary>
        private DoubleAnimation outAnimation = null;
        private DoubleAnimation inAnimation = null;

        // set empty width = 0
        GridLength gridlen_star_0 = new GridLength(0, GridUnitType.Star);
        /// <summary>
        /// A one-star width shows a column with its share of the remaining grid space.
        /// </summary>
        GridLength gridlen_star_1 = new GridLength(1, GridUnitType.Star);

        public HV_UC1CycleSepV310001()
        {
            InitializeComponent();

            outAnimation = new DoubleAnimation(1, 0, TimeSpan.FromMilliseconds(200));
            inAnimation = new DoubleAnimation(0, 1, TimeSpan.FromMilliseconds(200));
            // Delaying the grow-in by the 200 ms shrink time makes the flip run in sequence: the
            // old face closes fully, then the new one opens, about 400 ms in all.
            inAnimation.BeginTime = TimeSpan.FromMilliseconds(200);

            flipTimer = new DispatcherTimer();
            // The interval is three seconds; the timer starts in the constructor and runs while the
            // panel is loaded.
            flipTimer.Interval = new TimeSpan(0, 0, 3);
            flipTimer.Tick += flipTimer_Tick;
            flipTimer.Start();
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

        public override void LayoutUpdate()
        {
            // setting Left-erea's width
            if (ValueList.Count == 0)
            {
                // With no trend entries at all the key column is collapsed to zero width.
                keyContainer.Width = new GridLength(0, GridUnitType.Star);
            }
            else
            {
                // The column stays visible only if at least one entry is enabled; three entries
                // all disabled still give zero width.
                int count = 0;
                foreach (var item in ValueList)
                {
                    if (item.Value.Enabled) count++;
                }
                if (count == 0) keyContainer.Width = gridlen_star_0; else keyContainer.Width = gridlen_star_1;
            }

            // setting Right-erea's width
            bool bStatusAreaEmpty = true;
            bool bOutAreaEmpty = true;

            // The flag is set false when both status titles are empty.
            if (string.IsNullOrEmpty(status1.Title) && string.IsNullOrEmpty(status2.Title))
                bStatusAreaEmpty = false;

            // The flag is set false only when all sixteen stored output names are empty.
            if (string.IsNullOrEmpty(_output1Name) && string.IsNullOrEmpty(_output2Name) &&
                string.IsNullOrEmpty(_output3Name) && string.IsNullOrEmpty(_output4Name) &&
                string.IsNullOrEmpty(_output5Name) && string.IsNullOrEmpty(_output6Name) &&
                string.IsNullOrEmpty(_output7Name) && string.IsNullOrEmpty(_output8Name) &&
                string.IsNullOrEmpty(_output9Name) && string.IsNullOrEmpty(_output10Name) &&
                string.IsNullOrEmpty(_output11Name) && string.IsNullOrEmpty(_output12Name) &&
                string.IsNullOrEmpty(_output13Name) && string.IsNullOrEmpty(_output14Name) &&
                string.IsNullOrEmpty(_output15Name) && string.IsNullOrEmpty(_output16Name))
                bOutAreaEmpty = false;

            // The output column collapses only when both status titles and all sixteen output
            // names are empty; any single non-empty name keeps it at one star.
            if (bStatusAreaEmpty || bOutAreaEmpty) outContainer.Width = gridlen_star_1; else outContainer.Width = gridlen_star_0;
        }

        private void flipTimer_Tick(object sender, EventArgs e)
        {
            // Two or more entries are needed to flip; a single entry is shown statically and none
            // clears both faces.
            if (ValueList.Count() >= 2)
            {
                // ElementAt walks the collection from its start, so each tick costs time in
                // proportion to the pointer.
                System.Collections.Generic.KeyValuePair<ushort, FloorPlanPanel.TrendItem> pair = ValueList.ElementAt(nFlipPointer);

                FloorPlanPanelItem item = null;

                // The face filled here is the one Flip is about to grow in: front when bFirst is
                // true, back otherwise.
                if (bFirst) item = front; else item = back;

                item.ItemName = pair.Value.Name;
                item.Value = pair.Value.Value;
                item.ValueUnit = pair.Value.Unit;

                // A font measure of zero means the entry has none, so the default measure is used.
                if (pair.Value.FontMeasure != 0) item.FontMeasure = pair.Value.FontMeasure; else item.FontMeasure = FloorPlanPanelItem.FONT_DEFAULT_MEASURE;

                Flip();

                // 다음 이름을 위한 포인터 이동
                int nLimitCheck = 0;
                // Advances to the next enabled entry, wrapping at the end. Example: with three
                // entries, pointer 0, entry 1 disabled and entry 2 enabled, the pointer moves to
                // 1, is skipped, then stops at 2.
                do
                {
                    nFlipPointer++;
                    if (nFlipPointer >= ValueList.Count())
                        nFlipPointer = 0;

                    if (ValueList.ElementAt(nFlipPointer).Value.Enabled)
                        break;

                    nLimitCheck++;
                    // After a full lap with no enabled entry the pointer is reset to 0, and that
                    // entry is the one shown on the next tick.
                    if ( nLimitCheck >= ValueList.Count)        // don't have enabled
                    {
                        nFlipPointer = 0;
                        break;
                    }

                } while (true);
            }
            else if (ValueList.Count() == 1)
            {
                // With one entry only the front face is written and no flip runs.
                front.ItemName = ValueList.ElementAt(0).Value.Name;
                front.Value = ValueList.ElementAt(0).Value.Value;
                front.ValueUnit = ValueList.ElementAt(0).Value.Unit;
                // Here only a positive font measure is taken; zero or negative falls back to the
                // default.
                if (ValueList.ElementAt(0).Value.FontMeasure > 0) front.FontMeasure = ValueList.ElementAt(0).Value.FontMeasure; else front.FontMeasure = FloorPlanPanelItem.FONT_DEFAULT_MEASURE;
            }
            else
            {
                // With no entries both faces show a dash so neither side of a flip shows stale
                // text.
                front.ItemName = "";
                front.Value = "-";
                front.ValueUnit = "";

                back.ItemName = "";
                back.Value = "-";
                back.ValueUnit = "";
            }

            // Each tick re-applies the stored names to outputs 1 to 5, setting the title and
            // tooltip together.
            output1.ToolTip = output1.Title = _output1Name;
            output2.ToolTip = output2.Title = _output2Name;
            output3.ToolTip = output3.Title = _output3Name;
            output4.ToolTip = output4.Title = _output4Name;
            output5.ToolTip = output5.Title = _output5Name;

        }

        private void Flip()
        {
            // When bFirst is true the back shrinks and the front grows, which matches the face
            // filled by the tick handler.
            if (!bFirst)
                FlipLayout(front, back);
            else
                FlipLayout(back, front);

            // Toggling afterwards makes the next tick fill and reveal the other face.
            bFirst = !bFirst;
        }

        private void FlipLayout(UIElement src, UIElement des)
        {
            // If either face is missing nothing animates and the caller still toggles bFirst.
            if (src == null || des == null) return;

            Storyboard storyBoard = new Storyboard();

            // Both child animations inherit this property path, so each one scales its target
            // vertically.
            Storyboard.SetTargetProperty(storyBoard, new PropertyPath("(UIElement.RenderTransform).(ScaleTransform.ScaleY)"));

            // Fresh transforms fix the start state: the outgoing face is full height and the
            // incoming one is collapsed at scale 0 before its delayed grow.
            src.RenderTransform = new ScaleTransform(1, 1);
            des.RenderTransform = new ScaleTransform(1, 0);

            // The target names are resolved in this control's name scope when Begin is called with
            // this, so both faces need names in the XAML.
            Storyboard.SetTargetName(outAnimation, (src as FrameworkElement).Name);
            Storyboard.SetTargetName(inAnimation, (des as FrameworkElement).Name);

            storyBoard.Children.Add(outAnimation);
            storyBoard.Children.Add(inAnimation);

            storyBoard.Begin(this);
        }

        public override void SetSystemItem(int index, string name)
        {
            switch (index)
            {
                case 1:
                    status1.Title = name;
                    // Naming a status item also turns it off; its state must be set again through
                    // SetSystemState.
                    status1.IsOn = false;
                    break;
                // Indices other than 1 and 2 are ignored.
                case 2:
                    status2.Title = name;
                    status2.IsOn = false;
                    break;
            }
        }

        public override void SetSystemState(int index, bool bOn)
        {
            switch (index)
            {
                case 1:
                    status1.IsOn = bOn;
                    break;
                case 2:
                    status2.IsOn = bOn;
                    break;
            }
        }

        /// <summary>
        /// Unknown indices read as off.
        /// </summary>
        public override bool GetSystemState(int index)
        {
            switch (index)
            {
                case 1:
                    return status1.IsOn;
                case 2:
                    return status2.IsOn;
                default:
                    return false;
            }
        }

        public override void SetOutputItem(int index, string name)
        {
            string changedName;
            switch (index)
            {
                case 1:
                    // Storing the name in its field keeps it for the timer tick, which re-applies
                    // it, and for LayoutUpdate's empty check.
                    output1.ToolTip = output1.Title = changedName = _output1Name = name;
                    // A new name always starts with the output off.
                    output1.IsOn = false;
                    break;
                case 2:
                    output2.ToolTip = output2.Title = changedName = _output2Name = name;
                    output2.IsOn = false;
                    break;
                case 3:
                    output3.ToolTip = output3.Title = changedName = _output3Name = name;
                    output3.IsOn = false;
                    break;
                case 4:
                    output4.ToolTip = output4.Title = changedName = _output4Name = name;
                    output4.IsOn = false;
                    break;
                case 5:
                    output5.ToolTip = output5.Title = changedName = _output5Name = name;
                    output5.IsOn = false;
                    break;
            }
        }
         /// <summary>
         /// Indices outside 1 to 5 are ignored.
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
            }
        }

        /// <summary>
        /// Unknown indices read as off.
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
                default:
                    return false;
            }
        }

        private void UserControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only Delete is handled; marking it handled stops the key from routing further after
            // the delete callback.
            if (e.Key == Key.Delete)
            {
                CallOnDelete(this, null);
                e.Handled = true;
            }
        }

        private void UserControl_MouseEnter(object sender, MouseEventArgs e)
        {
            // A new preview tooltip is built on each entry, and MouseLeave clears it.
            this.ToolTip = CreateTooltip();
        }

        private void UserControl_MouseLeave(object sender, MouseEventArgs e)
        {
            this.ToolTip = null;
        }

        private System.Windows.Shapes.Rectangle CreateTooltip()
        {
            // The tooltip is a 300 by 115 rectangle filled with this panel's live image.
            Rectangle rect = new Rectangle();
            rect.Width = 300; rect.Height = 115;
            // A visual brush of the control itself shows its current look, flip state included,
            // scaled into the rectangle.
            VisualBrush brush = new VisualBrush(this);
            rect.Fill = brush;

            return rect;
        }

        private void ctxSetSameSize_Click(object sender, RoutedEventArgs e)
        {
            // The base callback is passed this panel as the reference size.
            CallOnSetSizeLikeThis(this, null);
        }

        private void ctxAlignLeft_Click(object sender, RoutedEventArgs e)
        {
            // Each align item sends its own align type with this panel as the reference.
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
            // Double-click is forwarded to the base panel with no event data.
            CallOnDoubleClick(this, null);
        }
    }
}

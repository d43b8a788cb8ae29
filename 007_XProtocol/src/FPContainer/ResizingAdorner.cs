using System;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace XProtocol.FPContainer
{
    /// <summary>
    /// Puts four 10 x 10 drag thumbs on the corners of the adorned element. Each drag step resizes
    /// the element and raises OnResizePanel, and the end of any drag raises OnResizeCompleted. Both
    /// events pass the adorned element as sender and null args.
    /// </summary>
    public class ResizingAdorner : Adorner
    {

        public event EventHandler OnResizePanel;
        public event EventHandler OnResizeCompleted;

        private Thumb topLeft, topRight, bottomLeft, bottomRight;
        /// <summary>
        /// The thumbs live in this collection and are exposed through VisualChildrenCount and
        /// GetVisualChild; without that they are neither drawn nor hit-tested.
        /// </summary>
        private VisualCollection visualChildren;

        public ResizingAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            visualChildren = new VisualCollection(this);

            // Each cursor points along the diagonal its corner moves.
            BuildAdornerCorner(ref topLeft, Cursors.SizeNWSE);
            BuildAdornerCorner(ref topRight, Cursors.SizeNESW);
            BuildAdornerCorner(ref bottomLeft, Cursors.SizeNESW);
            BuildAdornerCorner(ref bottomRight, Cursors.SizeNWSE);

            bottomLeft.DragDelta += HandleBottomLeft;
            bottomRight.DragDelta += HandleBottomRight;
            topLeft.DragDelta += HandleTopLeft;
            topRight.DragDelta += HandleTopRight;
            
            bottomLeft.DragCompleted += bottomLeft_DragCompleted;
            bottomRight.DragCompleted += bottomRight_DragCompleted;
            topLeft.DragCompleted += topLeft_DragCompleted;
            topRight.DragCompleted += topRight_DragCompleted;
            
            this.IsClipEnabled = true;
        }

        void topRight_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            FireResizePanelCompletedEvent();
        }

        void topLeft_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            FireResizePanelCompletedEvent();
        }

        void bottomRight_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            FireResizePanelCompletedEvent();
        }

        void bottomLeft_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            FireResizePanelCompletedEvent();
        }

        private void FireResizePanelCompletedEvent()
        {
            if (OnResizeCompleted != null)
                OnResizeCompleted(this.AdornedElement, null);
        }

        private void FireResizePanelEvent()
        {
            if (OnResizePanel != null)
            {
                OnResizePanel(this.AdornedElement, null);
            }
        }

        /// <summary>
        /// Only the bottom and right edges move, and Top and Left stay put, so only the size
        /// changes. The size never drops below the thumb's desired size.
        /// </summary>
        private void HandleBottomRight(object sender, DragDeltaEventArgs args)
        {
            FrameworkElement adornedElement = this.AdornedElement as FrameworkElement;
            Thumb resizeThumb = sender as Thumb;
            if (adornedElement == null || resizeThumb == null)
                return;

            FrameworkElement parentElement = adornedElement.Parent as FrameworkElement;

            // Ensure that the Width and Height are properly initialized after the resize.
            EnforceSize(adornedElement);

            // Change the size by the amount the user drags the mouse, as long as it's larger 
            // than the width or height of an adorner, respectively.
            adornedElement.Width = Math.Max(adornedElement.Width + args.HorizontalChange, resizeThumb.DesiredSize.Width);
            adornedElement.Height = Math.Max(args.VerticalChange + adornedElement.Height, resizeThumb.DesiredSize.Height);
            FireResizePanelEvent();
        }
        /// <summary>
        /// The right edge moves through Width. The top edge moves by growing Height and shifting
        /// Canvas.Top by the same amount, so the bottom stays fixed.
        /// </summary>
        private void HandleTopRight(object sender, DragDeltaEventArgs args)
        {
            FrameworkElement adornedElement = this.AdornedElement as FrameworkElement;
            Thumb resizeThumb = sender as Thumb;
            if (adornedElement == null || resizeThumb == null)
                return;

            FrameworkElement parentElement = adornedElement.Parent as FrameworkElement;

            // Ensure that the Width and Height are properly initialized after the resize.
            EnforceSize(adornedElement);

            adornedElement.Width = Math.Max(adornedElement.Width + args.HorizontalChange, resizeThumb.DesiredSize.Width);
            
            double oldHeight = adornedElement.Height;
            // Change the size by the amount the user drags the mouse, as long as it's larger 
            // than the width or height of an adorner, respectively.
            double tempHeight = Math.Max(adornedElement.Height - args.VerticalChange, resizeThumb.DesiredSize.Height);
            double tempTop = Canvas.GetTop(adornedElement);
            adornedElement.Height = tempHeight;
            // Shifts by the clamped change, not by VerticalChange. Height 200 and Top 100 with a
            // 20 px drag upward give Height 220 and Top 80, and once the minimum height is reached
            // Top stops moving. Canvas.Top must already be set, since GetTop returns NaN
            // otherwise.
            Canvas.SetTop(adornedElement, tempTop - (tempHeight - oldHeight)); 
            FireResizePanelEvent();
        }
        /// <summary>
        /// Both the top and left edges move. Each size is set first, then Canvas.Left or Canvas.Top
        /// shifts by the actual change, so the bottom-right corner stays fixed.
        /// </summary>
        private void HandleTopLeft(object sender, DragDeltaEventArgs args)
        {
            FrameworkElement adornedElement = this.AdornedElement as FrameworkElement;
            Thumb resizeThumb = sender as Thumb;
            if (adornedElement == null || resizeThumb == null)
                return;

            // Ensure that the Width and Height are properly initialized after the resize.
            EnforceSize(adornedElement);

            double oldWidth = adornedElement.Width;
            // Change the size by the amount the user drags the mouse, as long as it's larger 
            // than the width or height of an adorner, respectively.
            double tempWidth = Math.Max(adornedElement.Width - args.HorizontalChange, resizeThumb.DesiredSize.Width);
            double tempLeft = Canvas.GetLeft(adornedElement);
            adornedElement.Width = tempWidth;
            Canvas.SetLeft(adornedElement, tempLeft - (tempWidth - oldWidth)); 

            double oldHeight = adornedElement.Height;
            // Change the size by the amount the user drags the mouse, as long as it's larger 
            // than the width or height of an adorner, respectively.
            double tempHeight = Math.Max(adornedElement.Height - args.VerticalChange, resizeThumb.DesiredSize.Height);
            double tempTop = Canvas.GetTop(adornedElement);
            adornedElement.Height = tempHeight;
            Canvas.SetTop(adornedElement, tempTop - (tempHeight - oldHeight)); 
            FireResizePanelEvent();
        }
        /// <summary>
        /// The bottom edge moves through Height. The left edge moves through Width, with
        /// Canvas.Left shifted so the right edge stays.
        /// </summary>
        private void HandleBottomLeft(object sender, DragDeltaEventArgs args)
        {
            FrameworkElement adornedElement = this.AdornedElement as FrameworkElement;
            Thumb resizeThumb = sender as Thumb;
            if (adornedElement == null || resizeThumb == null)
                return;

            // Ensure that the Width and Height are properly initialized after the resize.
            EnforceSize(adornedElement);

            // Change the size by the amount the user drags the mouse, as long as it's larger 
            // than the width or height of an adorner, respectively.
            adornedElement.Height = Math.Max(args.VerticalChange + adornedElement.Height, resizeThumb.DesiredSize.Height);
            double oldWidth = adornedElement.Width;
            // Change the size by the amount the user drags the mouse, as long as it's larger 
            // than the width or height of an adorner, respectively.
            double tempWidth = Math.Max(adornedElement.Width - args.HorizontalChange, resizeThumb.DesiredSize.Width);
            double tempLeft = Canvas.GetLeft(adornedElement);
            adornedElement.Width = tempWidth;
            Canvas.SetLeft(adornedElement, tempLeft - (tempWidth - oldWidth)); 
            FireResizePanelEvent();
        }

        /// <summary>
        /// Each thumb's rect is centred on a corner of the adorned element's desired size, half
        /// inside and half outside. The size used for the rect comes from this adorner's
        /// DesiredSize.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            double desiredWidth = AdornedElement.DesiredSize.Width;
            double desiredHeight = AdornedElement.DesiredSize.Height;
            double adornerWidth = this.DesiredSize.Width;
            double adornerHeight = this.DesiredSize.Height;

            topLeft.Arrange(new Rect(-adornerWidth / 2, -adornerHeight / 2, adornerWidth, adornerHeight));
            topRight.Arrange(new Rect(desiredWidth - adornerWidth / 2, -adornerHeight / 2, adornerWidth, adornerHeight));
            bottomLeft.Arrange(new Rect(-adornerWidth / 2, desiredHeight - adornerHeight / 2, adornerWidth, adornerHeight));
            bottomRight.Arrange(new Rect(desiredWidth - adornerWidth / 2, desiredHeight - adornerHeight / 2, adornerWidth, adornerHeight));

            return finalSize;
        }

        /// <summary>
        /// Returns early if the thumb already exists, so a corner is never added twice to
        /// visualChildren.
        /// </summary>
        private void BuildAdornerCorner(ref Thumb cornerThumb, Cursor customizedCursor)
        {
            if (cornerThumb != null)
                return;

            cornerThumb = new Thumb();
            cornerThumb.Cursor = customizedCursor;
            cornerThumb.Height = cornerThumb.Width = 10;
            cornerThumb.Opacity = 0.4;
            cornerThumb.Background = new SolidColorBrush(Colors.MediumBlue);

            visualChildren.Add(cornerThumb);
        }
        /// <summary>
        /// A Width or Height left as Auto is NaN, and NaN plus any drag stays NaN, so both are
        /// pinned to the desired size first.
        /// </summary>
        private void EnforceSize(FrameworkElement adornedElement)
        {
            // Equals is used because NaN == NaN is false, while Double.Equals treats NaN as equal
            // to itself.
            if (adornedElement.Width.Equals(Double.NaN))
                adornedElement.Width = adornedElement.DesiredSize.Width;
            if (adornedElement.Height.Equals(Double.NaN))
                adornedElement.Height = adornedElement.DesiredSize.Height;

            //Define Parent

            FrameworkElement parent = adornedElement.Parent as FrameworkElement;
            // Caps the element to its parent's current size on every drag step. With no
            // FrameworkElement parent, no cap is set.
            if (parent != null)
            {
                adornedElement.MaxHeight = parent.ActualHeight;
                adornedElement.MaxWidth = parent.ActualWidth;
            }
        }




        protected override int VisualChildrenCount
        {
            get { return visualChildren.Count; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return visualChildren[index];
        }
    }
}

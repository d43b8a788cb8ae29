using System.Windows;

namespace HVACControlLibrary
{
    /// <summary>
    /// Written for the build: the four-way valve the refrigerator and heat-pump views turn to a
    /// position (Zero/One/Two, H/C/M for heating/cooling/middle, or A/A1/B1).
    /// Turn records the position in the Position property, which the view can follow.
    /// </summary>
    public partial class Valve4Way : HVACControl
    {
        public enum POS
        {
            Zero,
            One,
            Two,
            H,
            C,
            M,
            A,
            A1,
            B1
        }

        public static readonly DependencyProperty PositionProperty = DependencyProperty.Register("Position", typeof(POS), typeof(Valve4Way), new FrameworkPropertyMetadata(POS.Zero));

        public POS Position
        {
            get { return (POS)GetValue(PositionProperty); }
            set { SetValue(PositionProperty, value); }
        }

        public Valve4Way()
        {
            InitializeComponent();
        }

        public void Turn(POS pos)
        {
            Position = pos;
        }
    }
}

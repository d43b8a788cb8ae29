using System.Windows;

namespace HVACControlLibrary
{
    /// <summary>
    /// Written for the build: the three-way valve the binary-refrigerator views turn to a position
    /// (Up/Middle/Down, or one of the closed-port settings ClosedMM/ClosedMA/ClosedAA/ClosedBB).
    /// Turn records the position in the Position property, which the view can follow.
    /// </summary>
    public partial class SolenoidValve3 : HVACControl
    {
        public enum POS
        {
            Up,
            Middle,
            Down,
            ClosedMM,
            ClosedMA,
            ClosedAA,
            ClosedBB
        }

        public static readonly DependencyProperty PositionProperty = DependencyProperty.Register("Position", typeof(POS), typeof(SolenoidValve3), new FrameworkPropertyMetadata(POS.Up));

        public POS Position
        {
            get { return (POS)GetValue(PositionProperty); }
            set { SetValue(PositionProperty, value); }
        }

        public SolenoidValve3()
        {
            InitializeComponent();
        }

        public void Turn(POS pos)
        {
            Position = pos;
        }
    }
}

// The animation part names this view passes to
// UpdateAnimation. Each is the string the animation BinaryRefrigeratorHeatPump2 switches on, the
// same strings its sibling views (DV_BRDDC470BC14V102 and others) pass as literals.
namespace XProtocol.DetailView
{
    public partial class DV_BRDDC470V20
    {
        private static class AniEntity
        {
            public const string Pump = "Pump";
            public const string Comp1 = "Comp1";
            public const string Comp2 = "Comp2";
            public const string Fan = "Fan";
            public const string PinkPipe = "PinkPipe";
            public const string HiRedPipe = "HiRedPipe";
            public const string LowRedPipe = "LowRedPipe";
            public const string BluePipeVisible = "BluePipeVisible";
        }
    }
}

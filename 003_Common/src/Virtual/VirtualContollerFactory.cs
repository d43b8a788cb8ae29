/*
 * Picks a virtual controller type by exact match on the controller's ProtocolKey and initialises
 * it with that same controller. An unmatched key returns null without calling Init.
 */
namespace Common.Virtual
{
    class VirtualContollerFactory
    {
        public static VirtualController Create(Controller controller)
        {
            VirtualController vc = null;

            // Keys are compared as whole, case-sensitive strings. Supporting a new key needs a new
            // case here.
            switch (controller.ProtocolKey)
            {
                case "ACDDC400V278001":
                    vc = new VC_ACDDC400V278001();
                    break;

                case "UCDDC2011SV260001":
                    vc = new VC_UCDDC2011SV260001();
                    break;

                case "CHDDC2012SV300001":
                    vc = new VC_CHDDC2012SV300001();
                    break;

                case "UCSS3301LINTV240001":
                    vc = new VC_UCSS3301LINTV240001();
                    break;

                case "HVDDC470V132001":
                    vc = new VC_HVDDC470V132001();
                    break;

                default:

                    break;
            }

            // Init receives the controller whose key chose the type, so the instance is set up
            // before it is returned.
            if (vc != null)
                vc.Init(controller);

            return vc;
        }

    }
}

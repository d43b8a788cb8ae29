// Written from its user (FloorPlanBGConverter): the selection states of a floor plan input
// field, whose background the converter picks.
namespace XProtocol.EnumData
{
    public static class EnumConstData
    {
        public enum FPC_SELECT_FP_INPUT_BG_TYPE : byte
        {
            Normal = 0,
            Click = 1
        }
    }
}

/*
 * Declares the delegate signatures the detail view uses to resize panel rows, update a real-time
 * graph with two values and show or hide UI elements by a bool flag, plus byte-backed enums for
 * compressor model and image control type.
 */
using DynamicDataDisplay;
using DynamicDataDisplay.DataSources;
using Facilities;
using HVACControlLibrary;
using System.Windows;
using System.Windows.Controls;
using XControls;
using XLanguage;
using Color = System.Windows.Media.Color;

namespace XProtocol.DetailView
{
    /**
    * @brief	冷风机 concerto v13 detail view
    */
    public partial class DV_SCCoolerBitzer4cyclesMultiV133 : BaseDetailView
    {
        /** EV状态详细 */
        delegate void ResizeCurValuesPanelDelegate1(RowDefinition rdf, RowDefinition rdf1, RowDefinition rdf2, RowDefinition rdf3, RowDefinition rdf4, RowDefinition rdf6, RowDefinition rdf7, RowDefinition rdf8, RowDefinition rdf9, RowDefinition rdf10, RowDefinition rdf11, TextBlock txt, bool bShow);
        /// <summary>
        /// Single-row form of the eleven-row resize delegate above, with the same show flag.
        /// </summary>
        delegate void ResizeCurValuesPanelDelegate3(RowDefinition rdf16, bool bShow);

        /** 实时画面信息delegate用来显示实时曲线 */
        delegate void UpdateRealtimGraphDelegate(double value1, double value2);

        /** 压缩机型号 */
        private enum SCREW_MODEL : byte
        {
            /// <summary>
            /// Explicit byte values keep codes 0 to 4 fixed if members are reordered.
            /// </summary>
            NONE = 0,   //none

            HS64 = 1,   //visi64
            HS74 = 2,   //visi74
            HS85 = 3,   //visi85

            CSH = 4,    //csh
        }

        /** UI贴图控制类型 */
        private enum CONTROL_TYPE : byte
        {
            /// <summary>
            /// Unnumbered members take 0 to 3 in declaration order, so inserting one shifts later
            /// codes.
            /// </summary>
            NONE,
            PRESSURE,   //压力高低
            TEMPERATURE,//温度低高低
            TEMP_PRESS  //温度压力低高低
        }

        /** 显示控制UI */
        private delegate void ShowUIDelegate(UIElement el, UIElement el2, UIElement el3, UIElement el4, bool b);
        /// <summary>
        /// Single-element form of ShowUIDelegate, which applies one flag to four elements.
        /// </summary>
        private delegate void ShowUIDelegate1(UIElement tp, bool b);

    }
}

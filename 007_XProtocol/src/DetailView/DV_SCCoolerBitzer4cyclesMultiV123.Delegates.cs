/*
 * Declares byte-backed enumerations and delegate signatures for one part of the partial detail
 * view class. The delegate signatures take grid row definitions, UI elements, a text block with a
 * show flag, or a pair of double values, and return nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace XProtocol.DetailView
{
    public partial class DV_SCCoolerBitzer4cyclesMultiV123 : BaseDetailView
    {
        #region Enum




        /// <summary>
        /// Backed by a byte with values 0 through 4, so NONE is also the default value of an
        /// uninitialized field of this type.
        /// </summary>
        private enum SCREW_MODEL : byte
        {

            NONE = 0x00,
            HS64 = 0x01,
            HS74 = 0x02,
            HS85 = 0x03,
            CSH = 0x04,

        };

       

        /// <summary>
        /// TEMP_PRESS is 3, which numerically equals PRESSURE (1) combined bitwise with TEMPERATURE
        /// (2).
        /// </summary>
        private enum CONTROL_TYPE : byte
        {

            NONE = 0x00,    
            PRESSURE = 0x01,
            TEMPERATURE = 0x02,
            TEMP_PRESS = 0x03,
            
        };

        #endregion

        #region delegate

        /// <summary>
        /// Signature taking eleven row definitions, one text block and a bool flag.
        /// </summary>
        private delegate void ResizeCurValuesPanelDelegate1(RowDefinition rdf, RowDefinition rdf1, RowDefinition rdf2, RowDefinition rdf3,
                                                            RowDefinition rdf4                , RowDefinition rdf6, RowDefinition rdf7,RowDefinition rdf8, RowDefinition rdf9, 
                                                            RowDefinition rdf10, RowDefinition rdf11, TextBlock txt, bool bShow);

        private delegate void ResizeCurValuesPanelDelegate2(RowDefinition rdf12, RowDefinition rdf13, RowDefinition rdf14, RowDefinition rdf15,bool bShow);
        private delegate void ResizeCurValuesPanelDelegate3(RowDefinition rdf16, bool bShow);
        /// <summary>
        /// Signature taking four UI elements and one shared bool.
        /// </summary>
        private delegate void ShowUIDelegate(UIElement el, UIElement el2, UIElement el3,UIElement el4, bool b);
        /// <summary>
        /// Signature taking two double values and returning nothing.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);

        #endregion

        
    }
}

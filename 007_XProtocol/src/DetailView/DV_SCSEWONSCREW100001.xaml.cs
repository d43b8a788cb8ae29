/*
 * A WPF detail view for one controller that both plots live packet data and edits the controller's
 * packed setup registers. UpdateUI stores each packet in recentPacket and updates the model. It
 * then queues UI work that sizes the unit tabs from the low byte of register 3 and feeds the model
 * to the plotters. Setup buttons carry tags that GetTagInfo turns into an address, a bit location
 * and a field type. Button_Click reads the current value from recentPacket and opens a list or
 * numeric dialog through the Setup and Change methods. Those methods write back a whole 16-bit
 * word, keeping the other byte or the bits outside the field from the latest packet.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Text.RegularExpressions;
using Util;
using Common;
using XProtocol.SetupWindows;
using XLanguage;
using XProtocol.DetailView.Controls;
using Microsoft.Research.DynamicDataDisplay;
using XProtocol.DetailView.Models;
using XProtocol.Utility;
using System.Windows.Threading;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SCSEWONSCREW100001.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCSEWONSCREW100001 : BaseDetailView
    {
        /// <summary>
        /// SCSEWON SCREW Custom Model
        /// </summary>
        DV_SCSEWONSCREW100001Model model = null;
        /// <summary>
        /// Last packet handed to UpdateUI. The click handler and the Change methods read current
        /// register values from it, and take from it the byte or bits they keep when writing a word
        /// back. Until the first packet arrives, no setup dialog opens.
        /// </summary>
        byte[] recentPacket = null;
        System.Windows.Media.Color[] rt_colors = null;
        List<LineGraph> SeriesCollection = new List<LineGraph>();

        /// <summary>
        /// Unit count the tabs and borders were last laid out for. It is null until the first
        /// packet, and a byte compared with a null int? is always unequal, so the first packet
        /// always runs SetChart.
        /// </summary>
        private int? _cntOld;
        public int? CntOld
        {
            get { return _cntOld; }
            set { _cntOld = value; }
        }

        private delegate void UpdateRealtimGraphDelegate(int unitNum, IEnumerable<ObservableCollection<RealtimeGraphItem>> chartData);

        public DV_SCSEWONSCREW100001()
        {
            // InitializeComponent must run first because it loads the XAML resources that hold the
            // "model" entry looked up next; if that resource is not of the model type, the as-cast
            // leaves model null.
            InitializeComponent();
            model = this.Resources["model"] as DV_SCSEWONSCREW100001Model;
        }

        public DV_SCSEWONSCREW100001(Controller controller)
            : this()
        {
            // UpdateUI ignores every packet while controller is null, so only this constructor
            // yields a live view; the header text shows the controller's name.
            this.controller = controller;
            txtDetailController.Text = this.controller.Name;
        }

        /// <summary>
        /// The work is split: storing the packet and updating the model run on the calling thread,
        /// while tab layout and plotting are queued on the UI thread at Background priority.
        /// </summary>
        public override void UpdateUI(byte[] packet)
        {
            // Views built with the parameterless constructor have no controller and stay empty.
            if (controller == null) return;
            // Stored before the dispatcher hop, so the click handlers already see the newest
            // packet even while the queued UI work for it has not run yet.
            recentPacket = packet;          // 공유 

            // The model is updated here synchronously; the plotters read it later, when the queued
            // lambda runs.
            this.model.Update(packet);      // Model Update

            // UI Sync Set
            this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                // The unit count is the low byte of register 3, the same byte Button_Click edits
                // as comp count with range 1~4. The lambda uses the captured packet rather than
                // recentPacket, so each queued update works on its own packet.
                byte curUnitCount = Util_SCSEWONSCREW100001.GetConverterAddrToLowByte(packet, 3);

                // Relayout happens only on a change: counts 2, 2, 3 in three packets run SetChart
                // on the first and third only. SetChart also resets the selected tab, so running
                // it for every packet would keep switching the user back to the first tab.
                if (curUnitCount != CntOld)
                {
                    SetChart(curUnitCount);

                }

                // One timestamp for all plotters, so every graph records this sample at the same
                // time.
                DateTime now = DateTime.Now;    // current time

                // The summary plotter is updated for every packet whatever the count.
                plotter0.UpdateRealtimeGraph(model, now);

                // Plotter N is fed only when at least N units are reported, matching the tabs
                // SetChart shows. A count of 0 or above 4 updates only plotter0.
                switch( curUnitCount)
                {
                    case 1:
                        this.plotter1.UpdateRealtimeGraph(this.model, now);
                        break;
                    case 2:
                        this.plotter1.UpdateRealtimeGraph(this.model, now);
                        this.plotter2.UpdateRealtimeGraph(this.model, now);
                        break;
                    case 3:
                        this.plotter1.UpdateRealtimeGraph(this.model, now);
                        this.plotter2.UpdateRealtimeGraph(this.model, now);
                        this.plotter3.UpdateRealtimeGraph(this.model, now);
                        break;
                    case 4:
                        this.plotter1.UpdateRealtimeGraph(this.model, now);
                        this.plotter2.UpdateRealtimeGraph(this.model, now);
                        this.plotter3.UpdateRealtimeGraph(this.model, now);
                        this.plotter4.UpdateRealtimeGraph(this.model, now);
                        break;
                    default:
                        break;
                }
            }));
        }

        /// <summary>
        /// Tab i (1 to 4) and border brUnitN are visible only when their number is at most the
        /// count; tab index 0 is never changed. This requires tabUnit to hold at least five items,
        /// with items 1 to 4 being TabItems, otherwise the indexer or the null from the as-cast
        /// throws.
        /// </summary>
        private void SetChart(int count)
        {
            for (int i = 1; i < 5; i++)
            {
                TabItem ti = tabUnit.Items[i] as TabItem;
                // Example: count 2 shows tabs 1 and 2 and collapses 3 and 4; count 0 collapses all
                // four.
                if (count == 0)
                {
                    ti.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    // For a count above 4 this test never collapses a tab, so all four tabs show,
                    // while the border switch below falls to its default and collapses all four
                    // borders.
                    if (i > count)
                        ti.Visibility = System.Windows.Visibility.Collapsed;
                    else
                        ti.Visibility = System.Windows.Visibility.Visible;
                }
            }

            // Borders follow the count the same way as the tabs, but only for counts 1 to 4.
            switch (count)
            {
                case 1:
                    brUnit1.Visibility = System.Windows.Visibility.Visible;
                    brUnit2.Visibility = System.Windows.Visibility.Collapsed;
                    brUnit3.Visibility = System.Windows.Visibility.Collapsed;
                    brUnit4.Visibility = System.Windows.Visibility.Collapsed;
                    break;
                case 2:
                    brUnit1.Visibility = System.Windows.Visibility.Visible;
                    brUnit2.Visibility = System.Windows.Visibility.Visible;
                    brUnit3.Visibility = System.Windows.Visibility.Collapsed;
                    brUnit4.Visibility = System.Windows.Visibility.Collapsed;
                    break;
                case 3:
                    brUnit1.Visibility = System.Windows.Visibility.Visible;
                    brUnit2.Visibility = System.Windows.Visibility.Visible;
                    brUnit3.Visibility = System.Windows.Visibility.Visible;
                    brUnit4.Visibility = System.Windows.Visibility.Collapsed;
                    break;
                case 4:
                    brUnit1.Visibility = System.Windows.Visibility.Visible;
                    brUnit2.Visibility = System.Windows.Visibility.Visible;
                    brUnit3.Visibility = System.Windows.Visibility.Visible;
                    brUnit4.Visibility = System.Windows.Visibility.Visible;
                    break;
                default:
                    brUnit1.Visibility = System.Windows.Visibility.Collapsed;
                    brUnit2.Visibility = System.Windows.Visibility.Collapsed;
                    brUnit3.Visibility = System.Windows.Visibility.Collapsed;
                    brUnit4.Visibility = System.Windows.Visibility.Collapsed;
                    break;
            }

            // Selection returns to the first tab, which is never collapsed, so it cannot rest on a
            // unit tab hidden above.
            tabUnit.SelectedIndex = 0;
            // Recorded last, so the next UpdateUI call relayouts only when a different count
            // arrives.
            CntOld = count;
        }

        public override void InitializeUI()
        {
        }

        /// <summary>
        /// The result is (address, bit location, type). All digits in the tag are joined in order,
        /// and all ASCII letters are joined in order, so underscores and other separators are
        /// ignored. Example: "_0006_09_BBB" gives digits "000609", address 6, location 9, type
        /// "BBB". "_0003_H" gives address 3, location -1, type "H".
        /// </summary>
        private Tuple<int, int, string> GetTagInfo(object tag)
        {
            // Address
            // 파싱값은 _num_num_str 또는 _num_str 혹은 _num 타입임.
            string tagString = tag.ToString();

            string alphastring = "[a-zA-Z]";
            string digitstring = "[0-9]";

            // -1 is the "unparsed" marker that Button_Click checks; setupLoc stays -1 for tags
            // without a bit location.
            int addr = -1;
            int setupLoc = -1;
            string type = "";

            // Address & BitNumber
            Regex r = new Regex(digitstring);
            // A tag with no digits keeps address -1.
            if (r.IsMatch(tagString))
            {
                MatchCollection mc = r.Matches(tagString);
                
                string s = String.Join("", mc.Cast<Match>().Select(match => match.Value));

                // Only exactly four or six digits are accepted; any other count, such as five,
                // leaves the address at -1.
                if (s.Length == 4)
                {
                    // add addr

                    Int32.TryParse(s, out addr);

                }
                else if (s.Length == 6)
                {
                    //add addr & setupLoc(ex 1280B : 128+0)
                    Int32.TryParse(s.Substring(0, 4), out addr);
                    // The last two digits are the bit location, and leading zeros parse, so "09"
                    // gives 9.
                    Int32.TryParse(s.Substring(4, 2), out setupLoc);
                }
            }

            // Type
            r = new Regex(alphastring);
            // Letters give the field kind as Button_Click uses them: "H" or "L" for the high or
            // low byte, and "B", "BB", "BBB", "BBBB" for bit fields 1 to 4 bits wide. A tag
            // without letters gets an empty type, which matches none of the type checks.
            if (r.IsMatch(tagString))
            {
                MatchCollection mc = r.Matches(tagString);
                type = String.Join("", mc.Cast<Match>().Select(match => match.Value));
            }

            return new Tuple<int, int, string>(addr, setupLoc, type);
        }

        /// <summary>
        /// Shared click handler for all setup buttons. The tag picks the register address, and for
        /// bit fields also the location and width. Address 5, addresses above 23, and types or
        /// locations without a branch do nothing.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            #region Preconditions

            // 패킷이 없으면 UI에 반영 못함
            if (this.recentPacket == null) return;

            Button bt = sender as Button;
            if (bt.Tag == null) return;

            // Tag가 파싱이 가능해야 함.
            Tuple<int, int, string> taginfo = GetTagInfo(bt.Tag);
            // -1 means the tag held neither four nor six digits.
            if (taginfo.Item1 == -1) return;

            #endregion

            Int32 addr = taginfo.Item1;
            Int32 setupLoc = taginfo.Item2;
            string type = taginfo.Item3;

            // Each case handles one register; within it, the type letters choose a byte or bit
            // field.
            switch (addr)
            {
                case 0:
                    {
                        // Unit Name 
                        ListValueItems lvis = new ListValueItems();

                        // Keys are the byte codes 65 to 90, shown as the characters 'A' to 'Z';
                        // the current byte of register 0 is passed as the preselected key.
                        for (byte i = 65; i < 91; i++)
                            lvis.Add(i, string.Format("{0}", (char)i));

                        // Register 0 holds two independent one-byte fields; a type other than H or
                        // L does nothing here.
                        if (type.Equals("H"))
                        {
                            // Writing the high byte keeps the low byte from the packet, as done in
                            // ChangeControllerListValueSetupByHiLow.
                            byte setValue = Util_SCSEWONSCREW100001.GetConverterAddrToHighByte(this.recentPacket, addr);
                            SetupControllerListValueByHiLow(sender, setValue, 0, false, lvis, true);
                        }
                        else if (type.Equals("L"))
                        {
                            byte setValue = Util_SCSEWONSCREW100001.GetConverterAddrToLowByte(this.recentPacket, addr);
                            SetupControllerListValueByHiLow(sender, setValue, 0, false, lvis, false);
                        }
                    }
                    break;
                case 1:
                    {
                        // Version Information
                        if (type.Equals("H"))
                        {
                            byte setValue = Util_SCSEWONSCREW100001.GetConverterAddrToHighByte(this.recentPacket, addr);
                            string comment = string.Format("{0}:0~255", Res2Str("range"));
                            // Both bytes of register 1 are plain numbers 0 to 255, edited one byte
                            // at a time with scale 1.
                            SetupControllerValueByHiLow(Res2Str("version_information"), string.Format("{0}", setValue), "", (ushort)addr, 1, comment, 0, 255, true);
                        }
                        else if (type.Equals("L"))
                        {
                            byte setValue = Util_SCSEWONSCREW100001.GetConverterAddrToLowByte(this.recentPacket, addr);
                            string comment = string.Format("{0}:0~255", Res2Str("range"));
                            SetupControllerValueByHiLow(Res2Str("format_number"), string.Format("{0}", setValue), "", (ushort)addr, 1, comment, 0, 255, false);
                        }
                    }
                    break;
                case 2:
                    {
                        // Number
                        UInt16 setValue = CalAddress.mGetConverterAddrToUInt16(this.recentPacket, (ushort)addr, (ushort)0);
                        string comment = string.Format("{0}:0~9999", Res2Str("range"));
                        SetupControllerValue(Res2Str("rom_no"), string.Format("{0}", setValue), "", (ushort)addr, 1, comment, 0, 9999);
                    }
                    break;
                case 3:
                    {
                        // COMP CNT
                        if (type.Equals("H"))
                        {
                            // Keys 0 to 17 list the machine types stored in the high byte of
                            // register 3.
                            ListValueItems lvis = new ListValueItems();
                            lvis.Add(0, string.Format("{0} {1}{2}", Res2Str("inverter_machines"), 50, Res2Str("horsepower")));
                            lvis.Add(1, string.Format("{0} {1}{2}", Res2Str("inverter_machines"), 60, Res2Str("horsepower")));
                            lvis.Add(2, string.Format("{0} {1}{2}", Res2Str("inverter_machines"), 75, Res2Str("horsepower")));
                            lvis.Add(3, string.Format("{0} {1}{2}", Res2Str("inverter_machines"), 85, Res2Str("horsepower")));
                            lvis.Add(4, string.Format("{0} {1}{2}", Res2Str("inverter_machines"), 100, Res2Str("horsepower")));
                            lvis.Add(5, string.Format("{0} {1}{2}", Res2Str("inverter_machines"), 150, Res2Str("horsepower")));
                            lvis.Add(6, string.Format("{0} {1}{2}", Res2Str("inverter_machines"), 170, Res2Str("horsepower")));
                            lvis.Add(7, string.Format("{0} {1}{2}", Res2Str("inverter_machines"), 200, Res2Str("horsepower")));
                            lvis.Add(8, string.Format("{0} {1},{2}{3}", Res2Str("2_short_term_on_schedule"), 20,30, Res2Str("horsepower")));
                            lvis.Add(9, string.Format("{0} {1},{2}{3}", Res2Str("2_short_term_on_schedule"), 50,75, Res2Str("horsepower")));
                            lvis.Add(10, string.Format("{0} {1}{2}", Res2Str("2_short_term_on_schedule"), 80, Res2Str("horsepower")));
                            lvis.Add(11, string.Format("{0} {1}~{2}{3}", Res2Str("2_short_term_on_schedule"),100,150, Res2Str("horsepower")));
                            lvis.Add(12, string.Format("{0} {1}{2}", Res2Str("2_short_term_on_schedule"), 225, Res2Str("horsepower")));
                            lvis.Add(13, string.Format("{0} {1}{2}", Res2Str("2_short_term_on_schedule"), 300, Res2Str("horsepower")));
                            lvis.Add(14, string.Format("{0} {1}~{2}{3}", Res2Str("constant_fastener"), 40, 60, Res2Str("horsepower")));
                            lvis.Add(15, string.Format("{0} {1}~{2}{3}", Res2Str("constant_fastener"), 80, 120, Res2Str("horsepower")));
                            lvis.Add(16, string.Format("{0} {1}~{2}{3}", Res2Str("constant_fastener"), 150, 180, Res2Str("horsepower")));
                            lvis.Add(17, string.Format("{0} {1}{2}", Res2Str("constant_fastener"), 240, Res2Str("horsepower")));

                            byte setValue = Util_SCSEWONSCREW100001.GetConverterAddrToHighByte(this.recentPacket, addr);
                            // Address 3 is passed as a literal and equals addr in this case.
                            SetupControllerListValueByHiLow(sender, setValue, 3, false, lvis, true);
                        }
                        else if (type.Equals("L"))
                        {
                            // This low byte is the unit count UpdateUI reads to size the tabs,
                            // limited here to 1~4. After a write, the tabs change only when a
                            // later packet reports the new count.
                            byte setValue = Util_SCSEWONSCREW100001.GetConverterAddrToLowByte(this.recentPacket, addr);
                            string comment = string.Format("{0}:1~4", Res2Str("range"));
                            SetupControllerValueByHiLow(Res2Str("comp_count"), string.Format("{0}", setValue), "", (ushort)addr, 1, comment, 1, 4, false);
                        }
                    }
                    break;
                case 4:
                    {
                        // EQ SETTING
                        UInt16 setValue = CalAddress.mGetConverterAddrToUInt16(this.recentPacket, (ushort)4, (ushort)0);
                        if (type.Equals("B"))
                        {
                            // The current bit is extracted with mask 1 at setupLoc before the
                            // switch; for a location without a case it is computed but not used.
                            ushort rtn = Util_SCSEWONSCREW100001.ExtractBits(setValue, 1, setupLoc);
                            switch (setupLoc)
                            {
                                case 15: // VOLTAGE TYPR
                                    {
                                        ListValueItems lvis = new ListValueItems();
                                        lvis.Add(0, "200V");
                                        lvis.Add(1, Res2Str("perks"));
                                        // Width 1 means only bit setupLoc is rewritten; the other
                                        // fifteen bits of register 4 come from the latest packet.
                                        SetupControllerListValueByMask(sender, rtn, (ushort)addr, false, lvis, 1, setupLoc);
                                    }
                                    break;
                                case 14: // Compressor Motor Type
                                    {
                                        ListValueItems lvis = new ListValueItems();
                                        lvis.Add(0, Res2Str("2_speed"));
                                        lvis.Add(1, Res2Str("hard"));
                                        SetupControllerListValueByMask(sender, rtn, (ushort)addr, false, lvis, 1, setupLoc);
                                    }
                                    break;
                                case 13: // Screw Load Control
                                    {
                                        ListValueItems lvis = new ListValueItems();
                                        lvis.Add(0, Res2Str("step_control"));
                                        lvis.Add(1, Res2Str("continuous_control"));
                                        SetupControllerListValueByMask(sender, rtn, (ushort)addr, false, lvis, 1, setupLoc);
                                    }
                                    break;
                                case 12: // Off Cycle Control
                                    {
                                        ListValueItems lvis = new ListValueItems();
                                        lvis.Add(0, Res2Str("constant_speed"));
                                        lvis.Add(1, Res2Str("inverter"));
                                        SetupControllerListValueByMask(sender, rtn, (ushort)addr, false, lvis, 1, setupLoc);
                                    }
                                    break;
                                case 11:
                                    {
                                        ListValueItems lvis = new ListValueItems();
                                        lvis.Add(0, "RSU");
                                        lvis.Add(1, "RBU");
                                        SetupControllerListValueByMask(sender, rtn, (ushort)addr, false, lvis, 1, setupLoc);
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }

                        // Separate if blocks rather than else-if, but one tag's type can match
                        // only one of them.
                        if (type.Equals("BB"))
                        {
                            switch (setupLoc)
                            {
                                case 9:  // COOLING method
                                    {
                                        // A two-bit field read with mask 3 at location 9, covering
                                        // bits 9 and 10. Keys 0 to 3 cover every value the field
                                        // can hold, and width 2 below writes both bits back.
                                        ushort rtn = Util_SCSEWONSCREW100001.ExtractBits(setValue, 3, 9);
                                        ListValueItems lvis = new ListValueItems();
                                        lvis.Add(0, Res2Str("water_cooling"));
                                        lvis.Add(1, Res2Str("air_cooled"));
                                        lvis.Add(2, Res2Str("air_cold_remote_control"));
                                        lvis.Add(3, Res2Str("water_cooling"));
                                        SetupControllerListValueByMask(sender, rtn, (ushort)addr, false, lvis, 2, setupLoc);
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }

                        if (type.Equals("BBBB"))
                        {
                            // The result is nullable, and .Value throws InvalidOperationException
                            // when ExtractMultiBitsValue returns null.
                            UInt16? rtn;

                            switch (setupLoc)
                            {
                                case 4: // Coolant Selection
                                    // Arguments are address 4, bit location 4 and width 4,
                                    // matching the width 4 written back below.
                                    rtn = Util_SCSEWONSCREW100001.ExtractMultiBitsValue(this.recentPacket, 4, 4, 4);

                                    ListValueItems lvis = new ListValueItems();
                                    lvis.Add(0, Res2Str("co971_board_soft"));
                                    lvis.Add(1, Res2Str("co071_board_shorthand_soft"));
                                    lvis.Add(2, Res2Str("co071_board_inverter_soft"));
                                    SetupControllerListValueByMask(sender, rtn.Value, (ushort)addr, false, lvis, 4, setupLoc);
                                    break;
                                case 0: // COOLANT TYPE
                                    // Same register at location 0 with width 4. This field and the
                                    // one above share the word, and writing one leaves the other's
                                    // bits as the latest packet reports them.
                                    rtn = Util_SCSEWONSCREW100001.ExtractMultiBitsValue(this.recentPacket, 4,0, 4);
                                    ListValueItems lvis2 = new ListValueItems();
                                    lvis2.Add(0, "R22");
                                    lvis2.Add(1, "R404A");
                                    lvis2.Add(2, "R410A");
                                    lvis2.Add(3, "R717");
                                    SetupControllerListValueByMask(sender, rtn.Value, (ushort)addr, false, lvis2, 4, setupLoc);
                                    break;
                                default :
                                    break;
                            }
                        }

                    }
                    break;
                case 6:
                    {
                        // Setting
                        UInt16 setValue = CalAddress.mGetConverterAddrToUInt16(this.recentPacket, (ushort)addr, (ushort)0);
                        if (type.Equals("B"))
                        {
                            ushort rtn = Util_SCSEWONSCREW100001.ExtractBits(setValue, 1, setupLoc);
                            switch (setupLoc)
                            {
                                case 8: // Purpose selection
                                    {
                                        ListValueItems lvis = new ListValueItems();
                                        lvis.Add(0, Res2Str("commerce"));
                                        lvis.Add(1, Res2Str("emergency2"));                                       
                                        SetupControllerListValueByMask(sender, rtn, (ushort)addr, false, lvis, 1, setupLoc);
                                    }
                                    break;
                                case 7: // Operation selection
                                    {
                                        ListValueItems lvis = new ListValueItems();
                                        lvis.Add(0, Res2Str("remote"));
                                        lvis.Add(1, Res2Str("local"));
                                        SetupControllerListValueByMask(sender, rtn, (ushort)addr, false, lvis, 1, setupLoc);
                                    }
                                    break;
                                default:
                                    break;
                            }              
                        }

                        if (type.Equals("BB"))
                        {
                            switch (setupLoc)
                            {
                                case 14:
                                    {
                                        // Mask 3 at location 14 reads bits 14 and 15, and width 2
                                        // below rewrites the same two bits.
                                        ushort rtn = Util_SCSEWONSCREW100001.ExtractBits(setValue, 3, setupLoc);
                                        ListValueItems lvis = new ListValueItems();
                                        lvis.Add(0, Res2Str("no_setting"));
                                        lvis.Add(1, Res2Str("level_entry"));
                                        lvis.Add(2, Res2Str("pulse_input"));
                                        lvis.Add(3, Res2Str("do_not_apply"));
                                        SetupControllerListValueByMask(sender, rtn, (ushort)addr, false, lvis, 2, setupLoc);
                                    }
                                    break;
                                case 12: // Parallel Operation
                                   {
                                        // Bits 12 and 13; this field sits directly below the one
                                        // at location 14.
                                        ushort rtn = Util_SCSEWONSCREW100001.ExtractBits(setValue, 3, setupLoc);
                                        ListValueItems lvis = new ListValueItems();
                                        lvis.Add(0, Res2Str("continuous_control"));
                                        lvis.Add(1, Res2Str("concurrent_control"));
                                        lvis.Add(2, Res2Str("individual_control"));
                                        lvis.Add(3, Res2Str("do_not_apply"));
                                        SetupControllerListValueByMask(sender, rtn, (ushort)addr, false, lvis, 2, setupLoc);
                                    }
                                    break;
                                default:
                                    break;
                            }                            
                        }

                        if (type.Equals("BBB"))
                        {
                            switch (setupLoc)
                            {
                                case 9:  // 압축기 제어신호 
                                    {
                                        // Mask 7 at location 9 reads bits 9 to 11. Only keys 0 to
                                        // 3 are listed, so raw values 4 to 7 are not among the
                                        // choices.
                                        ushort rtn = Util_SCSEWONSCREW100001.ExtractBits(setValue, 7, setupLoc);
                                        ListValueItems lvis = new ListValueItems();
                                        lvis.Add(0, Res2Str("suction_pressure"));
                                        lvis.Add(1, Res2Str("in_freezer_temper"));
                                        lvis.Add(2, Res2Str("external_signals"));
                                        lvis.Add(3, Res2Str("proportion_control"));
                                        SetupControllerListValueByMask(sender, rtn, (ushort)addr, false, lvis, 3, setupLoc);
                                    }
                                    break;
                                case 4: //우선 기준
                                    {
                                        // Three bits at 4 to 6 are needed for keys 0 to 4. For
                                        // example, unit4first is 4, binary 100, and is written as
                                        // bit 4 clear, bit 5 clear, bit 6 set.
                                        ushort rtn = Util_SCSEWONSCREW100001.ExtractBits(setValue, 7, setupLoc);
                                        ListValueItems lvis = new ListValueItems();
                                        lvis.Add(0, Res2Str("auto"));
                                        lvis.Add(1, Res2Str("unit1first"));
                                        lvis.Add(2, Res2Str("unit2first"));
                                        lvis.Add(3, Res2Str("unit3first"));
                                        lvis.Add(4, Res2Str("unit4first"));
                                        SetupControllerListValueByMask(sender, rtn, (ushort)addr, false, lvis, 3, setupLoc);
                                    }
                                    break;
                                default:
                                    break;
                             
                            }
                            
                        }
                    }
                    break;
                case 7:
                    {
                        // Delay
                        UInt16 setValue = CalAddress.mGetConverterAddrToUInt16(this.recentPacket, (ushort)addr, (ushort)0);
                        if (type.Equals("B"))
                        {
                            switch (setupLoc)
                            {
                                // Locations 12 to 15 share the same OFF/ON list; setupLoc alone
                                // decides which bit is read and rewritten. Other locations fall
                                // out of the switch with no action.
                                case 12: // cutout-mode
                                case 13: // Passing mode
                                case 14: // open mode
                                case 15:
                                    {
                                        ushort rtn = Util_SCSEWONSCREW100001.ExtractBits(setValue, 1, setupLoc);
                                        ListValueItems lvis = new ListValueItems();
                                        lvis.Add(0, "OFF");
                                        lvis.Add(1, "ON");
                                        SetupControllerListValueByMask(sender, rtn, (ushort)addr, false, lvis, 1, setupLoc);
                                    }
                                    break;
                            }
                        }

                        if (type.Equals("BB"))
                        {
                            switch (setupLoc)
                            {
                                case 6:
                                    {
                                        // Mask 3 at location 6 reads bits 6 and 7, and keys 0 to 3
                                        // cover all four values.
                                        ushort rtn = Util_SCSEWONSCREW100001.ExtractBits(setValue, 3, setupLoc);
                                        ListValueItems lvis = new ListValueItems();
                                        lvis.Add(0, Res2Str("30_seconds"));
                                        lvis.Add(1, Res2Str("one_minute"));
                                        lvis.Add(2, Res2Str("3_minutes"));
                                        lvis.Add(3, Res2Str("five_minutes"));
                                        SetupControllerListValueByMask(sender, rtn, (ushort)addr, false, lvis, 2, setupLoc);
                                    }
                                    break;

                                default:
                                    break;
                            }
                        }
                    }
                    break;
                case 8: //Load up  setpoint
                case 9: // Load Down setpoint 
                case 10: //Load Up 2
                case 11:
                case 12: 
                    {
                        // Registers 8 to 12 are read as signed 16-bit values, so settings below
                        // zero, down to the -0.090 limit, keep their sign.
                        Int16 setValue = CalAddress.mGetConverterAddrToInt16(this.recentPacket, (ushort)addr, (ushort)0);
                        // The title order must follow the addresses: settingTitle[addr - 8] maps
                        // address 8 to index 0 and 12 to index 4, so the array needs exactly these
                        // five entries in this order.
                        string[] settingTitle = { Res2Str("load_up_pressure"), Res2Str("load_down_pressure"), Res2Str("load_up_pressure2"),
                                                Res2Str("pressure_reduction_pressure"), Res2Str("stopping_pressure_setting")};

                        string comment = string.Format("{0}:-0.090~0.850", Res2Str("range"));
                        // The raw register value goes in as the current value, together with a
                        // scale factor of 1000 and the MPa limits.
                        SetupControllerValue(string.Format("{0}", settingTitle[addr - 8]), string.Format("{0}", setValue), "MPa", (ushort)addr, 1000, comment, -0.09, 0.85);
                    }
                    break;
                case 13: // low pressure abnormal detection time
                    {
                        // Read as signed, although the allowed range 3~300 is non-negative.
                        Int16 setValue = CalAddress.mGetConverterAddrToInt16(this.recentPacket, (ushort)addr, (ushort)0);
                        string comment = string.Format("{0}:3~300", Res2Str("range"));
                        SetupControllerValue(Res2Str("low_pressure_abnormal_cancellation_time"), string.Format("{0}", setValue), Res2Str("sec"), (ushort)addr, 1, comment, 3, 300);
                    }
                    break;
                case 14: // Load up setpoint
                case 15: //Load Down setpoint
                case 16: // Load UP 2
                case 17:
                    {
                        Int16 setValue = CalAddress.mGetConverterAddrToInt16(this.recentPacket, (ushort)addr, (ushort)0);
                        // Same indexing scheme: settingTitle[addr - 14] maps addresses 14 to 17
                        // onto indexes 0 to 3.
                        string[] settingTitle = { Res2Str("load_up_temper"), Res2Str("load_down_temper"), Res2Str("reduction_temper"),
                                                Res2Str("stop_temper")};

                        string comment = string.Format("{0}:-65.0~20.0", Res2Str("range"));
                        // A scale factor of 10 is passed with the -65 to 20 ℃ limits; the range
                        // text shows one decimal.
                        SetupControllerValue(string.Format("{0}", settingTitle[addr - 14]), setValue.ToString(), "℃", (ushort)addr, 10, comment, -65, 20);
                    }
                    break;
                case 18: // Load Up Detection Time
                case 19: // Load Down Detection Time
                    {
                        // settingTitle[addr - 18] maps addresses 18 and 19 onto the two titles.
                        string[] settingTitle = { Res2Str("load_up_detection_time"), Res2Str("load_down_detection_time") };
                        Int16 setValue = CalAddress.mGetConverterAddrToInt16(this.recentPacket, (ushort)addr, (ushort)0);
                        string comment = string.Format("{0}:0~300", Res2Str("range"));
                        SetupControllerValue(string.Format("{0}", settingTitle[addr - 18]), string.Format("{0}", setValue), Res2Str("sec"), (ushort)addr, 1, comment, 0, 300);
                    }
                    break;
                case 20:
                    {
                        // Register 20 packs two frequencies: the high byte is the upper limit
                        // (30~95 Hz) and the low byte the lower limit (25~95 Hz). Each is written
                        // back with the other byte kept from the latest packet.
                        if (type.Equals("H"))
                        {
                            byte setValue = Util_SCSEWONSCREW100001.GetConverterAddrToHighByte(this.recentPacket, addr);
                            string comment = string.Format("{0}:30~95", Res2Str("range"));
                            SetupControllerValueByHiLow(Res2Str("upper_limit_frequency"), string.Format("{0}", setValue), "Hz", (ushort)addr, 1, comment, 30, 95, true);
                        }
                        else if (type.Equals("L"))
                        {
                            byte setValue = Util_SCSEWONSCREW100001.GetConverterAddrToLowByte(this.recentPacket, addr);
                            string comment = string.Format("{0}:25~95", Res2Str("range"));
                            SetupControllerValueByHiLow(Res2Str("lower_limit_frequency"), string.Format("{0}", setValue), "Hz", (ushort)addr, 1, comment, 25, 95, false);
                        }
                    }
                    break;
                case 21: // frequency
                    {
                        // Register 21 is split the same way, with a 25~95 Hz high byte and a 30~95
                        // Hz low byte.
                        if (type.Equals("H"))
                        {
                            byte setValue = Util_SCSEWONSCREW100001.GetConverterAddrToHighByte(this.recentPacket, addr);
                            string comment = string.Format("{0}:25~95", Res2Str("range"));
                            SetupControllerValueByHiLow(Res2Str("frequency1"), string.Format("{0}", setValue), "Hz", (ushort)addr, 1, comment, 25, 95, true);
                        }
                        else if (type.Equals("L"))
                        {
                            byte setValue = Util_SCSEWONSCREW100001.GetConverterAddrToLowByte(this.recentPacket, addr);
                            string comment = string.Format("{0}:30~95", Res2Str("range"));
                            SetupControllerValueByHiLow(Res2Str("frequency2"), string.Format("{0}", setValue), "Hz", (ushort)addr, 1, comment, 30, 95, false);
                        }
                    }
                    break;
                case 22: // Refirgerant flow control 
                    {
                        // Register 22 mixes units in one word: the high byte is a frequency in Hz
                        // and the low byte a time of 1~30 minutes.
                        if (type.Equals("H"))
                        {
                            byte setValue = Util_SCSEWONSCREW100001.GetConverterAddrToHighByte(this.recentPacket, addr);
                            string comment = string.Format("{0}:30~95", Res2Str("range"));
                            SetupControllerValueByHiLow(Res2Str("refrigerant_recovery_frequency"), string.Format("{0}", setValue), "Hz", (ushort)addr, 1, comment, 30, 95, true);
                        }
                        else if (type.Equals("L"))
                        {
                            byte setValue = Util_SCSEWONSCREW100001.GetConverterAddrToLowByte(this.recentPacket, addr);
                            string comment = string.Format("{0}:1~30", Res2Str("range"));
                            SetupControllerValueByHiLow(Res2Str("refrigerant_recovery_time"), string.Format("{0}", setValue), Res2Str("minute"), (ushort)addr, 1, comment, 1, 30, false);
                        }
                      
                    }
                    break;
                case 23: //overload detection time
                    {
                        if (type.Equals("H"))
                        {
                            // The high byte uses scale 1 with a range of 0~4.
                            byte setValue = Util_SCSEWONSCREW100001.GetConverterAddrToHighByte(this.recentPacket, addr);
                            string comment = string.Format("{0}:0~4", Res2Str("range"));
                            SetupControllerValueByHiLow(Res2Str("five_hundred_hours"), string.Format("{0}", setValue), Res2Str("hours"), (ushort)addr, 1, comment, 0, 4, true);
                        }
                        else if (type.Equals("L"))
                        {
                            byte setValue = Util_SCSEWONSCREW100001.GetConverterAddrToLowByte(this.recentPacket, addr);
                            // The low byte uses scale 10: an entry of 0.5 minutes is stored as 5
                            // and 10 minutes as 100, which still fits in a byte.
                            string comment = string.Format("{0}:0.5~10", Res2Str("range"));
                            SetupControllerValueByHiLow(Res2Str("comp_equip_start_up_prevention_time"), string.Format("{0}", setValue), Res2Str("minute"), (ushort)addr, 10, comment, 0.5, 10, false);
                        }   
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Copies bytelength bytes starting at byte offset startAddr * 2 + 3, so addresses are two
        /// bytes wide after three leading bytes; startAddr 10 with length 8 copies bytes 23 to 30.
        /// dest gets the raw copy, and the return value is the same bytes with every zero byte
        /// removed, anywhere in the range. Buffer.BlockCopy throws ArgumentException if the range
        /// runs past the packet.
        /// </summary>
        private byte[] ExtractString(byte[] packet, int startAddr, int bytelength, out byte[] dest)
        {
            dest = new byte[bytelength];
            Buffer.BlockCopy(packet, startAddr * 2 + 3, dest, 0, bytelength);

            var cv = from cnt in dest where cnt != 0x00 select cnt;

            return cv.ToArray();
        }

        /// <summary>
        /// Decodes the zero-stripped bytes with Encoding.Default, so the resulting text depends on
        /// the platform's default encoding.
        /// </summary>
        private string ExtractString(byte[] packet, int startAddr, int bytelength)
        {
            byte[] dest;
            byte[] noZero = ExtractString(packet, startAddr, bytelength, out dest);

            return Encoding.Default.GetString(noZero.ToArray());
        }

        /// <summary>
        /// 컨트롤러에 설정된 value값을 수정한다.
        /// </summary>
        /// <param name="address">설정하고 싶은 항목의 주소</param>
        /// <param name="curValue">현재 설정값(변수)</param>
        /// <param name="bUncontrollableOnPower">값이 설정된 상태까지의 power설정을 건드리지 않고 제어가능성 확인</param>
        protected void SetupControllerListValueByMask(object sender, int curValue, ushort address, bool bUncontrollableOnPower, ListValueItems values, int length, int loc)
        {
            // Users with NORMAL authority get an error box and no dialog; any other authority
            // continues.
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            #region 설정항목 제목가져오기

            // The item name used in the dialog and in the control record comes from the button
            // itself. Its Content must be a StackPanel with at least two children, the first a
            // TextBlock; any other layout returns silently with no message.
            Button curbtn = sender as Button;
            if (curbtn == null) return;

            StackPanel sp = curbtn.Content as StackPanel;
            if (sp == null) return;
            if (sp.Children.Count < 2) return;

            TextBlock txt = sp.Children[0] as TextBlock;
            if (txt == null) return;

            #endregion

            // Every call from Button_Click passes false, so for these items the dialog opens even
            // while the controller is running.
            if (bUncontrollableOnPower)
            {
                if (controller.IsRunning)
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                else
                {
                    ChangeControllerListValueSetupByMask(controller, txt.Text.Replace(":", ""), curValue, address, values, length, loc);
                }
            }
            else
            {
                // Colons are removed from the label text before it is used as the item name.
                ChangeControllerListValueSetupByMask(controller, txt.Text.Replace(":", ""), curValue, address, values, length, loc);
            }
        }

        /// <summary>
        /// 컨트롤러의 설정값을 변경
        /// </summary>
        /// <param name="controller">변경하고자 하는 컨트롤러</param>
        /// <param name="itemName">항목이름 경고창에 사용</param>
        /// <param name="curValue">현재 설정값(변수)</param>
        /// <param name="address">주소값</param> 
        /// <param name="values">리스트 항목</param>
        /// <param name="length">비트길이</param>
        /// <returns>변경 성공/실패 유무</returns>
        public bool ChangeControllerListValueSetupByMask(Controller controller, string itemName, int curValue, ushort address, ListValueItems values, int length, int loc)
        {
            // A null list returns false before any dialog opens.
            if (values == null) return false;

            bool bRtn = false;

            SetupWnd_ListValues wndSetup = new SetupWnd_ListValues();
            wndSetup.Owner = XProtocolManager.Instance().Owner;
            wndSetup.ItemName = itemName;
            // The current field value preselects the dialog entry.
            wndSetup.ValueIndex = curValue;
            wndSetup.Values = values;

            try
            {
                // Cancelling or closing the dialog leaves bRtn false and sends nothing.
                if (wndSetup.ShowDialog() == true)
                {
                    // The selection is cut to a byte, and only its lowest length bits are used
                    // below.
                    byte newValue = (byte)wndSetup.ValueIndex;
                    // The whole word is taken from recentPacket at the moment OK is pressed, so
                    // bits outside the field keep their latest reported state; only bits loc to
                    // loc + length - 1 change.
                    ushort curValueAll = Util_SCSEWONSCREW100001.GetUnSignedIntValue(recentPacket, address);

                    // A BitArray built from one byte numbers its bits from the least significant,
                    // so bitValue[0] goes to bit loc and bitValue[1] to loc + 1. Example: location
                    // 9, length 2, selection 2 (binary 10) clears bit 9 and sets bit 10.
                    System.Collections.BitArray bitValue = new System.Collections.BitArray(new byte[] { newValue });
                    for (int i = 0; i < length; i++)
                    {
                        if (bitValue[i])
                        {
                            // loc++ moves to the next target bit after each step; loc is a value
                            // parameter, so the caller's variable is unchanged.
                            curValueAll = Util_SCSEWONSCREW100001.SetBits(curValueAll, 1, loc++);
                        }
                        else
                        {
                            curValueAll = Util_SCSEWONSCREW100001.ClearBits(curValueAll, 1, loc++);
                        }
                    }

                    // The full merged word is sent. On success, a control record naming the chosen
                    // item text is stored and the user is told it was applied.
                    if (XProtocolManager.Instance().SetValueForController(controller, address, curValueAll, itemName))
                    {
                        string ctrlMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), wndSetup.NewItem);
                        InsertControllingData(controller.ConverterID, controller.ID, address, ctrlMsg);
                        MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Information);
                        bRtn = true;
                    }
                    else
                    {
                        // When the write is refused, the manager's DisplayErrMsg is shown and the
                        // method returns false.
                        MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the dialog or the write is logged with its stack trace and
                // shown, and the method returns false.
                Logging.PrintLog("MainWindow::ChangeControllerListValueSetup() : " + ex.Message + "\n" + ex.StackTrace);
                MessageBox.Show(ex.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                bRtn = false;
            }

            return bRtn;
        }
        /// <summary>
        /// 컨트롤러의 설정값을 변경
        /// </summary>
        /// <param name="itemName">설정항목이름</param>
        /// <param name="curValue">현재 설정값(문자열)</param>
        /// <param name="itemUnit">설정항목 단위</param>
        /// <param name="address">설정 주소</param>
        /// <param name="multiply">Int에 곱할 값</param>
        /// <param name="comment">설명</param>
        /// <param name="lowerRange">최소 설정 값</param>
        /// <param name="upperRange">최대 설정 값</param>

        // 항목이름:값:주소:한계값
        protected void SetupControllerValueByHiLow(string itemName, string curValue, string itemUnit, ushort address, double multiply, string comment, double lowerRange, double upperRange, bool isHighbyte)
        {
            // Only the authority check happens here. Unlike the list variants, there is no button
            // label lookup and no running check, because the title arrives as itemName.
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            ChangeControllerSetupByHiLow(controller, itemName, curValue, itemUnit, address, multiply, comment, lowerRange, upperRange, isHighbyte);
        }

        /// <summary>
        /// 컨트롤러에 설정된 value값을 수정한다.
        /// </summary>
        /// <param name="sender">버튼 Ddd</param>
        /// <param name="curValue">현재 설정값(변수)</param>
        /// <param name="address">설정하고 싶은 항목의 주소</param>
        /// <param name="bUncontrollableOnPower">값이 설정된 상태까지의 power설정을 건드리지 않고 제어가능성 확인</param>
        protected void SetupControllerListValueByHiLow(object sender, int curValue, ushort address, bool bUncontrollableOnPower, ListValueItems values, bool isHighbyte )
        {
            // Same NORMAL-authority refusal as in SetupControllerListValueByMask.
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            #region 설정항목 제목가져오기

            // Same label extraction as the mask variant: a StackPanel content with a TextBlock
            // first and at least two children, otherwise a silent return.
            Button curbtn = sender as Button;
            if (curbtn == null) return;

            StackPanel sp = curbtn.Content as StackPanel;
            if (sp == null) return;
            if (sp.Children.Count < 2) return;

            TextBlock txt = sp.Children[0] as TextBlock;
            if (txt == null) return;

            #endregion

            // Every call from Button_Click passes false here too, so the running check never
            // applies.
            if (bUncontrollableOnPower)
            {
                if (controller.IsRunning)
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                else
                {
                    ChangeControllerListValueSetupByHiLow(controller, txt.Text.Replace(":", ""), curValue, address, values, isHighbyte);
                }
            }
            else
            {
                ChangeControllerListValueSetupByHiLow(controller, txt.Text.Replace(":", ""), curValue, address, values, isHighbyte);
            }
        }

        /// <summary>
        /// 컨트롤러의 설정값을 변경
        /// </summary>
        /// <param name="controller">변경하고자 하는 컨트롤러</param>
        /// <param name="itemName">항목이름 경고창에 사용</param>
        /// <param name="curValue">현재 설정값(문자열)</param>
        /// <param name="unit">단위(화면에 Text용)</param>
        /// <param name="address">주소값</param>
        /// <param name="multiply">단위에 곱해지는 값</param>
        /// <param name="readme">On Error보여줄 메시지</param>
        /// <param name="lowerRange">최소값</param>
        /// <param name="upperRange">최대값</param>
        /// <returns>변경 성공/실패 유무</returns>
        public bool ChangeControllerSetupByHiLow(Controller controller, string itemName, string curValue, string unit, ushort address, double multiply, string readme, double lowerRange, double upperRange, bool isHighbyte)
        {
            // Opens the numeric dialog with the title, current text, unit, range text, limits and
            // scale. On OK, the entry is scaled and written into one byte of the register, while
            // the other byte is kept from recentPacket.
            bool bRtn = false;

            SetupValueWnd wndSetup = new SetupValueWnd();
            wndSetup.Owner = XProtocolManager.Instance().Owner;
            wndSetup.sItemTitle = itemName;
            wndSetup.curValue = curValue;
            wndSetup.unit = unit;
            wndSetup.readme = readme;
            wndSetup.lowerRange = lowerRange;
            wndSetup.upperRange = upperRange;
            wndSetup.multiply = multiply;

            try
            {
                if (wndSetup.ShowDialog() == true)
                {
                    string newValue = wndSetup.newValue;

                    double newdbValue = Convert.ToDouble(newValue);
                    // Scaling happens before the byte cast; for example, 0.5 minutes × 10 gives 5.
                    newdbValue *= multiply;                    

                    if (isHighbyte)
                    {
                        // The cast drops any fraction, so 25.5 becomes 25. Limits such as 95 Hz,
                        // or 10 × 10 = 100, stay within 0 to 255.
                        byte highbyte = (byte)newdbValue;
                        byte lowbyte = Util_SCSEWONSCREW100001.GetConverterAddrToLowByte(this.recentPacket, address);
                        // Example: a new high byte of 60 with a stored low byte of 30 gives 60 <<
                        // 8 | 30 = 15390.
                        ushort setvalue = (ushort)(highbyte << 8 | lowbyte);
                        if (XProtocolManager.Instance().SetValueForController(controller, address, setvalue, itemName, unit, multiply))
                        {
                            // The record uses newdbValue / multiply, the value as the user entered
                            // it; for example, 5 / 10 gives 0.5.
                            string ctrlMsg = XProtocolManager.Instance().GetControllingString(controller, itemName, unit, address, (newdbValue / multiply));
                            InsertControllingData(controller.ConverterID, controller.ID, address, ctrlMsg);
                            MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Information);
                            bRtn = true;
                        }
                        else
                        {
                            MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                    }
                    else
                    {
                        // Mirror of the branch above: the high byte is kept from the packet and
                        // the scaled entry becomes the low byte. A stored high byte of 60 with an
                        // entry of 30 again gives 15390.
                        byte highbyte = Util_SCSEWONSCREW100001.GetConverterAddrToHighByte(this.recentPacket, address);
                        byte lowbyte = (byte)newdbValue;
                        ushort setvalue = (ushort)(highbyte << 8 | lowbyte);
                        if (XProtocolManager.Instance().SetValueForController(controller, address, setvalue, itemName, unit, multiply))
                        {
                            string ctrlMsg = XProtocolManager.Instance().GetControllingString(controller, itemName, unit, address, (newdbValue / multiply));
                            InsertControllingData(controller.ConverterID, controller.ID, address, ctrlMsg);
                            MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Information);
                            bRtn = true;
                        }
                        else
                        {
                            MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged with its stack trace and shown; the method then returns false.
                Logging.PrintLog("MainWindow::ChangeControllerSetup() : " + ex.Message + "\n" + ex.StackTrace);
                MessageBox.Show(ex.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                bRtn = false;
            }

            return bRtn;
        }

        /// <summary>
        /// Byte-wide list counterpart of ChangeControllerSetupByHiLow: the selected index becomes
        /// the high or low byte of the register word, and the other byte comes from the latest
        /// packet. It returns true only after a successful write, and false on cancel, refusal,
        /// exception or a null list.
        /// </summary>
        public bool ChangeControllerListValueSetupByHiLow(Controller controller, string itemName, int curValue, ushort address, ListValueItems values, bool isHighbyte)
        {
            if (values == null) return false;

            bool bRtn = false;

            SetupWnd_ListValues wndSetup = new SetupWnd_ListValues();
            wndSetup.Owner = XProtocolManager.Instance().Owner;
            wndSetup.ItemName = itemName;
            wndSetup.ValueIndex = curValue;
            wndSetup.Values = values;

            try
            {
                if (wndSetup.ShowDialog() == true)
                {
                    if (isHighbyte)
                    {
                        // Example: choosing index 5 for the high byte of register 3 while its low
                        // byte reports 2 units gives 5 << 8 | 2 = 1282, so the unit count is
                        // resent unchanged.
                        byte highbyte = (byte)wndSetup.ValueIndex;
                        byte lowbyte = Util_SCSEWONSCREW100001.GetConverterAddrToLowByte(this.recentPacket, address);
                        ushort setvalue = (ushort)(highbyte << 8 | lowbyte);
                        if (XProtocolManager.Instance().SetValueForController(controller, address, setvalue, itemName))
                        {
                            // The record names the chosen item's text, not its index.
                            string ctrlMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), wndSetup.NewItem);
                            InsertControllingData(controller.ConverterID, controller.ID, address, ctrlMsg);
                            MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Information);
                            bRtn = true;
                        }
                        else
                        {
                            MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                    }
                    else
                    {
                        // Here the selection becomes the low byte, for register 0 the code of the
                        // chosen letter, while the high byte is kept from the packet.
                        byte highbyte = Util_SCSEWONSCREW100001.GetConverterAddrToHighByte(this.recentPacket, address);
                        byte lowbyte = (byte)wndSetup.ValueIndex;
                        ushort setvalue = (ushort)(highbyte << 8 | lowbyte);
                        if (XProtocolManager.Instance().SetValueForController(controller, address, setvalue, itemName))
                        {
                            string ctrlMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), wndSetup.NewItem);
                            InsertControllingData(controller.ConverterID, controller.ID, address, ctrlMsg);
                            MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Information);
                            bRtn = true;
                        }
                        else
                        {
                            MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.PrintLog("MainWindow::ChangeControllerListValueSetup() : " + ex.Message + "\n" + ex.StackTrace);
                MessageBox.Show(ex.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                bRtn = false;
            }

            return bRtn;
        }
    }
}

/*
 * Drives the animated diagram of one facility unit by starting and stopping named on-screen
 * elements in groups. Each group (the compressor, four SVs, the condenser and two pumps) has a
 * toggle method that calls Run or Stop on its main element and on the pipe segments tied to it. A
 * bool field per group caches the last requested state, so repeated requests for the same state do
 * nothing. Run switches every group at once, and ControlByString switches one group by its key.
 * Several elements belong to more than one group, so whichever group was switched last decides
 * their state.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;

namespace Facilities
{
    public partial class UC2013T_BH : BaseAnimation
    {
        /// <summary>
        /// Sets the animation name and registers the eight control keys with their display labels
        /// in the inherited VarDictionary. These keys are the same strings ControlByString switches
        /// on, so a key added here without a matching case is ignored.
        /// </summary>
        public UC2013T_BH()
        {
            // Creates the named XAML elements (comp, sv1, p1 and so on) that the toggle methods
            // call, so it must run before any toggle.
            InitializeComponent();
            AniName = "UC-2013T-BH";            

            // Only this key has a label that differs from its key; it is the Korean word for
            // compressor.
            VarDictionary.Add("Comp", "컴프레서");
            VarDictionary.Add("SV1", "SV1");
            VarDictionary.Add("SV2", "SV2");
            VarDictionary.Add("SV3", "SV3");
            VarDictionary.Add("SV4", "SV4");
            VarDictionary.Add("Cond", "Condenser");
            VarDictionary.Add("Pump1", "Pump1");
            VarDictionary.Add("Pump2", "Pump2");
        }

        /// <summary>
        /// Last requested state per group, all false at start. The first call with false is
        /// therefore skipped, and only a call with true does any work.
        /// </summary>
        bool bRunComp = false, bRunSV1 = false, bRunSV2 = false, bRunSV3 = false, bRunSV4 = false, bRunCond = false, bRunPump1 = false, bRunPump2 = false;

        /// <summary>
        /// Compressor group: the compressor plus the pipe segments it animates, none of which
        /// another group touches.
        /// </summary>
        void Ani_Comp(bool bRun)
        {
            // The guard makes each toggle idempotent; calling with the cached state returns
            // without touching any element.
            if (bRunComp != bRun)
            {
                if (bRun)
                {
                    comp.Run();
                    p30.Run();
                    p31.Run();
                    p33.Run();
                    p34.Run();
                    p35.Run();
                    p36.Run();
                    p37.Run();
                    p38.Run();
                    p39.Run();
                    p40.Run();
                    p41.Run();
                    p42.Run();
                    p56.Run();
                    p58.Run();
                }
                else
                {
                    comp.Stop();
                    p30.Stop();
                    p31.Stop();
                    p33.Stop();
                    p34.Stop();
                    p35.Stop();
                    p36.Stop();
                    p37.Stop();
                    p38.Stop();
                    p39.Stop();
                    p40.Stop();
                    p41.Stop();
                    p42.Stop();
                    p56.Stop();
                    p58.Stop();
                }
                bRunComp = bRun;
            }
        }

        /// <summary>
        /// SV1 group. It also drives cond and eight segments shared with SV4 (p29, p45, p46, p52 to
        /// p55, p59), none of which its own flag owns exclusively.
        /// </summary>
        void Ani_SV1(bool bRun)
        {
            if (bRunSV1 != bRun)
            {
                if (bRun)
                {
                    sv1.Run();
                    // cond is started here without updating bRunCond. For example, with SV1 on and
                    // bRunCond still false, ControlByString("Cond", false) is skipped by the guard
                    // and cond keeps running.
                    cond.Run();
                    p29.Run();
                    p43.Run();
                    p44.Run();
                    p45.Run();
                    p46.Run();
                    p52.Run();
                    p53.Run();
                    p54.Run();
                    p55.Run();
                    p59.Run();
                    p60.Run();
                }
                else
                {
                    sv1.Stop();
                    cond.Stop();
                    p29.Stop();
                    p43.Stop();
                    p44.Stop();
                    p45.Stop();
                    p46.Stop();
                    p52.Stop();
                    p53.Stop();
                    p54.Stop();
                    p55.Stop();
                    p59.Stop();
                    p60.Stop();
                }
                bRunSV1 = bRun;
            }
        }

        /// <summary>
        /// SV2 group: the valve and three segments that no other group uses.
        /// </summary>
        void Ani_SV2(bool bRun)
        {
            if (bRunSV2 != bRun)
            {
                if (bRun)
                {
                    sv2.Run();
                    p47.Run();
                    p48.Run();
                    p49.Run();
                }
                else
                {
                    sv2.Stop();
                    p47.Stop();
                    p48.Stop();
                    p49.Stop();
                }
                bRunSV2 = bRun;
            }
        }

        /// <summary>
        /// SV3 group. p20 is also driven by Pump2, so stopping either group stops p20 even while
        /// the other group's flag is still true.
        /// </summary>
        void Ani_SV3(bool bRun)
        {
            if (bRunSV3 != bRun)
            {
                if (bRun)
                {
                    sv3.Run();
                    p13.Run();
                    p14.Run();
                    p15.Run();
                    p16.Run();
                    p17.Run();
                    p18.Run();
                    p19.Run();
                    p20.Run();
                    p21.Run();
                    p22.Run();
                    p23.Run();
                    p24.Run();
                    p25.Run();
                    p27.Run();
                    p28.Run();
                    p32.Run();
                    p61.Run();
                }
                else
                {
                    sv3.Stop();
                    p13.Stop();
                    p14.Stop();
                    p15.Stop();
                    p16.Stop();
                    p17.Stop();
                    p18.Stop();
                    p19.Stop();
                    p20.Stop();
                    p21.Stop();
                    p22.Stop();
                    p23.Stop();
                    p24.Stop();
                    p25.Stop();
                    p27.Stop();
                    p28.Stop();
                    p32.Stop();
                    p61.Stop();
                }
                bRunSV3 = bRun;
            }
        }

        /// <summary>
        /// SV4 group, sharing eight segments with SV1. Trace: SV1 on, SV4 on, then
        /// ControlByString("SV4", false) stops p29 and the others while bRunSV1 stays true, so
        /// those pipes stay still until SV1 is switched off and on again.
        /// </summary>
        void Ani_SV4(bool bRun)
        {
            if (bRunSV4 != bRun)
            {
                if (bRun)
                {
                    sv4.Run();
                    p29.Run();
                    p45.Run();
                    p46.Run();
                    p50.Run();
                    p51.Run();
                    p52.Run();
                    p53.Run();
                    p54.Run();
                    p55.Run();
                    p57.Run();
                    p59.Run();
                    p62.Run();
                    p63.Run();
                }
                else
                {
                    sv4.Stop();
                    p29.Stop();
                    p45.Stop();
                    p46.Stop();
                    p50.Stop();
                    p51.Stop();
                    p52.Stop();
                    p53.Stop();
                    p54.Stop();
                    p55.Stop();
                    p57.Stop();
                    p59.Stop();
                    p62.Stop();
                    p63.Stop();
                }
                bRunSV4 = bRun;
            }
        }
        
        /// <summary>
        /// Condenser alone, the only group with no pipe segments. Its element is also driven by
        /// SV1.
        /// </summary>
        void Ani_Condensor(bool bRun)
        {
            if (bRunCond != bRun)
            {
                if (bRun)
                {
                    cond.Run();
                }
                else
                {
                    cond.Stop();
                }
                bRunCond = bRun;
            }
        }
        /// <summary>
        /// Pump1 group: the pump and six segments that no other group uses.
        /// </summary>
        void Ani_Pump1(bool bRun)
        {
            if (bRunPump1 != bRun)
            {
                if (bRun)
                {
                    pump1.Run();
                    p1.Run();
                    p2.Run();
                    p3.Run();
                    p4.Run();
                    p5.Run();
                    p8.Run();
                }
                else
                {
                    pump1.Stop();
                    p1.Stop();
                    p2.Stop();
                    p3.Stop();
                    p4.Stop();
                    p5.Stop();
                    p8.Stop();
                }
                bRunPump1 = bRun;
            }
        }
        /// <summary>
        /// Pump2 group. p20 is shared with SV3, as noted there.
        /// </summary>
        void Ani_Pump2(bool bRun)
        {
            if (bRunPump2 != bRun)
            {
                if (bRun)
                {
                    pump2.Run();
                    p6.Run();
                    p7.Run();
                    p9.Run();
                    p10.Run();
                    p11.Run();
                    p12.Run();
                    p20.Run();
                }
                else
                {
                    pump2.Stop();
                    p6.Stop();
                    p7.Stop();
                    p9.Stop();
                    p10.Stop();
                    p11.Stop();
                    p12.Stop();
                    p20.Stop();
                }
                bRunPump2 = bRun;
            }
        }

        /// <summary>
        /// Applies one state to all eight groups in a fixed order. With every call using the same
        /// bRun, elements shared between groups end in that state. Groups already in that state are
        /// skipped by their own guards.
        /// </summary>
        public override void Run(bool bRun)
        {
            Ani_Comp(bRun);
            Ani_SV1(bRun);
            Ani_SV2(bRun);
            Ani_SV3(bRun);
            Ani_SV4(bRun);
            Ani_Condensor(bRun);
            Ani_Pump1(bRun);
            Ani_Pump2(bRun);
        }

        /// <summary>
        /// Switches one group by key. Matching is exact and case-sensitive, as a C# switch on
        /// strings is ordinal.
        /// </summary>
        public override void ControlByString(string prop, bool bRun)
        {
            switch (prop)
            {
                case "Comp":
                    Ani_Comp(bRun);
                    break;
                case "SV1":
                    Ani_SV1(bRun);
                    break;
                case "SV2":
                    Ani_SV2(bRun);
                    break;
                case "SV3":
                    Ani_SV3(bRun);
                    break;
                case "SV4":
                    Ani_SV4(bRun);
                    break;
                case "Cond":
                    Ani_Condensor(bRun);
                    break;
                case "Pump1":
                    Ani_Pump1(bRun);
                    break;
                case "Pump2":
                    Ani_Pump2(bRun);
                    break;
                // Unknown keys and a null prop fall through here and change nothing; no exception
                // is thrown.
                default:
                    break;
            }
        }
    }
}

/*
 * Builds the table that links each controller code string to a protocol handler.
 * LoadProcessProtocol makes one ProcessList.Add call per code, passing the key text and whatever
 * the static Instance() method of a handler type returns. The method reads no input and returns
 * nothing, so its whole effect is the entries it leaves in ProcessList, and a code can only be
 * found there after this method has run. Many codes point at the same handler type, so one handler
 * often serves several controller versions. The #region blocks group codes by their leading
 * letters only for reading.
 */
using Facilities;
using XProtocol.ProcessProtocol;



namespace XProtocol
{
    public partial class XProtocolManager
    {
        #region LoadProcessProtocol
        /// <summary>
        /// Runs as one straight sequence of Add calls with no branches or loops, so every entry is
        /// added each time the method runs, in the order written. How ProcessList treats a key it
        /// already holds is decided by ProcessList's own type, not here. To support a new
        /// controller code, add one Add call whose key matches, character for character, the text
        /// the lookup side will use. The keys are plain string literals, so every letter and digit
        /// counts.
        /// </summary>
        void LoadProcessProtocol()
        {

            // Most keys follow one visible shape: a family prefix such as AC, a model part such as
            // DDC400R, any extra words, then a V followed by a run of digits. Here
            // ACDDC400RC4H1H4HP3V300001 carries V300 and its handler name ends in V30, the same
            // leading digits. That match is a habit of the names only; nothing in this method
            // checks it, and several entries below break it.
            ProcessList.Add("ACDDC400RC4H1H4HP3V300001", XProtocol.ProcessProtocol.PT_AirCon_C4H1H4HP3_V30.Instance());
            // ACDDC400V278001 has no R after DDC400, unlike its neighbours, yet it is an equally
            // valid key. Keys differ by a single letter in places, so a new code must be copied
            // exactly; a near miss becomes a separate key rather than reaching the intended
            // handler.
            ProcessList.Add("ACDDC400V278001", XProtocol.ProcessProtocol.PT_AirConV278.Instance());
            ProcessList.Add("ACDDC400RV310001", XProtocol.ProcessProtocol.PT_AirConV310.Instance());
            ProcessList.Add("ACDDC400RV320001", XProtocol.ProcessProtocol.PT_AirConV320.Instance());
            ProcessList.Add("ACDDC400RHUMI2V100001", XProtocol.ProcessProtocol.PT_AirConHUMI2V100.Instance());
            ProcessList.Add("ACDDC400RV332001", XProtocol.ProcessProtocol.PT_AirConV332.Instance());
            // The V334 key is served by PT_AirConV332, the same handler type as the V332 key on
            // the line above. Any change to that handler type therefore reaches both controller
            // codes.
            ProcessList.Add("ACDDC400RV334001", XProtocol.ProcessProtocol.PT_AirConV332.Instance());
            // The DDC530 air conditioner codes start here. Each of the next three keys has its own
            // handler type: the lamp schedule and lamp schedule hot gas variants are kept apart
            // from the plain V100 one.
            ProcessList.Add("ACDDC530V100001", XProtocol.ProcessProtocol.PT_AirConDDC530V100.Instance());
            ProcessList.Add("ACDDC530LAMPSCHEDULEV100001", XProtocol.ProcessProtocol.PT_AirConDDC530_LampSchedule_V100.Instance());
            ProcessList.Add("ACDDC530LAMPSCHEDULEHOTGASV100001", XProtocol.ProcessProtocol.PT_AirConDDC530_LampScheduleHotGas_V100.Instance());
            // The key names DDC530 and WATERCONTROL V246, while the handler type named here
            // carries DDC512 and V246. This table is the only place where the two are tied, so
            // renaming either side means checking the other by hand.
            ProcessList.Add("ACDDC530WATERCONTROLV246001", XProtocol.ProcessProtocol.PT_AirConDDC512_WaterControl_V246.Instance());
            ProcessList.Add("ACDDC400RDFOV301001", XProtocol.ProcessProtocol.PT_AirConDefrostV301.Instance());
            // The DFO codes V301 and V302 both use PT_AirConDefrostV301. Only the key tells the
            // two controllers apart; the handler they reach is the same.
            ProcessList.Add("ACDDC400RDFOV302001", XProtocol.ProcessProtocol.PT_AirConDefrostV301.Instance());
            // The RNS keys from here on each have a handler type of their own. The handler names
            // use wording that does not appear in the keys, so the key text, not the type name, is
            // what a lookup has to match.
            ProcessList.Add("ACDDC400RNSV307001", XProtocol.ProcessProtocol.PT_AirCon_DORTALIN_V307.Instance());
            ProcessList.Add("ACDDC400RNSELECTRODEXV100001", XProtocol.ProcessProtocol.PT_AirConNSElectrodeXV10.Instance());
            ProcessList.Add("ACDDC400RNSC3H4HU1V310001", XProtocol.ProcessProtocol.PT_AirConNSC3H4HU1_V310.Instance());
            ProcessList.Add("ACDDC400RNSC3H4HU2BRINEBEXV320001", XProtocol.ProcessProtocol.PT_AirConNSC3H4HU2_BRINEBEX_V320.Instance());
            ProcessList.Add("ACDDC400RNSKITECHCIRCULVENTFANALARMV100001", XProtocol.ProcessProtocol.PT_AirConPellaRixNSCirculVentFanAlarm_V100.Instance());
            ProcessList.Add("ACDDC400RNSDEFROSTOUTV303001", XProtocol.ProcessProtocol.PT_AirCon_DORTALIN_Defrost_Out_V303.Instance());
            ProcessList.Add("ACDDC400RSYSNS7000TV311001", XProtocol.ProcessProtocol.PT_AirConDORTALIN7000TV311.Instance());
            ProcessList.Add("ACDDC400ESUCALTAFENLPINV122001", XProtocol.ProcessProtocol.PT_AirConESUCaltafenLPInV122.Instance());
            // ACDDC204R2STECHV100001 is the only AC key in this block with a DDC204 model part.
            // Its handler type name writes the 2S part of the key as TwoS.
            ProcessList.Add("ACDDC204R2STECHV100001", XProtocol.ProcessProtocol.PT_AirConTwoSTech_V100.Instance());
            ProcessList.Add("ACDONGILDDC400RV302001", XProtocol.ProcessProtocol.PT_BriradorEngAirCon_V302.Instance());
            ProcessList.Add("ACDDC400RHYBRIDV100001", XProtocol.ProcessProtocol.PT_AirConHybridHumidityV100.Instance());
            ProcessList.Add("ACDDC400RC4H4H1V335001", XProtocol.ProcessProtocol.PT_AirCon_DORTALIN_C4H4H1_V335.Instance());
            // ACDDC400RNIGHTV100001 shows that the handler type name need not echo the key's
            // wording at all. The link between a key and its handler exists only in this table, so
            // searching by word across the two sides can fail.
            ProcessList.Add("ACDDC400RNIGHTV100001", XProtocol.ProcessProtocol.PT_AIRCON_TORVALOR_V100.Instance());
            ProcessList.Add("ACDDC400RNSV351001", XProtocol.ProcessProtocol.PT_AirCon_GarvitecCooling_V351.Instance());
            ProcessList.Add("ACDDC530COTRANV100001", XProtocol.ProcessProtocol.PT_AIRCON_RALVITIX_V100.Instance());
            ProcessList.Add("ACDDC530SELRALORV103001", XProtocol.ProcessProtocol.PT_AIRCON_SELRALOR_V103.Instance());
            // DDC530 V110 and V112 share PT_AIRCON_V110, so a change to that type affects both
            // codes. The HIGHTYPE V118 key on the next line keeps a handler of its own.
            ProcessList.Add("ACDDC530V110001", XProtocol.ProcessProtocol.PT_AIRCON_V110.Instance());
            ProcessList.Add("ACDDC530V112001", XProtocol.ProcessProtocol.PT_AIRCON_V110.Instance());
            ProcessList.Add("ACDDC530HIGHTYPEV118001", XProtocol.ProcessProtocol.PT_AIRCON_HIGHTYPE_V118.Instance());



            #region CH ChillerController
            // Chiller codes. The 2011S keys go to 1Cycle handler types, 2012S keys to 2Cycle
            // types, 4704S keys to 4Cycle types and the 4705S key to a 5Cycle type. In these the
            // digits after V in the key reappear in the handler name; for example
            // CHDDC2011SV400001 pairs with PT_Chiller1CycleV40.
            ProcessList.Add("CHDDC2011SV240001", XProtocol.ProcessProtocol.PT_Chiller1CycleV24.Instance());
            ProcessList.Add("CHDDC2011SV400001", XProtocol.ProcessProtocol.PT_Chiller1CycleV40.Instance());
            ProcessList.Add("CHDDC2011SV410001", XProtocol.ProcessProtocol.PT_Chiller1CycleV41.Instance());
            ProcessList.Add("CHDDC2011SV260001", XProtocol.ProcessProtocol.PT_Chiller1CycleV26.Instance());
            // CHDDC2041SV102001 uses a 2041S model part, yet it still maps to a 1Cycle handler,
            // PT_Chiller1CycleV102. The model part of a key does not by itself pick the handler
            // family.
            ProcessList.Add("CHDDC2041SV102001", XProtocol.ProcessProtocol.PT_Chiller1CycleV102.Instance());

            // The seven 2012S codes each have a separate 2Cycle handler type. None of them shares
            // a handler, so a change in one type touches only one controller code.
            ProcessList.Add("CHDDC2012SV100001", XProtocol.ProcessProtocol.PT_Chiller2CycleV10.Instance());
            ProcessList.Add("CHDDC2012SV240001", XProtocol.ProcessProtocol.PT_Chiller2CycleV24.Instance());
            ProcessList.Add("CHDDC2012SV270001", XProtocol.ProcessProtocol.PT_Chiller2CycleV27.Instance());
            ProcessList.Add("CHDDC2012SV290001", XProtocol.ProcessProtocol.PT_Chiller2CycleV29.Instance());
            ProcessList.Add("CHDDC2012SV300001", XProtocol.ProcessProtocol.PT_Chiller2CycleV30.Instance());
            ProcessList.Add("CHDDC2012SV310001", XProtocol.ProcessProtocol.PT_Chiller2CycleV31.Instance());
            ProcessList.Add("CHDDC2012SV500001", XProtocol.ProcessProtocol.PT_Chiller2CycleV50.Instance());

            ProcessList.Add("CHDDC4704SV120001", XProtocol.ProcessProtocol.PT_Chiller4CycleV120.Instance());
            ProcessList.Add("CHDDC4704SV130001", XProtocol.ProcessProtocol.PT_Chiller4CycleV130.Instance());
            ProcessList.Add("CHDDC4704SV136001", XProtocol.ProcessProtocol.PT_Chiller4CycleV136.Instance());

            ProcessList.Add("CHDDC4705SV100001", XProtocol.ProcessProtocol.PT_Chiller5Cycle_V100.Instance());

            // This OEM 4704S key maps to its own 4cycle OEM handler type rather than to one of the
            // three 4Cycle versions just above.
            ProcessList.Add("CHDDC4704SSUNGBOOEMV100001", XProtocol.ProcessProtocol.PT_Chiller4cycle_MeldaLio_OEM_V100.Instance());

            // The CH3301L and CH3304L keys map one to one onto handler types whose names repeat
            // the model and version digits. For example, CH3304LV500001 goes to
            // PT_Chiller3304LV500.
            ProcessList.Add("CH3301LV330001", XProtocol.ProcessProtocol.PT_Chiller3301LV33.Instance());
            ProcessList.Add("CH3301LV442001", XProtocol.ProcessProtocol.PT_Chiller3301LV442.Instance());
            ProcessList.Add("CH3304LV450001", XProtocol.ProcessProtocol.PT_Chiller3304LV450.Instance());
            ProcessList.Add("CH3304LV500001", XProtocol.ProcessProtocol.PT_Chiller3304LV500.Instance());

            ProcessList.Add("CHDDC201C1H5STEPV100001", XProtocol.ProcessProtocol.PT_ChillerC1H5StepV100.Instance());
            ProcessList.Add("CHDDC201QUARIVIKOEMV100001", XProtocol.ProcessProtocol.PT_ChillerQuariVikOEMV10.Instance());

            // Three CH3304LD codes are listed here. Two more CH3304-series codes, the LD V210 key
            // and the L V502 key, are added further down inside the dryer region, so searching by
            // region alone will miss them.
            ProcessList.Add("CH3304LDV241001", XProtocol.ProcessProtocol.PT_Chiller3304LDV241.Instance());
            ProcessList.Add("CH3304LDV100001", XProtocol.ProcessProtocol.PT_Chiller3304LDV100.Instance());
            ProcessList.Add("CH3304LDV321001", XProtocol.ProcessProtocol.PT_Chiller3304LDV321.Instance());
            #endregion

            #region DRColdAir Dryer
            // Cold air dryer codes on DDC450 and DDC470. The V52 handler serves only the V520 key;
            // the next three keys go to a separate V522 type.
            ProcessList.Add("DRDDC450V290001", XProtocol.ProcessProtocol.PT_ColdAirDryerDDC450V290.Instance());
            ProcessList.Add("DRDDC470V520001", XProtocol.ProcessProtocol.PT_ColdAirDryerDDC470V52.Instance());
            // V530, V536 and V541 all share PT_ColdAirDryerDDC470V522, although none of those keys
            // contains 522 in its own text. A change in that type reaches all three.
            ProcessList.Add("DRDDC470V530001", XProtocol.ProcessProtocol.PT_ColdAirDryerDDC470V522.Instance());
            ProcessList.Add("DRDDC470V536001", XProtocol.ProcessProtocol.PT_ColdAirDryerDDC470V522.Instance());
            ProcessList.Add("DRDDC470V541001", XProtocol.ProcessProtocol.PT_ColdAirDryerDDC470V522.Instance());
            ProcessList.Add("DRDDC470V551001", XProtocol.ProcessProtocol.PT_ColdAirDryerDDC470V551.Instance());
            ProcessList.Add("DRDDC470V560001", XProtocol.ProcessProtocol.PT_ColdAirDryerDDC470V560.Instance());
            ProcessList.Add("DRDDC470OEMDRADANORV100001", XProtocol.ProcessProtocol.PT_ColdAirDryerDDC470OEMDradanorV100.Instance());
            // The cooling tower keys sit inside the dryer region. #region lines only fold text in
            // the editor and have no effect on the compiled code, so where an entry sits changes
            // nothing at run time. The four CTDDC201 keys V100, V101, V110 and V200 all use
            // PT_CoolingTowerV100.
            ProcessList.Add("CTDDC201V100001", XProtocol.ProcessProtocol.PT_CoolingTowerV100.Instance());
            ProcessList.Add("CTDDC201V101001", XProtocol.ProcessProtocol.PT_CoolingTowerV100.Instance());
            ProcessList.Add("CTDDC201V110001", XProtocol.ProcessProtocol.PT_CoolingTowerV100.Instance());
            ProcessList.Add("CTDDC201V200001", XProtocol.ProcessProtocol.PT_CoolingTowerV100.Instance());
            ProcessList.Add("CTDDC201FENTEMEXENGV100001", XProtocol.ProcessProtocol.PT_CoolingTowerFentemexEngV100.Instance());
            ProcessList.Add("DRKITECHDDC470V100001", XProtocol.ProcessProtocol.PT_ColdAirDryerDDC470PellarixV100.Instance());
            // These two chiller keys belong with the CH3304 entries higher up but are registered
            // here. Their placement only matters to someone reading the file.
            ProcessList.Add("CH3304LDV210001", XProtocol.ProcessProtocol.PT_Chiller3304LDV21.Instance());
            ProcessList.Add("CH3304LV502001", XProtocol.ProcessProtocol.PT_Chiller3304LV502.Instance());
            #endregion

            #region DD DryDehumi
            // Four DDC470 dehumidifier codes, V102, V111, V112 and V115, share
            // PT_DryDehumi_DDC470_V102; only V119 has its own type. A change in the V102 handler
            // therefore reaches four controller codes.
            ProcessList.Add("DDDDC470V102001", XProtocol.ProcessProtocol.PT_DryDehumi_DDC470_V102.Instance());
            ProcessList.Add("DDDDC470V111001", XProtocol.ProcessProtocol.PT_DryDehumi_DDC470_V102.Instance());
            ProcessList.Add("DDDDC470V112001", XProtocol.ProcessProtocol.PT_DryDehumi_DDC470_V102.Instance());
            ProcessList.Add("DDDDC470V115001", XProtocol.ProcessProtocol.PT_DryDehumi_DDC470_V102.Instance());
            ProcessList.Add("DDDDC470V119001", XProtocol.ProcessProtocol.PT_DryDehumi_DDC470_V119.Instance());
            #endregion


            #region HV HVAC
            // HVAC codes on DDC470. Plain version keys such as HVDDC470V123001 pair with a handler
            // of the same number, PT_HVACDDC470V123. Keys with extra words, such as C3H8HU3 or
            // C5H3HU2, carry those words into the handler type name as well.
            ProcessList.Add("HVDDC470V110001", XProtocol.ProcessProtocol.PT_HVACDDC470V11.Instance());
            ProcessList.Add("HVDDC470C3H8HU3V101001", XProtocol.ProcessProtocol.PT_HVACDDC470C3H8HU3V101.Instance());
            ProcessList.Add("HVDDC470C5H3HU2V120001", XProtocol.ProcessProtocol.PT_HVACDDC470C5H3HU2V120.Instance());
            ProcessList.Add("HVDDC470V123001", XProtocol.ProcessProtocol.PT_HVACDDC470V123.Instance());
            ProcessList.Add("HVDDC470V127001", XProtocol.ProcessProtocol.PT_HVACDDC470V127.Instance());
            ProcessList.Add("HVDDC470V132001", XProtocol.ProcessProtocol.PT_HVACDDC470V132.Instance());
            ProcessList.Add("HVDDC470V133001", XProtocol.ProcessProtocol.PT_HVACDDC470V133.Instance());
            ProcessList.Add("HVDDC470V146001", XProtocol.ProcessProtocol.PT_HVACDDC470V146.Instance());
            ProcessList.Add("HVDDC470V150001", XProtocol.ProcessProtocol.PT_HVACDDC470V150.Instance());
            ProcessList.Add("HVDDC470V160001", XProtocol.ProcessProtocol.PT_HVACDDC470V160.Instance());
            ProcessList.Add("HVDDC470V210001", XProtocol.ProcessProtocol.PT_HVACDDC470V210.Instance());
            // HVDDC470V101001 comes after V210 even though its version number is lower. The Add
            // calls are not kept in version order, so don't rely on an entry's position when
            // looking for it or for its neighbours.
            ProcessList.Add("HVDDC470V101001", XProtocol.ProcessProtocol.PT_HVACDDC470V101.Instance());
            ProcessList.Add("HVDDC470C4H5HU2V100001", XProtocol.ProcessProtocol.PT_HVACDDC470_FENVARIX_V100.Instance());
            ProcessList.Add("HVDDC470C4MIDENIXV104001", XProtocol.ProcessProtocol.PT_HVACDDC470_MIDENIX_V104.Instance());
            ProcessList.Add("HVDDC470CHH2V100001", XProtocol.ProcessProtocol.PT_HVACDDC470_HH2_V100.Instance());
            ProcessList.Add("HVDDC470THEEMSV100001", XProtocol.ProcessProtocol.PT_HVACDDC470_THEEMS_V100.Instance());
            ProcessList.Add("HVDDC472ELVITRAV100001", XProtocol.ProcessProtocol.PT_HVACDDC472_ELVITRA_V100.Instance());
            ProcessList.Add("HVDDC470V178001", XProtocol.ProcessProtocol.PT_HVACDDC470_V178.Instance());
            // OPMODE V230 gets its own handler. A later OPMODE V250 key in this region maps to a
            // separate V250 type, so the two versions can be changed on their own.
            ProcessList.Add("HVDDC470OPMODEV230001", XProtocol.ProcessProtocol.PT_HVACDDC470_OPMode_V230.Instance());
            ProcessList.Add("HVDDC470CLEANINGMODEV300001", XProtocol.ProcessProtocol.PT_HVACDDC470_DORTALIN_Obvafen_CleaningMode_V300.Instance());

            // The DDC478 variants V127 through V140 each map to a DDC478 handler of the same
            // version. They stay separate from the DDC470 V127 key above, which has a DDC470 type
            // of its own.
            ProcessList.Add("HVDDC478V127001", XProtocol.ProcessProtocol.PT_HVACDDC478V127.Instance());
            ProcessList.Add("HVDDC478V129001", XProtocol.ProcessProtocol.PT_HVACDDC478V129.Instance());
            ProcessList.Add("HVDDC478V130001", XProtocol.ProcessProtocol.PT_HVACDDC478V130.Instance());
            ProcessList.Add("HVDDC478V140001", XProtocol.ProcessProtocol.PT_HVACDDC478V140.Instance());


            // Precooling codes. Each of these four keys has a distinct handler type, including the
            // two V101 keys that differ only in their PRE3AFTER3 and PRE6AFTER6 parts.
            ProcessList.Add("HVDDC470PRECOOLINGV120001", XProtocol.ProcessProtocol.PT_HVACDDC470PreCoolingV120.Instance());
            ProcessList.Add("HVDDC470PREZALLENIXCOOLINGDAMPERCONTROLV100001", XProtocol.ProcessProtocol.PT_HVACDDC470_ZallenixPreCoolingDamperControlV100.Instance());
            ProcessList.Add("HVDDC470PRECOOLINGPRE3AFTER3V101001", XProtocol.ProcessProtocol.PT_HVACDDC470PreCoolingPellaRixOEMPre3After3V101.Instance());
            ProcessList.Add("HVDDC470PRECOOLINGPRE6AFTER6V101001", XProtocol.ProcessProtocol.PT_HVACDDC470PreCoolingMidARPre6After6V101.Instance());

            // The fan inverter key V134 maps to its own handler. No other key in this method uses
            // that handler type.
            ProcessList.Add("HVDDC470FANINVV134001", XProtocol.ProcessProtocol.PT_HVACDDC470_Fan_Inverter_V134.Instance());

            ProcessList.Add("HVDDC470KITECHCLEANV100001", XProtocol.ProcessProtocol.PT_HVACDDC470PellaRixCleanV100.Instance());
            ProcessList.Add("HVDDC470KITECHDI15PRECOMPALARMV100001", XProtocol.ProcessProtocol.PT_HVACDDC470_PellaRix_DI15_PreCompAlarm_V100.Instance());
            ProcessList.Add("HVDDC470FENDALINCLEANV110001", XProtocol.ProcessProtocol.PT_HVACDDC470FendaLinCleanV110.Instance());


            // This key begins with HVAC rather than HV like its neighbours. The region it sits in
            // does not matter; only the exact string does.
            ProcessList.Add("HVACDDC470KTLV100001", XProtocol.ProcessProtocol.PT_HVACDDC470_TELTEZA_NS_V100.Instance());
            ProcessList.Add("HVDDC470SYSNSSTATICPRESSFANINVERTERCONTROLV100001", XProtocol.ProcessProtocol.PT_HVAC_DORTALIN_StaticPressure_FanInverterControl_V100.Instance());
            ProcessList.Add("HVDDC478SYSNSCOMP3STEPAI8AO8V100001", XProtocol.ProcessProtocol.PT_HVACDDC478DORTALIN_Comp3Step_AI8AO8_V100.Instance());

            ProcessList.Add("HVDDC478THDMIRAEETECHV140001", XProtocol.ProcessProtocol.PT_HVAC_DDC478_Taltevia_ETech_DORTALIN_V140.Instance());

            ProcessList.Add("HVDDC478SEAWEOENERGYSAVINGAIRCONDITIONERV100001", XProtocol.ProcessProtocol.PT_HVAC_DDC478_IXRARA_ENERGY_SAVING_AIRCONDITIONERV100.Instance());
            ProcessList.Add("HVDDC470CYVADEXV100001", XProtocol.ProcessProtocol.PT_HVACCyvaDexV100.Instance());
            ProcessList.Add("HVDDC470TALLAVIKV103001", XProtocol.ProcessProtocol.PT_HVDDC470TALLAVIKV103.Instance());

            // Four CO2 license codes in this group. V100 and V104 share the V100 handler, while
            // V105 and V110 each get their own. Further down, two more CO2 license keys without
            // the first word in their text map to a separate family of license handler types.
            ProcessList.Add("HVDDC470TORVALORCO2LICENSEV100001", XProtocol.ProcessProtocol.PT_TORVALOR_HVACCO2License_DDC470_V100.Instance());
            ProcessList.Add("HVDDC470TORVALORCO2LICENSEV104001", XProtocol.ProcessProtocol.PT_TORVALOR_HVACCO2License_DDC470_V100.Instance());
            ProcessList.Add("HVDDC470TORVALORCO2LICENSEV105001", XProtocol.ProcessProtocol.PT_TORVALOR_HVACCO2License_DDC470_V105.Instance());
            ProcessList.Add("HVDDC470TORVALORCO2LICENSEV110001", XProtocol.ProcessProtocol.PT_TORVALOR_HVACCO2License_DDC470_V110.Instance());



            // The key says DDC470 while the handler type name says DDC478. Keep the two in step by
            // hand if either is renamed, since nothing else joins them.
            ProcessList.Add("HVDDC470KITECHC3H2SF2100001", XProtocol.ProcessProtocol.PT_HVACDDC478_PellaRix_C3H2SF2_V100.Instance());
            ProcessList.Add("HVDDC470OBVAFENV100001", XProtocol.ProcessProtocol.PT_HVAC_DDC470_OBVAFEN_V100.Instance());

            ProcessList.Add("HVDDC470GAYOONOACOOLINGV124001", XProtocol.ProcessProtocol.PT_HVAC_DDC470_IXLETRO_OA_COOLING_V124.Instance());
            // Two IXLETRO OA cooling codes share the V124 handler.
            ProcessList.Add("HVDDC470GAYOONOACOOLINGV130001", XProtocol.ProcessProtocol.PT_HVAC_DDC470_IXLETRO_OA_COOLING_V124.Instance());

            // This OA cooling key ends in V130001 but its handler type ends in V100. The version
            // in a handler's name is never derived from the key; each pairing is written out here.
            ProcessList.Add("HVDDC470BRINEBEXOACOOLINGV130001", XProtocol.ProcessProtocol.PT_HVAC_DDC470_BRINEBEX_OA_COOLING_V100.Instance());

            ProcessList.Add("HVDDC470BRINEBEXACV105001", XProtocol.ProcessProtocol.PT_HVAC_DDC470_BRINEBEX_V105.Instance());

            // An ETC-prefixed key is registered inside the HV region. Its placement has no
            // run-time meaning, and its handler is looked up by this key alone.
            ProcessList.Add("ETCDDC400RAUTOSWITCHV100001", XProtocol.ProcessProtocol.PT_DDC400R_BRINEBEX_AUTOSWITCH_V100.Instance());
            ProcessList.Add("HVDDC470PELBEVIAV100001", XProtocol.ProcessProtocol.PT_HVAC_DDC470_PELBEVIA_V100.Instance());

            // The CLDI key maps to a cooling direct and inverse handler type. The PRECOOLING V132
            // key on the next line has its own precooling handler, separate from the four
            // precooling entries higher up.
            ProcessList.Add("HVDDC470CLDIV100001", XProtocol.ProcessProtocol.PT_HVACDDC470_Cooling_Direct_Inverse_V100.Instance());
            ProcessList.Add("HVDDC470PRECOOLINGV132001", XProtocol.ProcessProtocol.PT_HVAC_DDC470_PellaRix_PrecoolingV132.Instance());

            ProcessList.Add("HVDDC470PELLARIX4HUMIOUTPUTV103001", XProtocol.ProcessProtocol.PT_HVAC_DDC470_PELLARIX_4HUMIOUTPUT_V103.Instance());
            ProcessList.Add("HVDDC470OPMODEV250001", XProtocol.ProcessProtocol.PT_HVACDDC470_OPMode_V250.Instance());

            // The two KAI codes, V100 and V110, map to two handler types whose names end in the
            // matching versions.
            ProcessList.Add("HVDDC470KAIV100001", XProtocol.ProcessProtocol.PT_HVACDDC470_PELLARIX_BRIMENIX_V100.Instance());
            ProcessList.Add("HVDDC470KAIV110001", XProtocol.ProcessProtocol.PT_HVACDDC470_PELLARIX_BRIMENIX_V110.Instance());

            // HVHUMIUSEV112001 has no DDC part at all, and the MideNix key on the next line mixes
            // lower-case letters into its text. Both keys are passed exactly as written, so a
            // lookup has to use the same casing.
            ProcessList.Add("HVHUMIUSEV112001", XProtocol.ProcessProtocol.PT_HVAC_HVHUMIUSE_V112.Instance());
            ProcessList.Add("HVDDC470MideNixV102001", XProtocol.ProcessProtocol.PT_HVAC_MIDENIX_V102.Instance());



            #endregion
            #region UC UcSingle
            // Many UCSS3301 codes fall back to PT_GARTEVEX3301LV24 below. They include some
            // registered after their own version-specific neighbours, such as V400 and the second
            // V240 key.
            ProcessList.Add("UCSS3301LINTV100001", XProtocol.ProcessProtocol.PT_GARTEVEX3301LV10.Instance());
            // Seventeen keys in this method go to PT_GARTEVEX3301LV24. They are the nine LINT keys
            // from V240 through V500 starting here, the V400 key and the second V240 key, the XINT
            // V221 key, the ARREMOTE V324 key, the ZALSALIA V330 key, and the three keys just
            // after the LNSDEFROST entry. A change in that handler type reaches all of them.
            ProcessList.Add("UCSS3301LINTV240001", XProtocol.ProcessProtocol.PT_GARTEVEX3301LV24.Instance());
            ProcessList.Add("UCSS3301LINTV490001", XProtocol.ProcessProtocol.PT_GARTEVEX3301LV24.Instance());
            ProcessList.Add("UCSS3301LINTV492001", XProtocol.ProcessProtocol.PT_GARTEVEX3301LV24.Instance());
            ProcessList.Add("UCSS3301LINTV493001", XProtocol.ProcessProtocol.PT_GARTEVEX3301LV24.Instance());
            ProcessList.Add("UCSS3301LINTV495001", XProtocol.ProcessProtocol.PT_GARTEVEX3301LV24.Instance());
            // V495001 and V495002 differ only in their last three digits and both map to the same
            // handler. The final digits alone can separate two codes, so they must be copied in
            // full.
            ProcessList.Add("UCSS3301LINTV495002", XProtocol.ProcessProtocol.PT_GARTEVEX3301LV24.Instance());
            ProcessList.Add("UCSS3301LINTV498001", XProtocol.ProcessProtocol.PT_GARTEVEX3301LV24.Instance());
            ProcessList.Add("UCSS3301LINTV499001", XProtocol.ProcessProtocol.PT_GARTEVEX3301LV24.Instance());
            ProcessList.Add("UCSS3301LINTV500001", XProtocol.ProcessProtocol.PT_GARTEVEX3301LV24.Instance());
            // The two inverter keys on the L model each have their own handler. A third inverter
            // key without the L, further down, maps to yet another type.
            ProcessList.Add("UCSS3301LINVERTLGV100001", XProtocol.ProcessProtocol.PT_GARTEVEX3301LINVERTERLG_V100.Instance());
            ProcessList.Add("UCSS3301LINVERTLGCOOLMAXV100001", XProtocol.ProcessProtocol.PT_GARTEVEX3301LINVERTERLG_COOLMAX_V100.Instance());
            ProcessList.Add("UCSS3301LINTV510001", XProtocol.ProcessProtocol.PT_GARTEVEX3301LV51.Instance());   // 가변냉각기     
            ProcessList.Add("UCSS3301LCOOLERV100001", XProtocol.ProcessProtocol.PT_GARTEVEX3301LCOOLERV100.Instance());
            // LINT V516 has a handler of its own, separate from the V510 handler on the line
            // above, even though the two version numbers are close.
            ProcessList.Add("UCSS3301LINTV516001", XProtocol.ProcessProtocol.PT_GARTEVEX3301LV516.Instance());
            ProcessList.Add("UCSS3301LINTV400001", XProtocol.ProcessProtocol.PT_GARTEVEX3301LV24.Instance());
            ProcessList.Add("UCSS3301LINTV240002", XProtocol.ProcessProtocol.PT_GARTEVEX3301LV24.Instance());
            // The MINMAX key carries the same V490 digits as the plain LINT V490 key above, yet it
            // maps to its own MINMAX handler instead of the shared V24 one. The extra word in the
            // key is what selects it.
            ProcessList.Add("UCSS3301LINTMINMAXV490001", XProtocol.ProcessProtocol.PT_GARTEVEX3301LV49MINMAX.Instance());

            ProcessList.Add("UCSS3301XINTV221001", XProtocol.ProcessProtocol.PT_GARTEVEX3301LV24.Instance());
            // The XINT and INT keys from V321 to V330 each have a handler type with their version
            // in its name. Only the XINT V221 key just above falls back to the shared V24 handler.
            ProcessList.Add("UCSS3301XINTV321001", XProtocol.ProcessProtocol.PT_GARTEVEX3301V321.Instance());
            ProcessList.Add("UCSS3301XINTV322001", XProtocol.ProcessProtocol.PT_GARTEVEX3301V322.Instance());
            ProcessList.Add("UCSS3301XINTV323001", XProtocol.ProcessProtocol.PT_GARTEVEX3301V323.Instance());
            ProcessList.Add("UCSS3301XINTV325001", XProtocol.ProcessProtocol.PT_GARTEVEX3301V325.Instance());
            ProcessList.Add("UCSS3301XINTV326001", XProtocol.ProcessProtocol.PT_GARTEVEX3301V326.Instance());
            ProcessList.Add("UCSS3301INTV327001", XProtocol.ProcessProtocol.PT_GARTEVEX3301V327.Instance());
            ProcessList.Add("UCSS3301INTV330001", XProtocol.ProcessProtocol.PT_GARTEVEX3301V33.Instance());
            // The DEFROST V301 key maps to a defrost-in handler. The LNSDEFROST V201 key a few
            // lines down uses a different NS defrost type.
            ProcessList.Add("UCSS3301DEFROSTV301001", XProtocol.ProcessProtocol.PT_GARTEVEX3301_DefrostIn_V301.Instance());
            ProcessList.Add("UCSS3301ARREMOTEV324001", XProtocol.ProcessProtocol.PT_GARTEVEX3301LV24.Instance());

            // ZALSALIA V330 reuses the generic V24 handler. Only V350 has a handler of its own.
            ProcessList.Add("UCSS3301ZALSALIAV330001", XProtocol.ProcessProtocol.PT_GARTEVEX3301LV24.Instance());
            ProcessList.Add("UCSS3301ZALSALIAV350001", XProtocol.ProcessProtocol.PT_GARTEVEX3301_ZALSALIA_V350.Instance());
            ProcessList.Add("UCSS3301INVERTLGV100001", XProtocol.ProcessProtocol.PT_GARTEVEX3301_INVERTERLG_V100.Instance());
            ProcessList.Add("UCSS3301LNSDEFROSTV201001", XProtocol.ProcessProtocol.PT_GARTEVEX3301L_NS_DEFROST_V201.Instance());

            ProcessList.Add("UCSS3301LZALLENIXRMV200001", XProtocol.ProcessProtocol.PT_GARTEVEX3301LV24.Instance());
            ProcessList.Add("UCSS3301LPTINTV250001", XProtocol.ProcessProtocol.PT_GARTEVEX3301LV24.Instance());
            ProcessList.Add("UCSS3301LPTINTV260001", XProtocol.ProcessProtocol.PT_GARTEVEX3301LV24.Instance());
            // LPTINT V300 moves away from the shared V24 handler that the LPTINT V250 and V260
            // keys just above use, and goes to PT_GARTEVEX3301LV30.
            ProcessList.Add("UCSS3301LPTINTV300001", XProtocol.ProcessProtocol.PT_GARTEVEX3301LV30.Instance());
            ProcessList.Add("UCSS3301LINTNSGAYOONV110001", XProtocol.ProcessProtocol.PT_GARTEVEX3301L_DORTALIN_IXLETRO_V11.Instance());
            // The two NS codes V110 and V120 share the V11 handler. The V240 key and the two FAN
            // keys, V240 and V250, each have their own.
            ProcessList.Add("UCSS3301LINTNSGAYOONV120001", XProtocol.ProcessProtocol.PT_GARTEVEX3301L_DORTALIN_IXLETRO_V11.Instance());
            ProcessList.Add("UCSS3301LINTNSGAYOONV240001", XProtocol.ProcessProtocol.PT_GARTEVEX3301L_DORTALIN_IXLETRO_V24.Instance());
            ProcessList.Add("UCSS3301LINTNSGAYOONFANV240001", XProtocol.ProcessProtocol.PT_GARTEVEX3301L_DORTALIN_GAYOONFANSTOP_V240.Instance());
            ProcessList.Add("UCSS3301LINTNSGAYOONFANV250001", XProtocol.ProcessProtocol.PT_GARTEVEX3301L_DORTALIN_GAYOONFANSTOP_V250.Instance());

            // The COOLMAX V110 key on the L model maps to a hot gas handler type. It is unrelated
            // to the inverter COOLMAX key higher up.
            ProcessList.Add("UCSS3301LCOOLMAXV110001", XProtocol.ProcessProtocol.PT_GARTEVEX3301L_COOLMAXHOTGAS_V110.Instance());

            // Four MC8PT codes, V301, V311, V320002 and V601, all map to PT_MC8PT_V301. NMC8PT and
            // MC8NT are separate families with handlers of their own.
            ProcessList.Add("MC8PTV301001", XProtocol.ProcessProtocol.PT_MC8PT_V301.Instance());
            ProcessList.Add("MC8PTV311001", XProtocol.ProcessProtocol.PT_MC8PT_V301.Instance());
            ProcessList.Add("MC8PTV320002", XProtocol.ProcessProtocol.PT_MC8PT_V301.Instance());
            ProcessList.Add("MC8PTV601001", XProtocol.ProcessProtocol.PT_MC8PT_V301.Instance());
            ProcessList.Add("NMC8PTV200001", XProtocol.ProcessProtocol.PT_NMC8PT_V200.Instance());
            ProcessList.Add("MC8NTV200001", XProtocol.ProcessProtocol.PT_MC8NT_V200.Instance());
            ProcessList.Add("MC8NTV202001", XProtocol.ProcessProtocol.PT_MC8NT_V202.Instance());
            // A pump controller key is listed in this region under the UCSS3301L prefix and maps
            // to PT_PumpControllerV10. The prefix of a key does not have to match the kind of
            // handler it gets.
            ProcessList.Add("UCSS3301LDWPUMPV100001", XProtocol.ProcessProtocol.PT_PumpControllerV10.Instance());
            #endregion
            #region UC UcDual

            // These two keys put a word after the digit run instead of before the V. V210 and V220
            // both use the same handler type, whose name ends in 21.
            ProcessList.Add("UCDDC400V210001KITEC", XProtocol.ProcessProtocol.PT_UC_DW_DDC_400_KITEC_21.Instance());
            ProcessList.Add("UCDDC400V220001KITEC", XProtocol.ProcessProtocol.PT_UC_DW_DDC_400_KITEC_21.Instance());

            // UC110R rack codes. V15 serves V150 and V160, V21 serves V210, V320 and V321, and V33
            // and V331 have their own types. A higher key number therefore does not always mean a
            // newer handler.
            ProcessList.Add("RKUC110RV130001", XProtocol.ProcessProtocol.PT_Rack110UC110RV13.Instance());
            ProcessList.Add("RKUC110RV150001", XProtocol.ProcessProtocol.PT_Rack110UC110RV15.Instance());
            ProcessList.Add("RKUC110RV160001", XProtocol.ProcessProtocol.PT_Rack110UC110RV15.Instance());
            ProcessList.Add("RKUC110RV210001", XProtocol.ProcessProtocol.PT_Rack110UC110RV21.Instance());
            ProcessList.Add("RKUC110RV320001", XProtocol.ProcessProtocol.PT_Rack110UC110RV21.Instance());
            ProcessList.Add("RKUC110RV321001", XProtocol.ProcessProtocol.PT_Rack110UC110RV21.Instance());
            ProcessList.Add("RKUC110RV330001", XProtocol.ProcessProtocol.PT_Rack110UC110RV33.Instance());
            ProcessList.Add("RKUC110RFENTEMEXV100001", XProtocol.ProcessProtocol.PT_Rack110UC110RFENTEMEXV100.Instance());
            ProcessList.Add("RKUC110RV331001", XProtocol.ProcessProtocol.PT_Rack110UC110RV331.Instance());
            // RKDDC100 V190 and V270 and the RKRACK110 V100 key all use
            // PT_RackControllerRack100V19, even though the last of them names a 110 model.
            ProcessList.Add("RKDDC100V190001", XProtocol.ProcessProtocol.PT_RackControllerRack100V19.Instance());
            ProcessList.Add("RKDDC100V270001", XProtocol.ProcessProtocol.PT_RackControllerRack100V19.Instance());
            ProcessList.Add("RKRACK110V100001", XProtocol.ProcessProtocol.PT_RackControllerRack100V19.Instance());

            // CDU codes. V361 and V362 share PT_RackControllerRack110CDUV361, while V364 and V365
            // each have their own. An ET-prefixed V365 key near the end maps to a separate ET
            // handler type, not to this one.
            ProcessList.Add("RK110CDUV120001", XProtocol.ProcessProtocol.PT_RackControllerRack110CDUV12.Instance());
            ProcessList.Add("RK110CDUV140001", XProtocol.ProcessProtocol.PT_RackControllerRack110CDUV14.Instance());
            ProcessList.Add("RK110CDUV361001", XProtocol.ProcessProtocol.PT_RackControllerRack110CDUV361.Instance());
            ProcessList.Add("RK110CDUV362001", XProtocol.ProcessProtocol.PT_RackControllerRack110CDUV361.Instance());
            ProcessList.Add("RK110CDUV364001", XProtocol.ProcessProtocol.PT_RackControllerRack110CDUV364.Instance());
            ProcessList.Add("RK110CDUV365001", XProtocol.ProcessProtocol.PT_RackControllerRack110CDUV365.Instance());

            // RFV260001 and RFV320001 both use PT_RFV260, so the V320 code is handled by the V260
            // type.
            ProcessList.Add("RFV260001", XProtocol.ProcessProtocol.PT_RFV260.Instance());
            ProcessList.Add("RFV320001", XProtocol.ProcessProtocol.PT_RFV260.Instance());

            #endregion
            #region SC SCRew
            // Both brine chiller keys end in V40001, and only the STEPLESS word tells them apart.
            // The key without that word maps to a type named StepV39, not V40.
            ProcessList.Add("SCDDC470BRINECHILLERSTEPLESSV40001", XProtocol.ProcessProtocol.PT_SCBrineChillerSteplessV40.Instance());
            ProcessList.Add("SCDDC470BRINECHILLERV40001", XProtocol.ProcessProtocol.PT_SCBrineChillerStepV39.Instance());

            // Integrated cooler codes on DDC400 and DDC400R; each version here has its own handler
            // type. The TEMP key puts TEMP between the V and its digits, and its handler name
            // carries a matching Temp part.
            ProcessList.Add("SCDDC400HSNCSHV31001", XProtocol.ProcessProtocol.PT_SCCoolerBitzerIntegratedV31.Instance());
            ProcessList.Add("SCDDC400RHSNCSHV431001", XProtocol.ProcessProtocol.PT_SCCoolerBitzerIntegratedV431.Instance());
            ProcessList.Add("SCDDC400RHSNCSHV451001", XProtocol.ProcessProtocol.PT_SCCoolerBitzerIntegratedV451.Instance());
            ProcessList.Add("SCDDC400RHSNCSHV456001", XProtocol.ProcessProtocol.PT_SCCoolerBitzerIntegratedV456.Instance());
            ProcessList.Add("SCDDC400RHSNCSHVTEMP501001", XProtocol.ProcessProtocol.PT_SCCoolerBitzerIntegratedTempV501.Instance());

            // Three stepless TH codes, each with its own handler. These keys have no V before
            // their digits, unlike most others.
            ProcessList.Add("SCDDC470SLTH100001", XProtocol.ProcessProtocol.PT_SCSteplessTHV100.Instance());
            ProcessList.Add("SCDDC470SLTH101001", XProtocol.ProcessProtocol.PT_SCSteplessTHV101.Instance());
            ProcessList.Add("SCDDC470SLTH103001", XProtocol.ProcessProtocol.PT_SCSteplessTHV103.Instance());

            // Step codes: V401 and V414 share PT_SCStepV401, while V420 has its own.
            ProcessList.Add("SCDDC400RV401001", XProtocol.ProcessProtocol.PT_SCStepV401.Instance());
            ProcessList.Add("SCDDC400RV414001", XProtocol.ProcessProtocol.PT_SCStepV401.Instance());
            ProcessList.Add("SCDDC400RV420001", XProtocol.ProcessProtocol.PT_SCStepV420.Instance());

            // The step pressure codes pair older and newer numbers onto one handler. V447 and V547
            // share the V447 type, V456 and V556 share the V456 type, and V553 and V557 each stand
            // alone.
            ProcessList.Add("SCDDC400RSTEPPRESSUREV447001", XProtocol.ProcessProtocol.PT_SCCoolerStepPressureControlV447.Instance());
            ProcessList.Add("SCDDC400RSTEPPRESSUREV547001", XProtocol.ProcessProtocol.PT_SCCoolerStepPressureControlV447.Instance());
            ProcessList.Add("SCDDC400RSTEPPRESSUREV553001", XProtocol.ProcessProtocol.PT_SCCoolerStepPressureControlV553.Instance());
            ProcessList.Add("SCDDC400RSTEPPRESSUREV456001", XProtocol.ProcessProtocol.PT_SCCoolerStepPressureControlV456.Instance());
            ProcessList.Add("SCDDC400RSTEPPRESSUREV556001", XProtocol.ProcessProtocol.PT_SCCoolerStepPressureControlV456.Instance());
            ProcessList.Add("SCDDC400RSTEPPRESSUREV557001", XProtocol.ProcessProtocol.PT_SCCoolerStepPressureControlV557.Instance());

            ProcessList.Add("SCDDC470UC10001", XProtocol.ProcessProtocol.PT_SCUCDDC470TPControlV100.Instance());
            #endregion
            #region TC ThycontroLer

            // TC codes on DDC201. The V100 key with a word after its digits maps to the V312
            // handler, not to a V100 one. Each of the other SEP versions has its own type.
            ProcessList.Add("TCDDC201SEPV220001", XProtocol.ProcessProtocol.PT_TCDDC201SepV22.Instance());
            ProcessList.Add("TCDDC201SEPV312001", XProtocol.ProcessProtocol.PT_TCDDC201SepV312.Instance());
            ProcessList.Add("TCDDC201SEPV332001", XProtocol.ProcessProtocol.PT_TCDDC201SepV332.Instance());
            ProcessList.Add("TCDDC201SEPV100001BUMYANG", XProtocol.ProcessProtocol.PT_TCDDC201SepV312.Instance());
            ProcessList.Add("TCDDC201DORRATRAENGHEATERALARMINDIVIDUALV100001", XProtocol.ProcessProtocol.PT_TCDorratraENGHeaterAlarmIndividualV100.Instance());

            // On SS3301L, V201 and V300 share PT_TCSS3301L_V201, while the two TEMP keys each have
            // a Temp handler of their own.
            ProcessList.Add("TCSS3301LV201001", XProtocol.ProcessProtocol.PT_TCSS3301L_V201.Instance());
            ProcessList.Add("TCSS3301LTEMPV321001", XProtocol.ProcessProtocol.PT_TCSS3301L_V321Temp.Instance());
            ProcessList.Add("TCSS3301LTEMPV341001", XProtocol.ProcessProtocol.PT_TCSS3301L_V341Temp.Instance());
            ProcessList.Add("TCSS3301LV300001", XProtocol.ProcessProtocol.PT_TCSS3301L_V201.Instance());

            #endregion
            #region TH ThSensor    
            // TH sensor codes. The CR5NF V100 key uses the plain PT_THSensor type. The V131
            // handler serves three different key shapes: CR5N V131, CR5NFR V130 and CP01 V101.
            ProcessList.Add("THSTHCR5NFV100001", XProtocol.ProcessProtocol.PT_THSensor.Instance());
            ProcessList.Add("THSTHCR5NV131001", XProtocol.ProcessProtocol.PT_THSensor_CR5N_V131.Instance());
            ProcessList.Add("THSTHCR5NV201001", XProtocol.ProcessProtocol.PT_THSensor_CR5N_V201.Instance());

            ProcessList.Add("THSTHCR5NFRV130001", XProtocol.ProcessProtocol.PT_THSensor_CR5N_V131.Instance());

            ProcessList.Add("THSTHCP01V101001", XProtocol.ProcessProtocol.PT_THSensor_CR5N_V131.Instance());
            ProcessList.Add("THSTHCP01V111001", XProtocol.ProcessProtocol.PT_THSensor_CR5N_V111.Instance());
            #endregion
            #region UC UcPremium
            // Premium codes: V100 and V111 share the V100 handler, V120 and V121 share the V120
            // handler, and the THP key has its own.
            ProcessList.Add("UCDDC530PREMIUMV100001", XProtocol.ProcessProtocol.PT_UCDDC530V100.Instance());
            ProcessList.Add("UCDDC530PREMIUMV111001", XProtocol.ProcessProtocol.PT_UCDDC530V100.Instance());
            ProcessList.Add("UCDDC530PREMIUMV120001", XProtocol.ProcessProtocol.PT_UCDDC530V120.Instance());
            ProcessList.Add("UCDDC530PREMIUMV121001", XProtocol.ProcessProtocol.PT_UCDDC530V120.Instance());
            ProcessList.Add("UCDDC530PREMIUMTHPV10000", XProtocol.ProcessProtocol.PT_UCDDC530THPV100.Instance());
            #endregion
            #region UC UcSep1Cycle     
            // 1-cycle separated codes. PT_UC1CycleSepV25 serves five keys: V250, the PT V110 key,
            // V260, V270, and the key with a suffix after its digits at the end of this region. It
            // therefore covers codes both older and newer than its own number.
            ProcessList.Add("UCDDC2011SVPT140001", XProtocol.ProcessProtocol.PT_UC1CycleSepPTV14.Instance());
            ProcessList.Add("UCDDC2011SV250001", XProtocol.ProcessProtocol.PT_UC1CycleSepV25.Instance());

            ProcessList.Add("UCDDC2011SNSHSP2STEPV260001", XProtocol.ProcessProtocol.PT_UC1CycleSepNSHSP2StepV26.Instance());
            ProcessList.Add("UCDDC2011SPTV110001", XProtocol.ProcessProtocol.PT_UC1CycleSepV25.Instance());


            ProcessList.Add("UCDDC2011SV260001", XProtocol.ProcessProtocol.PT_UC1CycleSepV25.Instance());
            ProcessList.Add("UCDDC2011SV270001", XProtocol.ProcessProtocol.PT_UC1CycleSepV25.Instance());

            ProcessList.Add("UCDDC2011SV300001", XProtocol.ProcessProtocol.PT_UC1CycleSepV30.Instance());
            ProcessList.Add("UCDDC201INVERTLGV100001", XProtocol.ProcessProtocol.PT_UC1CycleINVERTERLG_V100.Instance());
            // V310 and V321 share the V310 handler, while V324 gets its own. Later V330 to V342
            // keys each have a separate type.
            ProcessList.Add("UCDDC2011SV310001", XProtocol.ProcessProtocol.PT_UC1CycleSepV310.Instance());
            ProcessList.Add("UCDDC2011SV321001", XProtocol.ProcessProtocol.PT_UC1CycleSepV310.Instance());
            ProcessList.Add("UCDDC2011SV324001", XProtocol.ProcessProtocol.PT_UC1CycleSepV324.Instance());

            ProcessList.Add("UCDDC2011SDFMINV100001", XProtocol.ProcessProtocol.PT_UC1CycleSepDefrostMinV100.Instance());

            ProcessList.Add("UCDDC2011SV330001", XProtocol.ProcessProtocol.PT_UC1CycleSepV330.Instance());
            ProcessList.Add("UCDDC2011SV332001", XProtocol.ProcessProtocol.PT_UC1CycleSepV332.Instance());
            ProcessList.Add("UCDDC2011SV341001", XProtocol.ProcessProtocol.PT_UC1CycleSepV341.Instance());
            ProcessList.Add("UCDDC2011SV342001", XProtocol.ProcessProtocol.PT_UC1CycleSepV342.Instance());

            // These two keys insert an extra digit group after 2011S. Each maps to a handler of
            // its own, one of them with SAMPLE in its name.
            ProcessList.Add("UCDDC2011S240529V330001", XProtocol.ProcessProtocol.PT_UC1CycleSep_SAMPLEV330.Instance());
            ProcessList.Add("UCDDC2011S240419V31001", XProtocol.ProcessProtocol.PT_UC1CycleSep_V31.Instance());
            ProcessList.Add("UCDDC201FAN2V10001", XProtocol.ProcessProtocol.PT_UC1CycleSep_FAN2_V100.Instance());

            ProcessList.Add("UCDDC2011SVZALLENIX100001", XProtocol.ProcessProtocol.PT_UC1CycleSepZallenixV100.Instance());
            ProcessList.Add("UCDDC2041SMONITORING4PORTV100001", XProtocol.ProcessProtocol.PT_UC1CycleSepMonitoring4PortV100.Instance());

            ProcessList.Add("UCDDC2011SSUNGGA100001", XProtocol.ProcessProtocol.PT_UC1CycleQuariVikOEMV10.Instance());

            ProcessList.Add("UCDDC2011SV110001KITECDI6", XProtocol.ProcessProtocol.PT_UC1CycleSepV25.Instance());
            #endregion
            #region UC UcTH
            // UC2013T codes. The 1C HS V200 key and the DDC201 THC1S key further down share
            // PT_UC2013T_1C_HS, while V310 has its own handler.
            ProcessList.Add("UC2013T1CHS200001", XProtocol.ProcessProtocol.PT_UC2013T_1C_HS.Instance());
            ProcessList.Add("UC2013T1CHS310001", XProtocol.ProcessProtocol.PT_UC2013T_1C_HSV31.Instance());

            ProcessList.Add("UCDDC201THC1SSUNGJOV200001", XProtocol.ProcessProtocol.PT_UC2013T_1C_HS.Instance());

            // The BH versions V100, V110, V120 and V121 each get a separate handler type, so none
            // of them shares code paths through this table.
            ProcessList.Add("UC2013TBHV100001", XProtocol.ProcessProtocol.PT_UC2013T_BH.Instance());
            ProcessList.Add("UC2013TBHV110001", XProtocol.ProcessProtocol.PT_UC2013T_BHV110.Instance());
            ProcessList.Add("UC2013TBHV120001", XProtocol.ProcessProtocol.PT_UC2013T_BHV120.Instance());
            ProcessList.Add("UC2013TBHV121001", XProtocol.ProcessProtocol.PT_UC2013T_BHV121.Instance());
            ProcessList.Add("UCDDC201UC2013T2CQV2000001", XProtocol.ProcessProtocol.PT_UC2013T2CQV20.Instance());

            // The two CA container codes, V200 and V203, map to two separate handler types.
            ProcessList.Add("UC400RCACONTAINERV200001", XProtocol.ProcessProtocol.PT_UCCAContainer_V20.Instance());
            ProcessList.Add("UC400RCACONTAINERV203001", XProtocol.ProcessProtocol.PT_UCCAContainer_V203.Instance());
            #endregion
            #region UC UcCycleAverage
            // Three cycle-average keys share the prefix UCDDC4701CYCLEV100 and differ only in
            // their last three digits. 001 maps to the base handler, while 101 and 201 both map to
            // the 101 handler.
            ProcessList.Add("UCDDC4701CYCLEV100001", XProtocol.ProcessProtocol.PT_UC1SycleAverageControl.Instance());
            ProcessList.Add("UCDDC4701CYCLEV100101", XProtocol.ProcessProtocol.PT_UC1SycleAverageControl101.Instance());
            ProcessList.Add("UCDDC4701CYCLEV100201", XProtocol.ProcessProtocol.PT_UC1SycleAverageControl101.Instance());
            ProcessList.Add("UCDDC470CYNEVANTEMPPRESSEV100001", XProtocol.ProcessProtocol.PT_UCCYNEVANMAREFV100.Instance());

            ProcessList.Add("UCDDC470DALDARAV103001", XProtocol.ProcessProtocol.PT_UCDDC470DaldaRaV103.Instance());            

            // 2012S separated codes. V22 covers V220, V230 and V260. V30 covers V300, V301, V312
            // and the PT V300 key, yet the PT V312 key maps to a distinct V312 type, and FINAL
            // V300 maps to a V30Final type.
            ProcessList.Add("UCDDC2012SV110001", XProtocol.ProcessProtocol.PT_UC2CycleSepV11.Instance());
            ProcessList.Add("UCDDC2012SV220001", XProtocol.ProcessProtocol.PT_UC2CycleSepV22.Instance());
            ProcessList.Add("UCDDC2012SV230001", XProtocol.ProcessProtocol.PT_UC2CycleSepV22.Instance());
            ProcessList.Add("UCDDC2012SV260001", XProtocol.ProcessProtocol.PT_UC2CycleSepV22.Instance());

            ProcessList.Add("UCDDC2012SV300001", XProtocol.ProcessProtocol.PT_UC2CycleSepV30.Instance());
            ProcessList.Add("UCDDC2012SFINALV300001", XProtocol.ProcessProtocol.PT_UC2CycleSepV30Final.Instance());
            ProcessList.Add("UCDDC2012SV301001", XProtocol.ProcessProtocol.PT_UC2CycleSepV30.Instance());
            ProcessList.Add("UCDDC2012SV312001", XProtocol.ProcessProtocol.PT_UC2CycleSepV30.Instance());
            ProcessList.Add("UCDDC2012SV320001", XProtocol.ProcessProtocol.PT_UC2CycleSepV32.Instance());
            ProcessList.Add("UCDDC2012SV325001", XProtocol.ProcessProtocol.PT_UC2CycleSepV325.Instance());
            ProcessList.Add("UCDDC2012SV330001", XProtocol.ProcessProtocol.PT_UC2CycleSepV330.Instance());
            ProcessList.Add("UCDDC2012SPTV300001", XProtocol.ProcessProtocol.PT_UC2CycleSepV30.Instance());
            ProcessList.Add("UCDDC2012SPTV312001", XProtocol.ProcessProtocol.PT_UC2CycleSepV312.Instance());
            #endregion
            #region UC UcDual
            // The region name UcDual also appears earlier, over the rack codes; region names may
            // repeat. DUAL V100 and V140 share the V10 handler.
            ProcessList.Add("UCDDC201DUALV100001", XProtocol.ProcessProtocol.PT_UCDualTypeV10.Instance());
            ProcessList.Add("UCDDC201DUALV140001", XProtocol.ProcessProtocol.PT_UCDualTypeV10.Instance());

            #endregion
            #region UC UcDWDDC201
            // DDC201 codes. PT_UCDWDDC201V310 serves four keys: WD V310, V310, V330 and V350. The
            // V105 key maps to a handler whose name does not follow the DWDDC201 pattern.
            ProcessList.Add("UCDDC201V100001", XProtocol.ProcessProtocol.PT_UCDWDDC201V10.Instance());
            ProcessList.Add("UCDDC201V102001", XProtocol.ProcessProtocol.PT_UCDWDDC201V102.Instance());
            ProcessList.Add("UCDDC201V104001", XProtocol.ProcessProtocol.PT_UCDWDDC201V104.Instance());
            ProcessList.Add("UCDDC201V105001", XProtocol.ProcessProtocol.PT_UCPECKCTRLV105.Instance());
            ProcessList.Add("UCDDC201V110001", XProtocol.ProcessProtocol.PT_UCDWDDC201V110.Instance());
            ProcessList.Add("UCDDC201V200001", XProtocol.ProcessProtocol.PT_UCDWDDC201V20.Instance());
            ProcessList.Add("UCDDC201WDV310001", XProtocol.ProcessProtocol.PT_UCDWDDC201V310.Instance());
            ProcessList.Add("UCDDC201V310001", XProtocol.ProcessProtocol.PT_UCDWDDC201V310.Instance());
            ProcessList.Add("UCDDC201V330001", XProtocol.ProcessProtocol.PT_UCDWDDC201V310.Instance());
            ProcessList.Add("UCDDC201V350001", XProtocol.ProcessProtocol.PT_UCDWDDC201V310.Instance());

            // NTC codes: V400 and V403 share the V400 handler, while V460, V490 and V491 each have
            // their own.
            ProcessList.Add("UCDDC201WDNTCV400001", XProtocol.ProcessProtocol.PT_UCDWDDC201NTCV400.Instance());
            ProcessList.Add("UCDDC201WDNTCV403001", XProtocol.ProcessProtocol.PT_UCDWDDC201NTCV400.Instance());
            ProcessList.Add("UCDDC201WDNTCV460001", XProtocol.ProcessProtocol.PT_UCDWDDC201NTCV460.Instance());
            ProcessList.Add("UCDDC201WDNTCV490001", XProtocol.ProcessProtocol.PT_UCDWDDC201NTCV490.Instance());
            ProcessList.Add("UCDDC201WDNTCV491001", XProtocol.ProcessProtocol.PT_UCDWDDC201NTCV491.Instance());

            // DDC400 V200 and V210 share PT_UCDWDDC400V20.
            ProcessList.Add("UCDDC400V200001", XProtocol.ProcessProtocol.PT_UCDWDDC400V20.Instance());
            ProcessList.Add("UCDDC400V210001", XProtocol.ProcessProtocol.PT_UCDWDDC400V20.Instance());

            ProcessList.Add("UCDDC201FRSVV100001", XProtocol.ProcessProtocol.PT_UCDWDDC201_Frozen_Refrigeadted_V100.Instance());


            #endregion


            // The entries from here to the next region line sit outside any region. That only
            // affects how an editor folds the file, not what the method does.
            ProcessList.Add("UCDDC201THC2SV200001", XProtocol.ProcessProtocol.PT_UCTHControl2CycleV20.Instance());

            // THC1S codes: V169 serves both V169 and V200, while V163 and V221 have their own
            // handlers.
            ProcessList.Add("UCDDC201THC1SV163001", XProtocol.ProcessProtocol.PT_UCTHControlV163.Instance());
            ProcessList.Add("UCDDC201THC1SV169001", XProtocol.ProcessProtocol.PT_UCTHControlV169.Instance());
            ProcessList.Add("UCDDC201THC1SV200001", XProtocol.ProcessProtocol.PT_UCTHControlV169.Instance());
            ProcessList.Add("UCDDC201THC1SV221001", XProtocol.ProcessProtocol.PT_UCTHControlV221.Instance());

            // Three defrost tank codes, V100, V101 and V110, share PT_UCDWTankControlV100. The
            // WTLEVEL key has its own water level handler.
            ProcessList.Add("UC201DEFROSTTANKV100001", XProtocol.ProcessProtocol.PT_UCDWTankControlV100.Instance());

            ProcessList.Add("UC201DEFROSTTANKV101001", XProtocol.ProcessProtocol.PT_UCDWTankControlV100.Instance());
            ProcessList.Add("UC201DEFROSTTANKV110001", XProtocol.ProcessProtocol.PT_UCDWTankControlV100.Instance());
            ProcessList.Add("UC201DEFROSTTANKWTLEVELV100001", XProtocol.ProcessProtocol.PT_UCDWTankWaterLevelControlV100.Instance());

            ProcessList.Add("UCDDC2011CV300001", XProtocol.ProcessProtocol.PT_UC1CycleDpV30.Instance());

            ProcessList.Add("UCDDC201THC1SV100001NS", XProtocol.ProcessProtocol.PT_UCTHControlV100NS.Instance());

            // The binary vapor cycle, multi control, exhaust humidity and curing keys here each
            // map to a handler used by no other key in the method.
            ProcessList.Add("UCDDC470BVCYCLEV102001", XProtocol.ProcessProtocol.PT_UCDDC470_BinaryVaporCycle_V102.Instance());

            ProcessList.Add("UCDDC472BUSUNGMULTICONTROLV100001", XProtocol.ProcessProtocol.PT_UCDDC472_Cyvitix_Multi_Control_V100.Instance());
            ProcessList.Add("UCDDC470EXHAUSTHUMIV100001", XProtocol.ProcessProtocol.PT_UCDDC470_PellaRix_ExhaustHumi.Instance());

            ProcessList.Add("UCDDC530SITECHCURINGV100001", XProtocol.ProcessProtocol.PT_UCDDC530CuringSystemCymeRa_V100.Instance());

            ProcessList.Add("UCFENTEMEXDDC201WDNTCV100001", XProtocol.ProcessProtocol.PT_UCFENTEMEXWDNTCV100.Instance());
            ProcessList.Add("UCFENTEMEXDDC2011SV100001", XProtocol.ProcessProtocol.PT_UCIxnevan1CycleSepV100.Instance());
            ProcessList.Add("UCSS3301LRTCSYLETOPIGSTYV220001", XProtocol.ProcessProtocol.PT_UC_SS3301L_RTC_SYLETO_PIGSTY_V220.Instance());

            ProcessList.Add("UCSS3301DFV1010001", XProtocol.ProcessProtocol.PT_GARTEVEX3301DFV101.Instance());

            ProcessList.Add("UCDDC470BSV120001", XProtocol.ProcessProtocol.PT_UC_DDC470_BSV120.Instance());

            #region SC SCRew
            // The SC region name appears again here; repeating a region name is allowed and means
            // nothing to the compiler. Screw cooler codes follow, most of them with one handler
            // per version.
            ProcessList.Add("SCDDC470INTEGRATEDSCREW2CYCLESV101001", XProtocol.ProcessProtocol.PT_SCCoolerBitzer2cyclesIntergratedV101.Instance());
            ProcessList.Add("SCDDC470INTEGRATEDSCREW2CYCLESV102001", XProtocol.ProcessProtocol.PT_SCCoolerBitzer2cyclesIntergratedV102.Instance());
            ProcessList.Add("SCDDC470BRINE3CYCLEV110001", XProtocol.ProcessProtocol.PT_SCCoolerBitzerBrine3cyclesV110.Instance());
            ProcessList.Add("SCDDC470REPEATER4CYCLEV100001", XProtocol.ProcessProtocol.PT_SCCoolerRepeater4cyclesV100.Instance());
            // Three stepless pressure codes, V321, V332 and V432, share the V321 handler. The
            // NOHPSENSOR key maps to a separate type.
            ProcessList.Add("SCDDC400STEPLESSPRV321001", XProtocol.ProcessProtocol.PT_SCCoolerSteplessPressureV321.Instance());
            ProcessList.Add("SCDDC400STEPLESSPRV332001", XProtocol.ProcessProtocol.PT_SCCoolerSteplessPressureV321.Instance());
            ProcessList.Add("SCDDC400STEPLESSPRV432001", XProtocol.ProcessProtocol.PT_SCCoolerSteplessPressureV321.Instance());
            ProcessList.Add("SCDDC400STEPLESSPRNOHPSENSORV100001", XProtocol.ProcessProtocol.PT_SCCoolerSteplessPressureNotUsedHPSensorV100.Instance());
            ProcessList.Add("SCDDC470SCREW1CYCLEPREMIUMLOCKV100001", XProtocol.ProcessProtocol.PT_SCCoolerBitzer1cyclesPremiumTempPressLockV100.Instance());
            ProcessList.Add("SCDDC470SCREW1CYCLEPREMIUMV201001", XProtocol.ProcessProtocol.PT_SCCoolerBitzer1cyclesPremiumV201.Instance());
            ProcessList.Add("SCDDC470SCREW1CYCLEPREMIUMV210001", XProtocol.ProcessProtocol.PT_SCCoolerBitzer1cyclesPremiumV210.Instance());
            ProcessList.Add("SCDDC470SCREW1CYCLEPREMIUMV220001", XProtocol.ProcessProtocol.PT_SCCoolerBitzer1cyclesPremiumV220.Instance());
            // SCREW1CYCLEPREMIUM V321 reuses the V220 handler from the line above. V324, V327,
            // V330, V340 and V350 below each have their own.
            ProcessList.Add("SCDDC470SCREW1CYCLEPREMIUMV321001", XProtocol.ProcessProtocol.PT_SCCoolerBitzer1cyclesPremiumV220.Instance());
            ProcessList.Add("SCDDC470SCREW1CYCLEPREMIUMV103001", XProtocol.ProcessProtocol.PT_SCCoolerBitzer1cyclessPremiumV103.Instance());
            // These keys contain underscores inside the key text. The underscores are part of the
            // key, so any lookup has to include them.
            ProcessList.Add("SCDDC470BITZERSCREWHANBELL1CYCLEPREMIUM_TH_PRESS_SPGM_V330001", XProtocol.ProcessProtocol.PT_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330.Instance());
            ProcessList.Add("SCDDC470BITZERSCREWHANBELL1CYCLEPREMIUM_TH_PRESS_SPGM_V331001", XProtocol.ProcessProtocol.PT_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV331.Instance());
            ProcessList.Add("SCDDC470BITZERSCREWHANBELL1CYCLEPREMIUM_TH_PRESS_SPGM_V340001", XProtocol.ProcessProtocol.PT_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV340.Instance());
            ProcessList.Add("SCDDC470SCREWHANBELL1CYCLEPREMIUM_CYRENIA_TEMPDEV_V100001", XProtocol.ProcessProtocol.PT_SCCoolerBitzerHanbell1cyclesPremium_CYRENIA_TempDev_V100.Instance());
            ProcessList.Add("SCDDC470SCREW1CYCLEPREMIUMV324001", XProtocol.ProcessProtocol.PT_SCCoolerBitzer1cyclesPremiumV324.Instance());
            ProcessList.Add("SCDDC470SCREW1CYCLEPREMIUMV327001", XProtocol.ProcessProtocol.PT_SCCoolerBitzer1cyclesPremiumCyvitixV327.Instance());
            ProcessList.Add("SCDDC470SCREW1CYCLEPREMIUMV330001", XProtocol.ProcessProtocol.PT_SCCoolerBitzer1cyclesPremiumCyvitixV330.Instance());
            ProcessList.Add("SCDDC470SCREW1CYCLEPREMIUMV340001", XProtocol.ProcessProtocol.PT_SCCoolerBitzer1cyclesPremiumCyvitixV340.Instance());
            ProcessList.Add("SCDDC470SCREW1CYCLEPREMIUMV350001", XProtocol.ProcessProtocol.PT_SCCoolerBitzer1cyclesPremiumCyvitixV350.Instance());
            ProcessList.Add("SCFENTEMEXDDC470SCREWSTEPLESSV100001", XProtocol.ProcessProtocol.PT_SCCoolerBitzerSteplessFENTEMEXV100.Instance());
            ProcessList.Add("SCDDC400RKILPHPV440001", XProtocol.ProcessProtocol.PT_SCCoolerBitzerPellaRix_LP_HP_V440.Instance());
            // V551 reuses the V440 PellaRix LP/HP handler.
            ProcessList.Add("SCDDC400RKILPHPV551001", XProtocol.ProcessProtocol.PT_SCCoolerBitzerPellaRix_LP_HP_V440.Instance());
            // The two multi 2-cycle codes, V100 and V110, map to two pressure handler types. The
            // 34-cycle and 4-cycle multi keys after them are separate families.
            ProcessList.Add("SCDDC472SCREWMULTI2CYCLEV100001", XProtocol.ProcessProtocol.PT_SCCoolerMulti2cyclesPressureV100.Instance());
            ProcessList.Add("SCDDC472SCREWMULTI2CYCLEV110001", XProtocol.ProcessProtocol.PT_SCCoolerMulti2cyclesPressureV110.Instance());
            ProcessList.Add("SCDDC470SCREW34CYCLEMULTIV103001", XProtocol.ProcessProtocol.PT_SCCoolerBitzer34cyclesMultiCyvitixV103.Instance());
            ProcessList.Add("SCDDC470SCREW4CYCLEMULTIV123001", XProtocol.ProcessProtocol.PT_SCCoolerBitzer4cyclesMultiV123.Instance());
            ProcessList.Add("SCDDC470SCREW4CYCLEMULTIV133001", XProtocol.ProcessProtocol.PT_SCCoolerBitzer4cyclesMultiV133.Instance());
            #endregion SC SCRew

            #region SC SCRew
            // This region holds a single entry. A region with one line still folds the same way
            // and has no effect at run time.
            ProcessList.Add("SCDDC470HANBELL1CYCLE_TH_PRESS_NTC_V111001", XProtocol.ProcessProtocol.PT_SCCoolerHanbell1cyclesTempPressNTCV111.Instance());
            #endregion SC SCRew

            #region HV HVAC
            // HVDDC470V125001 is the only entry in this HV block. It maps to a handler whose name
            // adds a Pressure part that the key does not show.
            ProcessList.Add("HVDDC470V125001", XProtocol.ProcessProtocol.PT_HVACDDC470V125_Pressure.Instance());
            #endregion HV HVAC

            #region RP RCU
            ProcessList.Add("RPCDDC201V251001", XProtocol.ProcessProtocol.PT_RPCDDC201V251_DP.Instance());
            #endregion RP RCU

            #region DS DualController
            ProcessList.Add("DSDDC470V100001", XProtocol.ProcessProtocol.PT_DualScrewV100.Instance());
            #endregion DS DualController


            // STEPLESS2STEP V100 and V110 share one handler type, so both controller codes reach
            // the same code.
            ProcessList.Add("SCDDC470STEPLESS2STEPV100001", XProtocol.ProcessProtocol.PT_SCStepless2StepIntegratedV100.Instance());
            ProcessList.Add("SCDDC470STEPLESS2STEPV110001", XProtocol.ProcessProtocol.PT_SCStepless2StepIntegratedV100.Instance());

            ProcessList.Add("ACDDC470PREMIUMV125001", XProtocol.ProcessProtocol.PT_AirConPremiumV125.Instance());
            // Several families are mixed in this run: a premium air conditioner, RPC codes, a
            // three-point UC400R code, a drain pump and a UCSS3301L WD code. Each has its own
            // handler.
            ProcessList.Add("RPCDDC201V247001", XProtocol.ProcessProtocol.PT_RCUDDC201V247.Instance()); ;
            ProcessList.Add("RPCDDC201KITECHOBLEVOINDIAV100001", XProtocol.ProcessProtocol.PT_RCUDDC201PellaRixOblevoSelriLixV100.Instance());
            ProcessList.Add("RPCDDC530CRV101001", XProtocol.ProcessProtocol.PT_RPCDDC530CLEANROOMV101.Instance());            
            ProcessList.Add("UC400RTHC3POINTV300001", XProtocol.ProcessProtocol.PT_UCTHC3PV30.Instance());
            ProcessList.Add("DPDDC400RV240001", XProtocol.ProcessProtocol.PT_DRAINPUMPV24.Instance());
            ProcessList.Add("UCSS3301LWDV200001", XProtocol.ProcessProtocol.PT_UCDWSS3301L_V20.Instance());






            ProcessList.Add("BRDDC470GARNOTIXV116001", XProtocol.ProcessProtocol.PT_BRDDC470V116.Instance());
            // The Garnotix codes pair up: V116 and V117 share one handler, and V118 and V119 share
            // another.
            ProcessList.Add("BRDDC470GARNOTIXV117001", XProtocol.ProcessProtocol.PT_BRDDC470V116.Instance());
            ProcessList.Add("BRDDC470GARNOTIXV118001", XProtocol.ProcessProtocol.PT_BRDDC470V118.Instance());
            ProcessList.Add("BRDDC470GARNOTIXV119001", XProtocol.ProcessProtocol.PT_BRDDC470V118.Instance());

            // The GARNOTIX V200 and COILTYPE V200 keys map to different handler types, even though
            // both are DDC470 V200 codes.
            ProcessList.Add("BRDDC470GARNOTIXV200001", XProtocol.ProcessProtocol.PT_BRDDC470V20.Instance());
            ProcessList.Add("BRDDC470COILTYPEV200001", XProtocol.ProcessProtocol.PT_BRCOILTYPEDDC470V20.Instance());

            // Every COILTYPE code from V202 to V250 has its own handler type whose name ends in
            // the same digits. None of them shares a handler.
            ProcessList.Add("BRDDC470COILTYPEV202001", XProtocol.ProcessProtocol.PT_BRCOILTYPEDDC470V202.Instance());
            ProcessList.Add("BRDDC470COILTYPEV210001", XProtocol.ProcessProtocol.PT_BRCOILTYPEDDC470V210.Instance());
            ProcessList.Add("BRDDC470COILTYPEV222001", XProtocol.ProcessProtocol.PT_BRCOILTYPEDDC470V222.Instance());
            ProcessList.Add("BRDDC470COILTYPEV223001", XProtocol.ProcessProtocol.PT_BRCOILTYPEDDC470V223.Instance());
            ProcessList.Add("BRDDC470COILTYPEV230001", XProtocol.ProcessProtocol.PT_BRCOILTYPEDDC470V230.Instance());
            ProcessList.Add("BRDDC470COILTYPEV231001", XProtocol.ProcessProtocol.PT_BRCOILTYPEDDC470V231.Instance());
            ProcessList.Add("BRDDC470COILTYPEV232001", XProtocol.ProcessProtocol.PT_BRCOILTYPEDDC470V232.Instance());
            ProcessList.Add("BRDDC470COILTYPEV240001", XProtocol.ProcessProtocol.PT_BRCOILTYPEDDC470V240.Instance());
            ProcessList.Add("BRDDC470COILTYPEV250001", XProtocol.ProcessProtocol.PT_BRCOILTYPEDDC470V250.Instance());            

            ProcessList.Add("TWDDC201V100001", XProtocol.ProcessProtocol.PT_3waysGarnotixV10.Instance());
            // AH codes. The key and handler wording often differ: AHDDC470VMANOA100001 maps to a
            // HitPump DDC470 V100 type whose name does not contain VMANOA.
            ProcessList.Add("AHDDC470V320001", XProtocol.ProcessProtocol.PT_AirSourceHeatPump_DDC470_V320.Instance());
            ProcessList.Add("AHDDC470VMANOA100001", XProtocol.ProcessProtocol.PT_AHHitPumpDDC470DormetecV100.Instance());
            // SSTECH 110 and SSTECH 120 get separate handler types, even though their keys have no
            // V before the digits.
            ProcessList.Add("AHDDC470SSTECH110001", XProtocol.ProcessProtocol.PT_AHHitPumpDDC470SSTECHV110.Instance());
            ProcessList.Add("AHDDC470SSTECH120001", XProtocol.ProcessProtocol.PT_AHHitPumpDDC470SSTECHV120.Instance());
            ProcessList.Add("AHDDC201THSENSORDEHUMIV100001", XProtocol.ProcessProtocol.PT_AHDDC201THSensorDehumiV100.Instance());
            ProcessList.Add("AHDDC201V150001", XProtocol.ProcessProtocol.PT_AHDDC201V150.Instance());
            ProcessList.Add("HRDDC470JAEWOOV130001", XProtocol.ProcessProtocol.PT_RHRendarix_DDC470_V130.Instance());
            // Two Rendarix codes share the V130 handler.
            ProcessList.Add("HRDDC470JAEWOOV140001", XProtocol.ProcessProtocol.PT_RHRendarix_DDC470_V130.Instance());
            ProcessList.Add("BRDDC470EASYPLUSONEV131001", XProtocol.ProcessProtocol.PT_BRDryerDDC470EasyPlusOne_V131.Instance());
            ProcessList.Add("BRDDC470GARNOTIXBC14V102001", XProtocol.ProcessProtocol.PT_BRDDC470BC14V102.Instance());
            ProcessList.Add("BRDDC470UCV102001", XProtocol.ProcessProtocol.PT_BRDDC470UCV102.Instance());
            ProcessList.Add("AHDDC470VDEIL140001", XProtocol.ProcessProtocol.PT_AHHitPumpDDC470DraritoV140.Instance());
            ProcessList.Add("AHDDC470VDEIL151001", XProtocol.ProcessProtocol.PT_AHHitPumpDDC470DraritoV151.Instance());
            // CHSS3301V180001 is a chiller code registered far from the chiller region. It maps to
            // its own SS3301 V18 handler.
            ProcessList.Add("CHSS3301V180001", XProtocol.ProcessProtocol.PT_ChillerSS3301V18.Instance());



            // TIC2M codes. Plain, OEM, DUAL and DUALS each map to a separate handler type.
            ProcessList.Add("TIC2MV110001", XProtocol.ProcessProtocol.PT_TIC2M_V11.Instance());
            ProcessList.Add("TIC2MGAYOONOEMV100001", XProtocol.ProcessProtocol.PT_TIC2M_IXLETRO_OEM_V100.Instance());
            ProcessList.Add("TIC2MDUALV110001", XProtocol.ProcessProtocol.PT_TIC2M_Dual_V11.Instance());
            ProcessList.Add("TIC2MDUALSV110001", XProtocol.ProcessProtocol.PT_TIC2M_Dual_SV11.Instance());

            // TIC4M V100, V130 and V150 all use PT_TIC4M_V10, while V180, V300 and V310 each have
            // their own. The COOLMAX V110 key has a separate handler as well.
            ProcessList.Add("TIC4MV100001", XProtocol.ProcessProtocol.PT_TIC4M_V10.Instance());
            ProcessList.Add("TIC4MCOOLMAXV110001", XProtocol.ProcessProtocol.PT_TIC4MCOOLMAX_V110.Instance());
            ProcessList.Add("TIC4MV130001", XProtocol.ProcessProtocol.PT_TIC4M_V10.Instance());
            ProcessList.Add("TIC4MV150001", XProtocol.ProcessProtocol.PT_TIC4M_V10.Instance());
            ProcessList.Add("TIC4MV180001", XProtocol.ProcessProtocol.PT_TIC4M_V18.Instance());
            ProcessList.Add("TIC4MV300001", XProtocol.ProcessProtocol.PT_TIC4M_V30.Instance());
            ProcessList.Add("TIC4MV310001", XProtocol.ProcessProtocol.PT_TIC4M_V31.Instance());
            ProcessList.Add("TICTHIC4MV100001", XProtocol.ProcessProtocol.PT_THIC4M_V10.Instance());
            ProcessList.Add("RPCDDC201KITECHGNUV100001", XProtocol.ProcessProtocol.PT_RCUDDC201KITECHGNUV100.Instance());

            // The individual control codes V100 and V110 each have a handler, named V10 and V11.
            ProcessList.Add("UC400RINDIVIDUALCONTROLV100001", XProtocol.ProcessProtocol.PT_UCIndividualControlV10.Instance());
            ProcessList.Add("UC400RINDIVIDUALCONTROLV110001", XProtocol.ProcessProtocol.PT_UCIndividualControlV11.Instance());


            // DUAL V120 and V124 share the V12 handler; V130 and V150 have their own.
            ProcessList.Add("UC400RDUALV120001", XProtocol.ProcessProtocol.PT_UC400RDUALControlV12.Instance());
            ProcessList.Add("UC400RDUALV124001", XProtocol.ProcessProtocol.PT_UC400RDUALControlV12.Instance());
            ProcessList.Add("UC400RDUALV130001", XProtocol.ProcessProtocol.PT_UC400RDUALControlV13.Instance());
            ProcessList.Add("UC400RDUALV150001", XProtocol.ProcessProtocol.PT_UC400RDUALControlV15.Instance());


            // The CO2 vent control codes V140, V150 and V151 each have a handler. The two CO2
            // LICENSE keys, V100 and V103, also map to separate types, unrelated to the license
            // family in the HV region.
            ProcessList.Add("HVDDC470CO2V140001", XProtocol.ProcessProtocol.PT_HVACCO2VentCtrl_DDC470_V140.Instance());
            ProcessList.Add("HVDDC470CO2V150001", XProtocol.ProcessProtocol.PT_HVACCO2VentCtrl_DDC470_V150.Instance());
            ProcessList.Add("HVDDC470CO2V151001", XProtocol.ProcessProtocol.PT_HVACCO2VentCtrl_DDC470_V151.Instance());
            ProcessList.Add("HVDDC470CO2LICENSEV100001", XProtocol.ProcessProtocol.PT_HVACCO2License_DDC470_V100.Instance());
            ProcessList.Add("HVDDC470CO2LICENSEV103001", XProtocol.ProcessProtocol.PT_HVACCO2License_DDC470_V103.Instance());


            // The state controller codes V100 and V101 map to two handler types. The MS6 key on
            // the next line is another family.
            ProcessList.Add("STDDC400RVSTATECONTROLV100001", XProtocol.ProcessProtocol.PT_StateController_V100.Instance());
            ProcessList.Add("STDDC400RVSTATECONTROLV101001", XProtocol.ProcessProtocol.PT_StateController_V101.Instance());
            ProcessList.Add("STMS6V100001", XProtocol.ProcessProtocol.PT_ST_MS6_V100.Instance());


            ProcessList.Add("UC400RTHCNTHRV100001", XProtocol.ProcessProtocol.PT_UCTHCTHRV10.Instance());
            ProcessList.Add("HCSHCE100HUMIDIFIERV190001", XProtocol.ProcessProtocol.PT_HCHumidifierV190.Instance());


            // Stepless temperature and TH codes. Each key here maps to its own handler type, and
            // the two TH keys contain underscores in their text.
            ProcessList.Add("SCDDC400STEPLESSTEMPV365001", XProtocol.ProcessProtocol.PT_SCCoolerSteplessTemperV365.Instance());
            ProcessList.Add("SCDDC470STEPLESS_TH_V222001", XProtocol.ProcessProtocol.PT_SCStepless_TH_V222.Instance());
            ProcessList.Add("SCDDC470STEPLESS_TH_V234001", XProtocol.ProcessProtocol.PT_SCStepless_TH_V234.Instance());
            ProcessList.Add("WDDDC470BUSUNGV101001", XProtocol.ProcessProtocol.PT_WDDDC470CyviTixV101.Instance());
            ProcessList.Add("WDDDC470BUSUNGV110001", XProtocol.ProcessProtocol.PT_WDDDC470CyviTixV110.Instance());
            ProcessList.Add("CHSS3301DFV101001", XProtocol.ProcessProtocol.PT_ChillerSS3301DFV101.Instance());



            ProcessList.Add("SCDDC470STEPLESS_ONLY_V100001", XProtocol.ProcessProtocol.PT_SCStepless_TEMPONLY_V100.Instance());
            ProcessList.Add("SCDDC4722CYCLEV311001", XProtocol.ProcessProtocol.PT_SCCooler2cyclesTempPressureV311.Instance());

            // The alarm board and TH observe board codes each have their own handler. The two
            // observe board versions, V100 and V101, are kept apart.
            ProcessList.Add("ABDDC400ALARMBOARDV200001", XProtocol.ProcessProtocol.PT_AlarmBoardV200.Instance());

            ProcessList.Add("TODDC478THOBSERVEV100001", XProtocol.ProcessProtocol.PT_THObserveBoard_V100.Instance());
            ProcessList.Add("TODDC478THOBSERVEV101001", XProtocol.ProcessProtocol.PT_THObserveBoard_V101.Instance());
            ProcessList.Add("TOSSN10V100001", XProtocol.ProcessProtocol.PT_SSN10_V200.Instance());

            ProcessList.Add("WDDDC470LORVATECV130001", XProtocol.ProcessProtocol.PT_WDDDC470LorvaTecV130.Instance());
            ProcessList.Add("HPDDC400RDUKSANV4000001", XProtocol.ProcessProtocol.PT_HPDDC400RSylenixV400.Instance());
            // The three DDC470 heat pump codes V103, V108 and V120 each have their own handler.
            // V108 and V120 use a different handler family name than V103.
            ProcessList.Add("HPDDC470BUSUNGV1030001", XProtocol.ProcessProtocol.PT_HPDDC470CyviTixV103.Instance());
            ProcessList.Add("HPDDC470BUSUNGV1080001", XProtocol.ProcessProtocol.PT_HPDDC470DorlarioV108.Instance());
            ProcessList.Add("HPDDC470BUSUNGV1200001", XProtocol.ProcessProtocol.PT_HPDDC470DorlarioV120.Instance());

            // ESS heat pump codes on DDC470, DDC472 and DDC478. Every key from here through the
            // HEATAIR V101 entry maps to a distinct handler type. This includes the frost-free UC
            // key placed among them, which belongs to another family.
            ProcessList.Add("HPDDC470ESSV1000001", XProtocol.ProcessProtocol.PT_ESSHP10.Instance());
            ProcessList.Add("HPDDC470ESSV1010001", XProtocol.ProcessProtocol.PT_ESSHP101.Instance());
            ProcessList.Add("HPDDC470ESSV1030001", XProtocol.ProcessProtocol.PT_ESSHP103.Instance());
            ProcessList.Add("HPDDC470ESSV5000001", XProtocol.ProcessProtocol.PT_ESSHP500.Instance());
            ProcessList.Add("HPDDC470ESSV5030001", XProtocol.ProcessProtocol.PT_ESSHP503.Instance());
            ProcessList.Add("HPDDC478ESSV1000001", XProtocol.ProcessProtocol.PT_ESSHPDDC478V100.Instance());
            ProcessList.Add("HPDDC478ESSV1110001", XProtocol.ProcessProtocol.PT_ESSHPDDC478V111.Instance());
            ProcessList.Add("HPDDC478ESSHEATTANKV1000001", XProtocol.ProcessProtocol.PT_ESSHPDDC478HEATTANKV100.Instance());
            ProcessList.Add("HPDDC478ESSHEATTANKV1040001", XProtocol.ProcessProtocol.PT_ESSHPDDC478HEATTANKV104.Instance());
            ProcessList.Add("HPDDC478ESSHEATTANKV1100001", XProtocol.ProcessProtocol.PT_ESSHPDDC478HEATTANKV110.Instance());
            // The key says DDC472 but the handler type name says DDC478. The two SUANBO versions,
            // V100 and V110, each have their own type.
            ProcessList.Add("HPDDC472ESSSUANBOV1000001", XProtocol.ProcessProtocol.PT_ESSHPDDC478SUANBOV100.Instance());
            ProcessList.Add("UCFROSTFREEV1000001", XProtocol.ProcessProtocol.PT_UCFROSTFREE_V100.Instance());
            ProcessList.Add("HPDDC472ESSSUANBOV1100001", XProtocol.ProcessProtocol.PT_ESSHPDDC478SUANBOV110.Instance());
            ProcessList.Add("HPDDC478ESSHEATAIRV1000001", XProtocol.ProcessProtocol.PT_ESSHPDDC478HEATAIRV100.Instance());
            ProcessList.Add("HPDDC478ESSHEATAIRV1010001", XProtocol.ProcessProtocol.PT_ESSHPDDC478HEATAIRV101.Instance());


            ProcessList.Add("HPDDC204EVRETROV112001", XProtocol.ProcessProtocol.PT_EVRETROHPDDC204V112.Instance());

            // Pigsty codes. The L keys V100 and V101 have their own handlers. Among the X keys,
            // V210 and V220 share the V210 type, and V300 and V301 share the V300 type.
            ProcessList.Add("UCSS3301LEVRETROPIGSTYV100001", XProtocol.ProcessProtocol.PT_GARTEVEX3301LEvreTroPigstyV100.Instance());
            ProcessList.Add("UCSS3301LEVRETROPIGSTYV101001", XProtocol.ProcessProtocol.PT_GARTEVEX3301LEvreTroPigstyV101.Instance());

            ProcessList.Add("UCSS3301XEVRETROPIGSTYV210001", XProtocol.ProcessProtocol.PT_GARTEVEXEvreTroPigstyV210.Instance());
            ProcessList.Add("UCSS3301XEVRETROPIGSTYV220001", XProtocol.ProcessProtocol.PT_GARTEVEXEvreTroPigstyV210.Instance());
            ProcessList.Add("UCSS3301XEVRETROPIGSTYV300001", XProtocol.ProcessProtocol.PT_GARTEVEXEvreTroPigstyV300.Instance());
            ProcessList.Add("UCSS3301XEVRETROPIGSTYV301001", XProtocol.ProcessProtocol.PT_GARTEVEXEvreTroPigstyV300.Instance());





            // The first two keys, one with OVERCURRENT in its text, share one handler. The two
            // FFULCU keys, the V100 one and the KTL130 one, also share a handler, while the flow
            // meter keys each have their own.
            ProcessList.Add("PWACCURA3300100001", XProtocol.ProcessProtocol.PT_Accura3300.Instance());
            ProcessList.Add("PWACCURA3300OVERCURRENT100001", XProtocol.ProcessProtocol.PT_Accura3300.Instance());
            ProcessList.Add("PWKDY_A100100", XProtocol.ProcessProtocol.PT_KDYAV100.Instance());
            ProcessList.Add("FMTMF50A100001", XProtocol.ProcessProtocol.PT_TFM50A.Instance());
            ProcessList.Add("FMLDG100001", XProtocol.ProcessProtocol.PT_LDG_Flowmeter.Instance());
            ProcessList.Add("FFULCU100100001", XProtocol.ProcessProtocol.PT_FFULCU100V100.Instance());
            ProcessList.Add("FFULCUKTL130001", XProtocol.ProcessProtocol.PT_FFULCU100V100.Instance());

            ProcessList.Add("PSSDPFV100001", XProtocol.ProcessProtocol.PT_DPSensorSDPFV100.Instance());
            ProcessList.Add("WDDDC470LORVATECMUSHROOMDRYERV151001", XProtocol.ProcessProtocol.PT_WDLorvaTecMushroomDryerV151.Instance());
            // The BFU, nitrogen pressure, repeater and pressure step keys each map to a single
            // handler used by no other key.
            ProcessList.Add("FFBFUDDC4703STEP100001", XProtocol.ProcessProtocol.PT_BFU3StepControlV100.Instance());
            ProcessList.Add("NPDDC201KITECHNSV100001", XProtocol.ProcessProtocol.PT_NitroPressurePellaRixNS_V100.Instance());
            ProcessList.Add("SHDDC470REPEATERV110001", XProtocol.ProcessProtocol.PT_SHDDC470RepeaterV110.Instance());
            ProcessList.Add("SHDDC470BITZERPRESSURESTEPV102001", XProtocol.ProcessProtocol.PT_SHDDC470BitzerPressureStepV102.Instance());
            ProcessList.Add("LCDDC470V100001", XProtocol.ProcessProtocol.PT_LCDDC470V100.Instance());
            ProcessList.Add("HVDDC470DUKSANGIMPOCO2V100001", XProtocol.ProcessProtocol.PT_HVACCO2VentCtrl_SylenixNorremex_DDC470_V100.Instance());
            ProcessList.Add("HVDDC470DUKSANGIMPOHEATPUMPCO2V100001", XProtocol.ProcessProtocol.PT_HVACCO2VentCtrl_SylenixNorremex_HeatpumpCO2_V100.Instance());
            ProcessList.Add("HVDDC470DUKSANHEATPUMPV110001", XProtocol.ProcessProtocol.PT_HVACCO2VentCtrl_Sylenix_Heatpump_V110.Instance());
            // V420 reuses the V400 Sylenix handler, which is also mapped at the earlier V400 key.
            ProcessList.Add("HPDDC400RDUKSANV4200001", XProtocol.ProcessProtocol.PT_HPDDC400RSylenixV400.Instance());
            // V422 has its own handler. The two INVERSE keys, V100 and V110, map to two separate
            // inverse handler types.
            ProcessList.Add("HPDDC400RDUKSANV4220001", XProtocol.ProcessProtocol.PT_HPDDC400RSylenixV422.Instance());
            ProcessList.Add("HPDDC400RDUKSANVINVERSE1000001", XProtocol.ProcessProtocol.PT_HPDDC400RSylenixInverse_V100.Instance());
            ProcessList.Add("HPDDC400RDUKSANVINVERSE1100001", XProtocol.ProcessProtocol.PT_HPDDC400RSylenixInverse_V110.Instance());
            // The CCDDC530 codes V100002, V210 and V230 map to storage handlers named V102, V210
            // and V230. Only this table links the V100002 key to the V102 type.
            ProcessList.Add("CCDDC530V100002", XProtocol.ProcessProtocol.PT_MushroomStorageV102.Instance());
            ProcessList.Add("CCDDC530V210001", XProtocol.ProcessProtocol.PT_MushroomStorageV210.Instance());
            ProcessList.Add("CCDDC530V230001", XProtocol.ProcessProtocol.PT_MushroomStorageV230.Instance());
            ProcessList.Add("MSDDC470GAYOONV100001", XProtocol.ProcessProtocol.PT_IXLETROMushroomStorageV100.Instance());
            ProcessList.Add("TMSGCDDDC470V100000", XProtocol.ProcessProtocol.PT_TMSGCDDDC470_V100.Instance());

            // The FCU key is the only entry of its kind and maps to its own V100 handler.
            ProcessList.Add("FCUCALTAFENV100000", XProtocol.ProcessProtocol.PT_FCU_CALTAFEN_V100.Instance());

            #region Indoor Air Quality
            // Indoor air quality codes. IAQ03 V202 and V203 share the V202 handler; every other
            // IAQ03, IAQ06, IAQ07 and IAQ07 VOC key has its own.
            ProcessList.Add("IAQ03V100000", XProtocol.ProcessProtocol.PT_IAQ03_V10.Instance());
            ProcessList.Add("IAQ03V102000", XProtocol.ProcessProtocol.PT_IAQ03_V102.Instance());
            ProcessList.Add("IAQ03V200000", XProtocol.ProcessProtocol.PT_IAQ03_V20.Instance());
            ProcessList.Add("IAQ03V202000", XProtocol.ProcessProtocol.PT_IAQ03_V202.Instance());
            ProcessList.Add("IAQ03V203000", XProtocol.ProcessProtocol.PT_IAQ03_V202.Instance());
            ProcessList.Add("IAQ03V206000", XProtocol.ProcessProtocol.PT_IAQ03_V206.Instance());
            ProcessList.Add("IAQ06V100000", XProtocol.ProcessProtocol.PT_IAQ06_V10.Instance());
            ProcessList.Add("IAQ07V100000", XProtocol.ProcessProtocol.PT_IAQ07_V10.Instance());
            ProcessList.Add("IAQ07V101000", XProtocol.ProcessProtocol.PT_IAQ07_V101.Instance());
            ProcessList.Add("IAQ07VOCV100000",XProtocol.ProcessProtocol.PT_IAQ07_VOC_V10.Instance());
            ProcessList.Add("IAQ07VOCV112000",XProtocol.ProcessProtocol.PT_IAQ07_VOC_V112.Instance());
            ProcessList.Add("GSSTGDXXV100000", XProtocol.ProcessProtocol.PT_GSSTGDXXV100.Instance());
            // The AP IAQ07 codes V100 and V104 map to their own types, separate from the plain
            // IAQ07 handlers above.
            ProcessList.Add("APIAQ07V100000", XProtocol.ProcessProtocol.PT_APIAQ07_V100.Instance());
            ProcessList.Add("APIAQ07V104000", XProtocol.ProcessProtocol.PT_APIAQ07_V104.Instance());
            #endregion

            #region Multi Purpose
            // Five fan codes, V100 through V120, share the V100 handler; only V121 has its own.
            ProcessList.Add("MUSFC5FV100000", XProtocol.ProcessProtocol.PT_MultipurposeControllerJalbebexExFan_V100.Instance());
            ProcessList.Add("MUSFC5FV110000", XProtocol.ProcessProtocol.PT_MultipurposeControllerJalbebexExFan_V100.Instance());
            ProcessList.Add("MUSFC5FV111000", XProtocol.ProcessProtocol.PT_MultipurposeControllerJalbebexExFan_V100.Instance());
            ProcessList.Add("MUSFC5FV113000", XProtocol.ProcessProtocol.PT_MultipurposeControllerJalbebexExFan_V100.Instance());
            ProcessList.Add("MUSFC5FV120000", XProtocol.ProcessProtocol.PT_MultipurposeControllerJalbebexExFan_V100.Instance());
            ProcessList.Add("MUSFC5FV121000", XProtocol.ProcessProtocol.PT_MultipurposeControllerJalbebexExFan_V121.Instance());
            // MUSFCMV100000 and MUSFCMV100001 differ only in their final digit, yet they map to
            // two different handler types. The full tail decides which handler a code gets.
            ProcessList.Add("MUSFCMV100000",  XProtocol.ProcessProtocol.PT_JalbebexFanControlController_V100.Instance());
            ProcessList.Add("MUSFCMV100001",  XProtocol.ProcessProtocol.PT_FanControlController_V100.Instance());
            ProcessList.Add("MUECFANV100001", XProtocol.ProcessProtocol.PT_ECPAN_V100.Instance());
            // The two odor detection keys also differ only in their last digit. They map to the
            // V100 and V101 handlers.
            ProcessList.Add("MUODORDETECTIONV100000", XProtocol.ProcessProtocol.PT_OdorDetection_V100.Instance());
            ProcessList.Add("MUODORDETECTIONV100001", XProtocol.ProcessProtocol.PT_OdorDetection_V101.Instance());
            // The compressor codes V111 and V200 each have their own handler type.
            ProcessList.Add("COZALSATOCOMPV111001", XProtocol.ProcessProtocol.PT_ZalsatoCompressor_V111.Instance());
            ProcessList.Add("COZALSATOCOMPV200001", XProtocol.ProcessProtocol.PT_ZalsatoCompressor_V200.Instance());
            ProcessList.Add("PTLABCOR203V100001", XProtocol.ProcessProtocol.PT_ParticleLabcoR203.Instance());
            
            // The clean room, animal breeding and other ETC keys here each map to one handler
            // type, and no other key shares these handlers.
            ProcessList.Add("CMCLEANROOMMVDV100001", XProtocol.ProcessProtocol.PT_CleanRoom_MVD_V100.Instance());
            ProcessList.Add("ANIMALBREEDINGV103001", XProtocol.ProcessProtocol.PT_AnimalBreedingRoom_MDAS_V103.Instance());
            ProcessList.Add("ETCDANFOSSAKPC351V123043", XProtocol.ProcessProtocol.PT_Danfoss_AK_PC351.Instance());
            ProcessList.Add("ETCCALNEZOHEATPUMPV100001", XProtocol.ProcessProtocol.PT_CalneZoHeatPump_V100.Instance());
            ProcessList.Add("ETCWATERLEVELCONTROLSUNGGAOEMV100001", XProtocol.ProcessProtocol.PT_WaterLevelControllerTorriMexOEMV100.Instance());
            #endregion

            #region PR Pressure Relief
            // These three keys end in an eight-digit group instead of a V version. Each handler
            // type name repeats that same group after an underscore.
            ProcessList.Add("PRMPC4HLO20210913"    , XProtocol.ProcessProtocol.PT_MPC4HLO_20210913.Instance());
            ProcessList.Add("PRMPC4HLO20170412"    , XProtocol.ProcessProtocol.PT_MPC4HLO_20170412.Instance());
            ProcessList.Add("PRDPC3HL20160317"     , XProtocol.ProcessProtocol.PT_DPC3HL_20160317.Instance());
            #endregion PR Pressure Relief

            #region IA ILLTransmitt
            //조도설비
            ProcessList.Add("IISM7700TINSOLATIONILLUMINATIONTRANSMITTERV100001", XProtocol.ProcessProtocol.PT_SRQ_ILL_TRANSMITTER_V100.Instance());
            // The illumination transmitter V110 key has its own handler, separate from the V100
            // one on the line above.
            ProcessList.Add("IISRQILLTRANSMITTERV110001", XProtocol.ProcessProtocol.PT_SRQ_ILL_TRANSMITTER_V110.Instance());

            //포토에너지환경제어설비
            ProcessList.Add("IITRANSENVIRONMENTV100001", XProtocol.ProcessProtocol.PT_SRQ_ILL_TRANSMITTER_EVRIZO_V100.Instance());
            // The environment transmitter codes V100, V101 and V110 each map to a different
            // handler type.
            ProcessList.Add("IITRANSENVIRONMENTV101001", XProtocol.ProcessProtocol.PT_SRQ_ILL_TRANSMITTER_EVRIZO_V101.Instance());
            ProcessList.Add("IITRANSENVIRONMENTV110001", XProtocol.ProcessProtocol.PT_SRQ_ILL_TRANSMITTER_EVRIZO_V110.Instance());
            #endregion IA ILLTransmitt

            #region RS LORA RF
            // The RF codes V100 and V101 each have their own handler.
            ProcessList.Add("RSSTRF01V100001", XProtocol.ProcessProtocol.PT_ST_RF_01_V100.Instance());
            ProcessList.Add("RSSTRF01V101001", XProtocol.ProcessProtocol.PT_ST_RF_01_V101.Instance());
            #endregion RS LORA RF

            #region MD MU_DDC400_U04
            // The 4706S codes V100 and V110 each have a handler. The region label names a
            // different model than the keys; the compiler ignores region labels.
            ProcessList.Add("UCDDC4706SV100001", XProtocol.ProcessProtocol.PT_UCDDC4706SV100.Instance());
            ProcessList.Add("UCDDC4706SV110001", XProtocol.ProcessProtocol.PT_UCDDC4706SV110.Instance());

            #endregion MD MU_DDC400_U04

            #region EolD MU_PixelStanDard4
            // 4704S codes: the V110 handler covers V110 and V115, while V100, V105 and V120 have
            // their own.
            ProcessList.Add("UCDDC4704SV100001", XProtocol.ProcessProtocol.PT_UCDDC4704SV100.Instance());
            ProcessList.Add("UCDDC4704SV105001", XProtocol.ProcessProtocol.PT_UCDDC4704SV105.Instance());
            ProcessList.Add("UCDDC4704SV110001", XProtocol.ProcessProtocol.PT_UCDDC4704SV110.Instance());
            ProcessList.Add("UCDDC4704SV115001", XProtocol.ProcessProtocol.PT_UCDDC4704SV110.Instance());
            ProcessList.Add("UCDDC4704SV120001", XProtocol.ProcessProtocol.PT_UCDDC4704SV120.Instance());

            #endregion EolD MU_PixelStanDard4
            #region ETC 기타동시운용 TELTEZAVersion
            // From here on the handler types are written without the XProtocol.ProcessProtocol
            // prefix. They have to be reachable through the namespaces in scope, such as the using
            // directive for XProtocol.ProcessProtocol at the top of the file.
            ProcessList.Add("ETCELVEVIADDC400DUALV150001", PT_ElveviaDualv150.Instance());
            ProcessList.Add("ETCELVEVIADDC400SINGLEV800001", PT_ElveviaSinglev800.Instance());
            ProcessList.Add("ETCBRARANIAV100001", PT_BraraNiaV100.Instance());
            ProcessList.Add("ETCBRARANIAV110001", PT_BraraNiaV110.Instance());
            ProcessList.Add("ETCTHCOSENSORV100001", PT_STHC250V100.Instance());
            ProcessList.Add("ETPELBEVIAV100001", PT_PELBEVIAV100.Instance());
            ProcessList.Add("ETHANYOUNGV100001", PT_HANYOUNGV100.Instance());
            ProcessList.Add("ETELTLGV100001", PT_ELTLGAIRCONV100.Instance());
            ProcessList.Add("ETGAYOOONTANKSYSTEMV100001", PT_IXLETRO_ConcentrateTankSystem_V100.Instance());
            ProcessList.Add("ETCARRIERINVERTERCHILLERV100001", PT_Carrier_Invert_Chiller_V100.Instance());
            ProcessList.Add("ETCONOTECDSFOXTP10V10000", PT_Conotec_DSFOX_TP10_V100.Instance());
            ProcessList.Add("SCSEWONSCREW100001", PT_SCSEWONSCREW100001.Instance());
            ProcessList.Add("ETCAUTOHEATTANKCONTROLLERV100001", PT_HeatStorageTank_V100.Instance());
            ProcessList.Add("ETDDC530ECOENERDIGMV113001", PT_DDC530_ECOENRDIGM_V113.Instance());
            ProcessList.Add("ETKIMCHIDDC400RV100001", PT_SolralinKimchi_V100.Instance());
            ProcessList.Add("ETCKORFNCSTEAMV101001", PT_KORFNCSTEAM_V100.Instance());
            ProcessList.Add("ETCKORFNCSTEAMUIV101001", PT_KORFNCSTEAMUI_V100.Instance());
            
            // The pump key's text and its handler type name share no words. Only this table
            // connects the two.
            ProcessList.Add("ETCPUMPELVITRAV100001", PT_PUMP_WELRERIO_V100.Instance());
            ProcessList.Add("ETCOBRORIOV100001", PT_OBRORIO_V100.Instance());
            ProcessList.Add("ETCSELRALOR2V103001", PT_SELRALOR2_V103.Instance());
            // ETRK110CDUV365001 maps to PT_ET_Rack110CDUV365, a different type from the one the
            // RK110CDU V365 key uses. The two codes are therefore handled separately.
            ProcessList.Add("ETRK110CDUV365001", PT_ET_Rack110CDUV365.Instance());
            ProcessList.Add("ETLGINVERTERCHILLERV100001", PT_LGINVERTERCHILLERV_V100.Instance());
            ProcessList.Add("ETLGAIRCONV100001", PT_LGAIRCONV100.Instance());
            // V113 reuses the SELRALOR2 V103 handler.
            ProcessList.Add("ETCSELRALOR2V113001", PT_SELRALOR2_V103.Instance());
            // The fan dryer V112 key maps to a handler used only here.
            ProcessList.Add("ETCDDC400RFANV112001", PT_FANDRYER_V112.Instance());
            // The two ET DDC470 codes, V101 and V110, map to two types whose names end in V101 and
            // V110. They are the last entries this method adds.
            ProcessList.Add("ETDDC470BUSUNGV101001", PT_ET_CYVITIX_V101.Instance());

            ProcessList.Add("ETDDC470BUSUNGV110001", PT_ET_CYVITIX_V110.Instance());

            #endregion ETC 기타동시운용 TELTEZAVersion
        }
        #endregion
    }
}

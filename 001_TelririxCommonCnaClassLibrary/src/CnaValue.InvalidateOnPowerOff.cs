/*
 * Marks the camera-head state held by CnaValue as not valid when power is reported off. With
 * on_off false, one protected method goes through the reference-signal flags, head and cable
 * information, paint adjustments, file-memory data, lens, shutter, HDR and monitor indicators.
 * Most items are handled the same way: the current value is read, Valid(false) is called on it,
 * and the result is written back to the same member. The reference-signal flags and the two store
 * flags are assigned literals instead. Arrays of names and statuses are cleared element by element
 * and then assigned back whole. A call with on_off true changes nothing.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Telririx.Common.CnaClassLibrary
{
    /// <summary>
    /// カメラ設定値・インジケータ示値を管理するクラス
    /// </summary>
    public partial class CnaValue : INotifyPropertyChanged
    {
        //--- CAM電源OFFで無効化する項目を一括で実施する ---
        protected void InvalidateCamPwOff(bool on_off)
        {
            // Only the power-off case does any work. With on_off true the whole body is skipped,
            // so a caller may pass either state. Nothing in this method marks a value valid again.
            if (!on_off)
            {
                //基本参照信号
                this.BcfPal = false;
                // The Bcf flags are set to plain false, BcfFrameFreq to 0 and BroadcastFormat to
                // the undefined format, rather than going through Valid. After power-off they
                // therefore hold ordinary false and 0 values, with no separate invalid mark.
                this.BcfHd = false;
                this.BcfEcsSEvsNew = false;
                this.BcfFreq1000 = false;
                // BcfFrameFreq is the only numeric item reset in this group, and it goes to 0.
                this.BcfFrameFreq = 0;
                this.BcfProgressive = false;
                this.BcfH540 = false;
                this.BroadcastFormat = CHU_BloadCastFormatType.BCF_UNDEFINITION;   // 基準信号の応答の前と同じ

                //アクセサリー情報
                this.ExtModelCode = ExtModelCode.Valid(false);

                //カメラヘッド情報
                this.ChuName = ChuName.Valid(false);
                // This shows the pattern used from here to the end, as with ExtModelCode and
                // ChuName above: the member is read, Valid(false) is called on it, and its return
                // value replaces the member. If Valid returns a changed copy, the write-back is
                // what keeps the change. If Valid changes the object in place, the assignment
                // stores the same object again. In both cases the member ends up as whatever Valid
                // returned.
                this.ChuCameraNo = ChuCameraNo.Valid(false);

                //カメラヘッドステータス
                this.ChuDiagnosisStatus = ChuDiagnosisStatus.Valid(false);

                //カメラヘッドケーブル情報
                this.ChuCableDiagnosisStatus = ChuCableDiagnosisStatus.Valid(false);
                // The optical and reflection levels of the head cable are cleared in the same pass
                // as the cable diagnosis status. None of the three keeps a valid mark after
                // power-off.
                this.ChuOpticalLevel = ChuOpticalLevel.Valid(false);
                this.ChuReflectionLevel = ChuReflectionLevel.Valid(false);

                //カメラヘッドリソース情報
                this.ChuSystemSoftVersion = ChuSystemSoftVersion.Valid(false);
                // Serial number and software version are cleared here as well, together with both
                // operation-hour counters. Like the adjustment values below, they carry the
                // invalid mark until something sets them again.
                this.ChuSystemSerialNo = ChuSystemSerialNo.Valid(false);
                this.ChuOperaitonHours = ChuOperaitonHours.Valid(false);
                this.ChuAnOperaitonHours = ChuAnOperaitonHours.Valid(false);

                //初期化
                this.BlackR = BlackR.Valid(false);
                // Black levels are cleared per channel R, G and B, plus Master, and then the ABB
                // item. Each channel is its own member, so an item added to this group needs its
                // own line to be cleared.
                this.BlackG = BlackG.Valid(false);
                this.BlackB = BlackB.Valid(false);
                this.BlackMaster = BlackMaster.Valid(false);
                this.BlackABB = BlackABB.Valid(false);

                // The white group has the four level members, then the two colour-temperature
                // items and the AWB and ATW flags: eight lines in all.
                this.WhiteR = WhiteR.Valid(false);
                this.WhiteG = WhiteG.Valid(false);
                this.WhiteB = WhiteB.Valid(false);
                this.WhiteMaster = WhiteMaster.Valid(false);
                this.WhiteColortempBalance = WhiteColortempBalance.Valid(false);
                this.WhiteColortempCTemp = WhiteColortempCTemp.Valid(false);
                this.WhiteAWB = WhiteAWB.Valid(false);
                this.WhiteATWOn = WhiteATWOn.Valid(false);

                // Flare follows the same R, G, B, Master layout and ends with its on flag.
                this.FlareR = FlareR.Valid(false);
                this.FlareG = FlareG.Valid(false);
                this.FlareB = FlareB.Valid(false);
                this.FlareMaster = FlareMaster.Valid(false);
                this.FlareOn = FlareOn.Valid(false);

                //画質追加機能調整
                this.DetailLevel = DetailLevel.Valid(false);
                // The standard detail items and the Detail4K_ items are separate members. Clearing
                // one group does not touch the other, so both are listed here.
                this.DetailLimiter = DetailLimiter.Valid(false);
                this.DetailCrispening = DetailCrispening.Valid(false);
                this.DetailLevelDep = DetailLevelDep.Valid(false);
                this.DetailHvRatio = DetailHvRatio.Valid(false);
                this.DetailFrequency = DetailFrequency.Valid(false);
                this.DetailMixRatio = DetailMixRatio.Valid(false);
                this.DetailDetailComb = DetailDetailComb.Valid(false);
                this.DetailWLimiter = DetailWLimiter.Valid(false);
                this.DetailBLimiter = DetailBLimiter.Valid(false);
                this.DetailFine = DetailFine.Valid(false);
                this.DetailKneeAperture = DetailKneeAperture.Valid(false);
                this.DetailLevelDepOn = DetailLevelDepOn.Valid(false);
                this.DetailOn = DetailOn.Valid(false);
                this.DetailKneeApertureOn = DetailKneeApertureOn.Valid(false);
                this.DetailFineDetailOn = DetailFineDetailOn.Valid(false);
                this.DetailMainResolution = DetailMainResolution.Valid(false);
                this.Detail4K_Level = Detail4K_Level.Valid(false);
                this.Detail4K_Limiter = Detail4K_Limiter.Valid(false);
                this.Detail4K_Crispening = Detail4K_Crispening.Valid(false);
                this.Detail4K_LevelDepend = Detail4K_LevelDepend.Valid(false);

                // Skin detail has seven items per channel (level, phase, width, saturation, auto
                // hue, gate on, skin detail on) for channels 1 to 3. With 3 channels that is 21
                // lines. Five shared items follow (skin detail on, natural, zoom link on, tele,
                // wide), for 26 in total.
                this.Skindetail1Level = Skindetail1Level.Valid(false);
                this.Skindetail2Level = Skindetail2Level.Valid(false);
                this.Skindetail3Level = Skindetail3Level.Valid(false);
                this.Skindetail1Phase = Skindetail1Phase.Valid(false);
                this.Skindetail2Phase = Skindetail2Phase.Valid(false);
                this.Skindetail3Phase = Skindetail3Phase.Valid(false);
                this.Skindetail1Width = Skindetail1Width.Valid(false);
                this.Skindetail2Width = Skindetail2Width.Valid(false);
                this.Skindetail3Width = Skindetail3Width.Valid(false);
                this.Skindetail1Saturation = Skindetail1Saturation.Valid(false);
                this.Skindetail2Saturation = Skindetail2Saturation.Valid(false);
                this.Skindetail3Saturation = Skindetail3Saturation.Valid(false);
                this.Skindetail1AutoHueCh = Skindetail1AutoHueCh.Valid(false);
                this.Skindetail2AutoHueCh = Skindetail2AutoHueCh.Valid(false);
                this.Skindetail3AutoHueCh = Skindetail3AutoHueCh.Valid(false);
                this.Skindetail1GateChOn = Skindetail1GateChOn.Valid(false);
                this.Skindetail2GateChOn = Skindetail2GateChOn.Valid(false);
                this.Skindetail3GateChOn = Skindetail3GateChOn.Valid(false);
                this.Skindetail1SkinDetailChOn = Skindetail1SkinDetailChOn.Valid(false);
                this.Skindetail2SkinDetailChOn = Skindetail2SkinDetailChOn.Valid(false);
                this.Skindetail3SkinDetailChOn = Skindetail3SkinDetailChOn.Valid(false);
                this.SkindetailSkinDetailOn = SkindetailSkinDetailOn.Valid(false);
                this.SkindetailNaturalSkinDetailOn = SkindetailNaturalSkinDetailOn.Valid(false);
                this.SkindetailZoomLinkOn = SkindetailZoomLinkOn.Valid(false);
                this.SkindetailZoomLinkTele = SkindetailZoomLinkTele.Valid(false);
                this.SkindetailZoomLinkWide = SkindetailZoomLinkWide.Valid(false);

                //ガンマ（マスターガンマ）
                this.GammaStep = GammaStep.Valid(false);
                // The master gamma group clears the step, the R, G, B and Master values and the on
                // flag.
                this.GammaR = GammaR.Valid(false);
                this.GammaG = GammaG.Valid(false);
                this.GammaB = GammaB.Valid(false);
                this.GammaMaster = GammaMaster.Valid(false);
                this.GammaOn = GammaOn.Valid(false);

                //ブラックガンマ
                this.BlackgammaR = BlackgammaR.Valid(false);
                // Black gamma clears the same R, G, B, Master layout, then its on flag and
                // RgbRange.
                this.BlackgammaG = BlackgammaG.Valid(false);
                this.BlackgammaB = BlackgammaB.Valid(false);
                this.BlackgammaMaster = BlackgammaMaster.Valid(false);
                this.BlackgammaOn = BlackgammaOn.Valid(false);
                this.BlackgammaRgbRange = BlackgammaRgbRange.Valid(false);

                // KneeMaxOn sits between the black gamma and knee groups and is cleared in the
                // same way as its neighbours.
                this.KneeMaxOn = KneeMaxOn.Valid(false);

                //ニー
                this.KneeOn = KneeOn.Valid(false);
                // Knee point and knee slope each have R, G, B and Master members, giving 8 lines.
                // The auto knee, soft knee and knee saturation items follow.
                this.KneepointR = KneepointR.Valid(false);
                this.KneepointG = KneepointG.Valid(false);
                this.KneepointB = KneepointB.Valid(false);
                this.KneepointMaster = KneepointMaster.Valid(false);
                this.KneeslopeR = KneeslopeR.Valid(false);
                this.KneeslopeG = KneeslopeG.Valid(false);
                this.KneeslopeB = KneeslopeB.Valid(false);
                this.KneeslopeMaster = KneeslopeMaster.Valid(false);
                this.AutoKneeOn = AutoKneeOn.Valid(false);
                this.AutoKneePointLimit = AutoKneePointLimit.Valid(false);
                this.AutoKneeAdaptiveOn = AutoKneeAdaptiveOn.Valid(false);
                this.AutoKneeSlope = AutoKneeSlope.Valid(false);
                this.SoftKneeOn = SoftKneeOn.Valid(false);
                this.SoftKneeRadius = SoftKneeRadius.Valid(false);
                this.KneeSatOn = KneeSatOn.Valid(false);
                this.KneeSat = KneeSat.Valid(false);

                //フルマトリックス
                this.MatrixRG = MatrixRG.Valid(false);
                // The six cross terms RG, GB, BR, RB, GR and BG are separate members, each cleared
                // on its own, followed by the gate phase.
                this.MatrixGB = MatrixGB.Valid(false);
                this.MatrixBR = MatrixBR.Valid(false);
                this.MatrixRB = MatrixRB.Valid(false);
                this.MatrixGR = MatrixGR.Valid(false);
                this.MatrixBG = MatrixBG.Valid(false);
                this.MatrixGatePhase = MatrixGatePhase.Valid(false);

                // Hue and saturation exist for entries 1 to 16, giving 16 + 16 = 32 lines. After
                // them come seven on or mode items for the matrix and then AdaptiveMatrixLevel.
                this.Matrix1Hue = Matrix1Hue.Valid(false);
                this.Matrix2Hue = Matrix2Hue.Valid(false);
                this.Matrix3Hue = Matrix3Hue.Valid(false);
                this.Matrix4Hue = Matrix4Hue.Valid(false);
                this.Matrix5Hue = Matrix5Hue.Valid(false);
                this.Matrix6Hue = Matrix6Hue.Valid(false);
                this.Matrix7Hue = Matrix7Hue.Valid(false);
                this.Matrix8Hue = Matrix8Hue.Valid(false);
                this.Matrix9Hue = Matrix9Hue.Valid(false);
                this.Matrix10Hue = Matrix10Hue.Valid(false);
                this.Matrix11Hue = Matrix11Hue.Valid(false);
                this.Matrix12Hue = Matrix12Hue.Valid(false);
                this.Matrix13Hue = Matrix13Hue.Valid(false);
                this.Matrix14Hue = Matrix14Hue.Valid(false);
                this.Matrix15Hue = Matrix15Hue.Valid(false);
                this.Matrix16Hue = Matrix16Hue.Valid(false);
                this.Matrix1Saturation = Matrix1Saturation.Valid(false);
                this.Matrix2Saturation = Matrix2Saturation.Valid(false);
                this.Matrix3Saturation = Matrix3Saturation.Valid(false);
                this.Matrix4Saturation = Matrix4Saturation.Valid(false);
                this.Matrix5Saturation = Matrix5Saturation.Valid(false);
                this.Matrix6Saturation = Matrix6Saturation.Valid(false);
                this.Matrix7Saturation = Matrix7Saturation.Valid(false);
                this.Matrix8Saturation = Matrix8Saturation.Valid(false);
                this.Matrix9Saturation = Matrix9Saturation.Valid(false);
                this.Matrix10Saturation = Matrix10Saturation.Valid(false);
                this.Matrix11Saturation = Matrix11Saturation.Valid(false);
                this.Matrix12Saturation = Matrix12Saturation.Valid(false);
                this.Matrix13Saturation = Matrix13Saturation.Valid(false);
                this.Matrix14Saturation = Matrix14Saturation.Valid(false);
                this.Matrix15Saturation = Matrix15Saturation.Valid(false);
                this.Matrix16Saturation = Matrix16Saturation.Valid(false);
                this.MatrixGateOn = MatrixGateOn.Valid(false);
                this.MatrixPresetMatrix = MatrixPresetMatrix.Valid(false);
                this.MatrixMltMatrixOn = MatrixMltMatrixOn.Valid(false);
                this.MatrixPresetMatrixOn = MatrixPresetMatrixOn.Valid(false);
                this.MatrixUserMatrixOn = MatrixUserMatrixOn.Valid(false);
                this.MatrixMatrixOn = MatrixMatrixOn.Valid(false);
                this.MatrixAdaptiveMatrixOn = MatrixAdaptiveMatrixOn.Valid(false);
                this.AdaptiveMatrixLevel = AdaptiveMatrixLevel.Valid(false);

                //VDモジュレーター
                this.VModSawR = VModSawR.Valid(false);
                // The VMod saw values use the R, G, B, Master layout with an on flag.
                this.VModSawG = VModSawG.Valid(false);
                this.VModSawB = VModSawB.Valid(false);
                this.VModSawMaster = VModSawMaster.Valid(false);
                this.VModSawOn = VModSawOn.Valid(false);

                //飽和度可変機能（彩度制御）
                this.SaturationChuSat = SaturationChuSat.Valid(false);
                // Saturation clears the value, its on flag and ChuSaturationEnable together.
                this.SaturationChuSatOn = SaturationChuSatOn.Valid(false);
                this.ChuSaturationEnable = ChuSaturationEnable.Valid(false);

                //ガンマテーブル
                this.GammatableType = GammatableType.Valid(false);
                // The gamma table type and all four table selections are cleared, not only the one
                // the type points to.
                this.GammatableStandard = GammatableStandard.Valid(false);
                this.GammatableSpecial = GammatableSpecial.Valid(false);
                this.GammatableHyper = GammatableHyper.Valid(false);
                this.GammatableUser = GammatableUser.Valid(false);

                //ホワイトクリップ
                this.WhiteclipR = WhiteclipR.Valid(false);
                // White clip follows the R, G, B, Master and on layout.
                this.WhiteclipG = WhiteclipG.Valid(false);
                this.WhiteclipB = WhiteclipB.Valid(false);
                this.WhiteclipMaster = WhiteclipMaster.Valid(false);
                this.WhiteclipOn = WhiteclipOn.Valid(false);

                //スムースベール(低域彩度)
                this.LowkeysatOn = LowkeysatOn.Valid(false);
                // The low-key saturation on flag, range and level are all cleared.
                this.LowkeysatRange = LowkeysatRange.Valid(false);
                this.LowkeysatLevel = LowkeysatLevel.Valid(false);

                //カラーコレクター
                this.CcsLevel = CcsLevel.Valid(false);
                // The colour corrector clears its level and on flag.
                this.CcsOn = CcsOn.Valid(false);

                //ノイズサプレッサー
                this.NsLevel = NsLevel.Valid(false);
                // The noise suppressor clears its level and on flag.
                this.NsOn = NsOn.Valid(false);

                //ファイルメモリーおよびテスト
                this.ModeVfpwOn = ModeVfpwOn.Valid(false);
                // The six test flags ModeTest1On to ModeTest6On are separate members. They are
                // cleared along with the VF power, close and level items.
                this.ModeTest1On = ModeTest1On.Valid(false);
                this.ModeTest2On = ModeTest2On.Valid(false);
                this.ModeTest3On = ModeTest3On.Valid(false);
                this.ModeTest4On = ModeTest4On.Valid(false);
                this.ModeTest5On = ModeTest5On.Valid(false);
                this.ModeTest6On = ModeTest6On.Valid(false);
                this.ModeCloseOn = ModeCloseOn.Valid(false);
                this.ModeLevel = ModeLevel.Valid(false);

                //ファイルメモリー呼び出し
                this.StandardfileCount = StandardfileCount.Valid(false);
                // The standard file count and the recalled number are both cleared, so neither
                // keeps the last reported value as valid.
                this.StandardfileRecalledNo = StandardfileRecalledNo.Valid(false);

                //ゲイン調整
                this.GainMasterDb = GainMasterDb.Valid(false);
                // GainMasterDb and GainMaster are separate members and are cleared side by side.
                this.GainMaster = GainMaster.Valid(false);

                //フィルター条件
                this.FilterND = FilterND.Valid(false);
                // The ND and CC filter values are cleared along with both filter on flags.
                this.FilterCC = FilterCC.Valid(false);
                this.FilterCtrlOn = FilterCtrlOn.Valid(false);
                this.Filter5600KOn = Filter5600KOn.Valid(false);

                //レンズ情報・制御
                this.Iris = Iris.Valid(false);
                // Iris, both extenders and the five auto-iris items are all cleared here.
                this.LensExtender = LensExtender.Valid(false);
                this.DigitalExtender = DigitalExtender.Valid(false);
                this.AutoIrisOn = AutoIrisOn.Valid(false);
                this.AutoIrisLevel = AutoIrisLevel.Valid(false);
                this.AutoIrisAplRatio = AutoIrisAplRatio.Valid(false);
                this.AutoIrisGainP = AutoIrisGainP.Valid(false);
                this.AutoIrisWindowPattern = AutoIrisWindowPattern.Valid(false);

                //シャッター調整
                this.ShutterSlsOn = ShutterSlsOn.Valid(false);
                // There are four shutter kinds: Sls, plain, Ecs and SEvs. Each has an on flag, a
                // mode and a value. With 4 kinds and 3 items each, that gives 12 lines.
                this.ShutterOn = ShutterOn.Valid(false);
                this.ShutterEcsOn = ShutterEcsOn.Valid(false);
                this.ShutterSEvsOn = ShutterSEvsOn.Valid(false);
                this.ShutterSSMode = ShutterSSMode.Valid(false);
                this.ShutterSlsMode = ShutterSlsMode.Valid(false);
                this.ShutterEcsMode = ShutterEcsMode.Valid(false);
                this.ShutterSEvsMode = ShutterSEvsMode.Valid(false);
                this.ShutterSls = ShutterSls.Valid(false);
                this.Shutter = Shutter.Valid(false);
                this.ShutterEcs = ShutterEcs.Valid(false);
                this.ShutterSEvs = ShutterSEvs.Valid(false);

                //シーンファイルメモリー
                this.ScenefileStore = false;
                // ScenefileStore, just above, is assigned false directly, while the scene file
                // count and the recalled number go through Valid.
                this.ScenefileCount = ScenefileCount.Valid(false);
                this.ScenefileRecalledNo = ScenefileRecalledNo.Valid(false);

                //プリセットマトリックスファイルメモリー
                this.PresetMatrixfileStore = false;
                // PresetMatrixfileStore is likewise set to plain false, while its count goes
                // through Valid.
                this.PresetMatrixfileCount = PresetMatrixfileCount.Valid(false);

                //レンズファイルメモリー
                CnaStringValue[] arrayLensfileName = LensfileName;
                // Count() is the LINQ extension imported by System.Linq. On an array it gives the
                // length: for an empty array the body never runs, and for 8 elements i runs from 0
                // to 7. If LensfileName returns null, Count() throws ArgumentNullException, so the
                // array must exist before this runs.
                for (int i = 0; i < arrayLensfileName.Count(); i++)
                {
                    // Unlike the scalar items, the return value of Valid is discarded here.
                    // Clearing an element therefore depends on Valid changing the element it is
                    // called on.
                    arrayLensfileName[i].Valid(false);
                }
                // Writing back the array read above puts the cleared elements into LensfileName
                // even if the getter handed out a copy. It also runs the assignment again after
                // the elements have changed.
                this.LensfileName = arrayLensfileName;
                // The name length is a separate member from the name array and is cleared on its
                // own.
                this.LensfileNameLen = LensfileNameLen.Valid(false);
                // The recalled lens file number is cleared after the names.
                this.LensfileRecalledNo = LensfileRecalledNo.Valid(false);

                //ユーザーガンマファイルメモリー
                this.UserGammaFileCount = UserGammaFileCount.Valid(false);
                // User gamma names follow the same read, loop and write-back steps as the lens
                // file names. The count is cleared on the line before.
                CnaStringValue[] arrayUserGammaFileName = UserGammaFileName;
                for (int i = 0; i < arrayUserGammaFileName.Count(); i++)
                {
                    // The return value is discarded here as well, so this step relies on Valid
                    // acting on the element itself.
                    arrayUserGammaFileName[i].Valid(false);
                }
                this.UserGammaFileName = arrayUserGammaFileName;
                // The user gamma name length is cleared after the array is written back.
                this.UserGammaFileNameLen = UserGammaFileNameLen.Valid(false);

                //ファイルコンバーター
                this.ConverterfileCount = ConverterfileCount.Valid(false);
                // The converter group clears its count and recalled number, then two arrays, then
                // the name length and the store status.
                this.ConverterfileRecalledNo = ConverterfileRecalledNo.Valid(false);
                // ConverterFileStatus holds CnaBoolValue elements rather than CnaStringValue. It
                // is cleared with the same read, loop and write-back steps.
                CnaBoolValue[] arrayConverterFileStatus = ConverterFileStatus;
                for (int i = 0; i < arrayConverterFileStatus.Count(); i++)
                {
                    arrayConverterFileStatus[i].Valid(false);
                }
                this.ConverterFileStatus = arrayConverterFileStatus;
                CnaStringValue[] arrayConverterfileName = ConverterfileName;
                // Converter file names get their own loop. The earlier status loop does not touch
                // this array.
                for (int i = 0; i < arrayConverterfileName.Count(); i++)
                {
                    arrayConverterfileName[i].Valid(false);
                }
                this.ConverterfileName = arrayConverterfileName;
                this.ConverterfileNameLen = ConverterfileNameLen.Valid(false);
                // ConverterFileStoreStatus is a single value, cleared directly after the arrays.
                this.ConverterFileStoreStatus = ConverterFileStoreStatus.Valid(false);

                //HDRユーザーガンマファイルメモリー
                this.HdrUserGammaFileCount = HdrUserGammaFileCount.Valid(false);

                //フリッカーリダクション
                this.FlickerReductionOn = FlickerReductionOn.Valid(false);
                // Flicker reduction clears the on flag, frequency, mode, area, average mode, gain
                // and offset masters, and the ACM and light items.
                this.FlickerReductionPowerFrequency = FlickerReductionPowerFrequency.Valid(false);
                this.FlickerReductionMode = FlickerReductionMode.Valid(false);
                this.FlickerReductionArea = FlickerReductionArea.Valid(false);
                this.FlickerReductionAverageMode = FlickerReductionAverageMode.Valid(false);
                this.FlickerReductionGainMaster = FlickerReductionGainMaster.Valid(false);
                this.FlickerReductionOffsetMaster = FlickerReductionOffsetMaster.Valid(false);
                this.FlickerReductionACM = FlickerReductionACM.Valid(false);
                this.FlickerReductionLight = FlickerReductionLight.Valid(false);

                //ホワイトシェーディング
                this.WhiteShadingHSawR = WhiteShadingHSawR.Valid(false);
                // White shading has horizontal and vertical, saw and para, for R, G and B each.
                // That is 2 × 2 × 3 = 12 lines, plus the auto item, for 13.
                this.WhiteShadingHSawG = WhiteShadingHSawG.Valid(false);
                this.WhiteShadingHSawB = WhiteShadingHSawB.Valid(false);
                this.WhiteShadingHParaR = WhiteShadingHParaR.Valid(false);
                this.WhiteShadingHParaG = WhiteShadingHParaG.Valid(false);
                this.WhiteShadingHParaB = WhiteShadingHParaB.Valid(false);
                this.WhiteShadingVSawR = WhiteShadingVSawR.Valid(false);
                this.WhiteShadingVSawG = WhiteShadingVSawG.Valid(false);
                this.WhiteShadingVSawB = WhiteShadingVSawB.Valid(false);
                this.WhiteShadingVParaR = WhiteShadingVParaR.Valid(false);
                this.WhiteShadingVParaG = WhiteShadingVParaG.Valid(false);
                this.WhiteShadingVParaB = WhiteShadingVParaB.Valid(false);
                this.WhiteShadingAutoWhiteShading = WhiteShadingAutoWhiteShading.Valid(false);

                //ブラックシェーディング
                this.BlackShadingHSawR = BlackShadingHSawR.Valid(false);
                // Black shading repeats the same 12-plus-1 layout as white shading.
                this.BlackShadingHSawG = BlackShadingHSawG.Valid(false);
                this.BlackShadingHSawB = BlackShadingHSawB.Valid(false);
                this.BlackShadingHParaR = BlackShadingHParaR.Valid(false);
                this.BlackShadingHParaG = BlackShadingHParaG.Valid(false);
                this.BlackShadingHParaB = BlackShadingHParaB.Valid(false);
                this.BlackShadingVSawR = BlackShadingVSawR.Valid(false);
                this.BlackShadingVSawG = BlackShadingVSawG.Valid(false);
                this.BlackShadingVSawB = BlackShadingVSawB.Valid(false);
                this.BlackShadingVParaR = BlackShadingVParaR.Valid(false);
                this.BlackShadingVParaG = BlackShadingVParaG.Valid(false);
                this.BlackShadingVParaB = BlackShadingVParaB.Valid(false);
                this.BlackShadingAutoBlackShading = BlackShadingAutoBlackShading.Valid(false);

                //工場用
                this.BlackSetR = BlackSetR.Valid(false);
                // BlackSetR, BlackSetG and BlackSetB are cleared as three separate members.
                this.BlackSetG = BlackSetG.Valid(false);
                this.BlackSetB = BlackSetB.Valid(false);

                //ATW動作速度
                this.ATWSpeed = ATWSpeed.Valid(false);

                //OHBフルマトリックス
                this.OHB_MatrixOn = OHB_MatrixOn.Valid(false);
                // The OHB_ matrix members are separate from the main matrix cleared earlier. They
                // get their on flag and six cross terms here.
                this.OHB_MatrixRG = OHB_MatrixRG.Valid(false);
                this.OHB_MatrixGB = OHB_MatrixGB.Valid(false);
                this.OHB_MatrixBR = OHB_MatrixBR.Valid(false);
                this.OHB_MatrixRB = OHB_MatrixRB.Valid(false);
                this.OHB_MatrixGR = OHB_MatrixGR.Valid(false);
                this.OHB_MatrixBG = OHB_MatrixBG.Valid(false);

                // Hue and saturation for OHB_ entries 1 to 16 add another 32 lines, mirroring the
                // main matrix.
                this.OHB_Matrix1Hue = OHB_Matrix1Hue.Valid(false);
                this.OHB_Matrix2Hue = OHB_Matrix2Hue.Valid(false);
                this.OHB_Matrix3Hue = OHB_Matrix3Hue.Valid(false);
                this.OHB_Matrix4Hue = OHB_Matrix4Hue.Valid(false);
                this.OHB_Matrix5Hue = OHB_Matrix5Hue.Valid(false);
                this.OHB_Matrix6Hue = OHB_Matrix6Hue.Valid(false);
                this.OHB_Matrix7Hue = OHB_Matrix7Hue.Valid(false);
                this.OHB_Matrix8Hue = OHB_Matrix8Hue.Valid(false);
                this.OHB_Matrix9Hue = OHB_Matrix9Hue.Valid(false);
                this.OHB_Matrix10Hue = OHB_Matrix10Hue.Valid(false);
                this.OHB_Matrix11Hue = OHB_Matrix11Hue.Valid(false);
                this.OHB_Matrix12Hue = OHB_Matrix12Hue.Valid(false);
                this.OHB_Matrix13Hue = OHB_Matrix13Hue.Valid(false);
                this.OHB_Matrix14Hue = OHB_Matrix14Hue.Valid(false);
                this.OHB_Matrix15Hue = OHB_Matrix15Hue.Valid(false);
                this.OHB_Matrix16Hue = OHB_Matrix16Hue.Valid(false);
                this.OHB_Matrix1Saturation = OHB_Matrix1Saturation.Valid(false);
                this.OHB_Matrix2Saturation = OHB_Matrix2Saturation.Valid(false);
                this.OHB_Matrix3Saturation = OHB_Matrix3Saturation.Valid(false);
                this.OHB_Matrix4Saturation = OHB_Matrix4Saturation.Valid(false);
                this.OHB_Matrix5Saturation = OHB_Matrix5Saturation.Valid(false);
                this.OHB_Matrix6Saturation = OHB_Matrix6Saturation.Valid(false);
                this.OHB_Matrix7Saturation = OHB_Matrix7Saturation.Valid(false);
                this.OHB_Matrix8Saturation = OHB_Matrix8Saturation.Valid(false);
                this.OHB_Matrix9Saturation = OHB_Matrix9Saturation.Valid(false);
                this.OHB_Matrix10Saturation = OHB_Matrix10Saturation.Valid(false);
                this.OHB_Matrix11Saturation = OHB_Matrix11Saturation.Valid(false);
                this.OHB_Matrix12Saturation = OHB_Matrix12Saturation.Valid(false);
                this.OHB_Matrix13Saturation = OHB_Matrix13Saturation.Valid(false);
                this.OHB_Matrix14Saturation = OHB_Matrix14Saturation.Valid(false);
                this.OHB_Matrix15Saturation = OHB_Matrix15Saturation.Valid(false);
                this.OHB_Matrix16Saturation = OHB_Matrix16Saturation.Valid(false);

                //マイク
                this.MicrophoneGainChannel1 = MicrophoneGainChannel1.Valid(false);
                // Both microphone channel gains are cleared.
                this.MicrophoneGainChannel2 = MicrophoneGainChannel2.Valid(false);

                //コンテンツ
                this.ALACModeOn = ALACModeOn.Valid(false);
                // ALAC mode and status, several mode selections, the fan mode and the chroma
                // filter are cleared in this group.
                this.ALACStatusOn = ALACStatusOn.Valid(false);
                this.WhiteSetupMode = WhiteSetupMode.Valid(false);
                this.GammaRgbMode = GammaRgbMode.Valid(false);
                this.WhiteRgbMode = WhiteRgbMode.Valid(false);
                this.AwsMode = AwsMode.Valid(false);
                this.CameraFanMode = CameraFanMode.Valid(false);
                this.VDetailCreationMode = VDetailCreationMode.Valid(false);
                this.VDetailControlMode = VDetailControlMode.Valid(false);
                this.Test2Mode = Test2Mode.Valid(false);
                this.ChromaFilter = ChromaFilter.Valid(false);

                //VSO
                this.VsoModeDisplayOn = VsoModeDisplayOn.Valid(false);
                // The VSO display flag and the 720p mode are cleared together.
                this.Vso720pMode = Vso720pMode.Valid(false);

                //オプションモニタ
                this.OpVfDispExtender = OpVfDispExtender.Valid(false);
                // Sixteen OpVfDisp display items are cleared first.
                this.OpVfDispZoom = OpVfDispZoom.Valid(false);
                this.OpVfDispZoomDisp = OpVfDispZoomDisp.Valid(false);
                this.OpVfDispFocus = OpVfDispFocus.Valid(false);
                this.OpVfDispND = OpVfDispND.Valid(false);
                this.OpVfDispCC = OpVfDispCC.Valid(false);
                this.OpVfDisp5600K = OpVfDisp5600K.Valid(false);
                this.OpVfDispIris = OpVfDispIris.Valid(false);
                this.OpVfDispWhite = OpVfDispWhite.Valid(false);
                this.OpVfDispDigitalExtender = OpVfDispDigitalExtender.Valid(false);
                this.OpVfDispGain = OpVfDispGain.Valid(false);
                this.OpVfDispShutter = OpVfDispShutter.Valid(false);
                this.OpVfDispBattery = OpVfDispBattery.Valid(false);
                this.OpVfDispReturn = OpVfDispReturn.Valid(false);
                this.OpVfDispTalk = OpVfDispTalk.Valid(false);
                this.OpVfDispMessage = OpVfDispMessage.Valid(false);
                // The OpInd items come in pairs, a plain and a Norm member, for Nd, Cc, White,
                // 5600K, Gain, Shutter, Fan, Extender and Format. Nine pairs give 18 lines.
                this.OpIndNd = OpIndNd.Valid(false);
                this.OpIndNormNd = OpIndNormNd.Valid(false);
                this.OpIndCc = OpIndCc.Valid(false);
                this.OpIndNormCc = OpIndNormCc.Valid(false);
                this.OpIndWhite = OpIndWhite.Valid(false);
                this.OpIndNormWhite = OpIndNormWhite.Valid(false);
                this.OpInd5600K = OpInd5600K.Valid(false);
                this.OpIndNorm5600K = OpIndNorm5600K.Valid(false);
                this.OpIndGain = OpIndGain.Valid(false);
                this.OpIndNormGain = OpIndNormGain.Valid(false);
                this.OpIndShutter = OpIndShutter.Valid(false);
                this.OpIndNormShutter = OpIndNormShutter.Valid(false);
                this.OpIndFan = OpIndFan.Valid(false);
                this.OpIndNormFan = OpIndNormFan.Valid(false);
                this.OpIndExtender = OpIndExtender.Valid(false);
                this.OpIndNormExtender = OpIndNormExtender.Valid(false);
                this.OpIndFormat = OpIndFormat.Valid(false);
                this.OpIndNormFormat = OpIndNormFormat.Valid(false);
                // SeparateCameraForm closes the option monitor group.
                this.SeparateCameraForm = SeparateCameraForm.Valid(false);

                //BPU(光レベル・反射レベル)
                this.BpuSentOpticalLevel = BpuSentOpticalLevel.Valid(false);
                // The four BPU levels are cleared together: sent and received optical, and the Ccu
                // and Chu reflection levels.
                this.BpuRcvOpticalLevel = BpuRcvOpticalLevel.Valid(false);
                this.BpuCcuReflectionLevel = BpuCcuReflectionLevel.Valid(false);
                this.BpuChuReflectionLevel = BpuChuReflectionLevel.Valid(false);

                //フォーカス・ズーム制御
                this.ZoomFocusActive = ZoomFocusActive.Valid(false);
                // Focus and zoom are each held in two units, percent plus meter or millimeter.
                // Both forms are cleared along with ZoomFocusActive.
                this.FocusValuePercent = FocusValuePercent.Valid(false);
                this.FocusValueMeter = FocusValueMeter.Valid(false);
                this.ZoomValuePercent = ZoomValuePercent.Valid(false);
                this.ZoomValueMilliMeter = ZoomValueMilliMeter.Valid(false);

                //レンズリモコン
                this.LensRemoteControl = LensRemoteControl.Valid(false);

                //TLCS
                this.TLCSOn = TLCSOn.Valid(false);

                //HDR
                this.HdrBlackOffset = HdrBlackOffset.Valid(false);
                // The HDR group clears the HDR, SDR, knee, clip, detail reduction, highlight
                // creation and black-level items in one run.
                this.HdrSdrGain = HdrSdrGain.Valid(false);
                this.HdrTargetWhite = HdrTargetWhite.Valid(false);
                this.HdrWhiteClipLevel = HdrWhiteClipLevel.Valid(false);
                this.HdrWhiteClipOn = HdrWhiteClipOn.Valid(false);
                this.HdrKneePoint = HdrKneePoint.Valid(false);
                this.HdrKneeSlope = HdrKneeSlope.Valid(false);
                this.HdrKneeOn = HdrKneeOn.Valid(false);
                this.HdDetailReductionLevel = HdDetailReductionLevel.Valid(false);
                this.HdDetailReductionFrequency = HdDetailReductionFrequency.Valid(false);
                this.HdDetailReductionOn = HdDetailReductionOn.Valid(false);
                this.HighlightCreationPoint = HighlightCreationPoint.Valid(false);
                this.HighlightCreationSlope = HighlightCreationSlope.Valid(false);
                this.InputBlackLevel = InputBlackLevel.Valid(false);
                this.SdrOutputBlackLevel = SdrOutputBlackLevel.Valid(false);
                this.HdrOutputBlackLevel = HdrOutputBlackLevel.Valid(false);
                this.HighlightCreationOn = HighlightCreationOn.Valid(false);
                this.InputLevelAdjustmentOn = InputLevelAdjustmentOn.Valid(false);
                this.MasterWhiteGainOff = MasterWhiteGainOff.Valid(false);
                this.WhiteBalanceOff = WhiteBalanceOff.Valid(false);
                this.HdrBlackCompressionOn = HdrBlackCompressionOn.Valid(false);
                this.HdrBlackClipOn = HdrBlackClipOn.Valid(false);
                this.AdditionalPaintOn = AdditionalPaintOn.Valid(false);
                this.OutputBlackOffset = OutputBlackOffset.Valid(false);
                this.AirMatchingOn = AirMatchingOn.Valid(false);
                this.ThroughModeOn = ThroughModeOn.Valid(false);
                // Each Absolute member is separate from its counterpart cleared earlier, such as
                // HdrBlackOffset, BlackR or KneepointMaster. Both forms need their own line to be
                // cleared.
                this.AbsoluteHdrBlackOffset = AbsoluteHdrBlackOffset.Valid(false);
                this.AbsoluteHdrSdrGain = AbsoluteHdrSdrGain.Valid(false);
                this.AbsoluteHdrTargetWhite = AbsoluteHdrTargetWhite.Valid(false);
                this.AbsoluteHdrWhiteClipLevel = AbsoluteHdrWhiteClipLevel.Valid(false);
                this.AbsoluteHdrKneePoint = AbsoluteHdrKneePoint.Valid(false);
                this.AbsoluteHdrKneeSlope = AbsoluteHdrKneeSlope.Valid(false);
                this.AbsoluteBlackR = AbsoluteBlackR.Valid(false);
                this.AbsoluteBlackG = AbsoluteBlackG.Valid(false);
                this.AbsoluteBlackB = AbsoluteBlackB.Valid(false);
                this.AbsoluteBlackMaster = AbsoluteBlackMaster.Valid(false);
                this.AbsoluteGammaR = AbsoluteGammaR.Valid(false);
                this.AbsoluteGammaG = AbsoluteGammaG.Valid(false);
                this.AbsoluteGammaB = AbsoluteGammaB.Valid(false);
                this.AbsoluteGammaMaster = AbsoluteGammaMaster.Valid(false);
                this.AbsoluteKneepointR = AbsoluteKneepointR.Valid(false);
                this.AbsoluteKneepointG = AbsoluteKneepointG.Valid(false);
                this.AbsoluteKneepointB = AbsoluteKneepointB.Valid(false);
                this.AbsoluteKneepointMaster = AbsoluteKneepointMaster.Valid(false);
                this.AbsoluteKneeslopeR = AbsoluteKneeslopeR.Valid(false);
                this.AbsoluteKneeslopeG = AbsoluteKneeslopeG.Valid(false);
                this.AbsoluteKneeslopeB = AbsoluteKneeslopeB.Valid(false);
                this.AbsoluteKneeslopeMaster = AbsoluteKneeslopeMaster.Valid(false);
                this.AbsoluteAutoKneePointLimit = AbsoluteAutoKneePointLimit.Valid(false);
                this.AbsoluteAutoKneeSlope = AbsoluteAutoKneeSlope.Valid(false);
                this.AbsoluteSoftKneeRadius = AbsoluteSoftKneeRadius.Valid(false);
                this.AbsoluteKneeSat = AbsoluteKneeSat.Valid(false);
                this.AbsoluteWhiteclipR = AbsoluteWhiteclipR.Valid(false);
                this.AbsoluteWhiteclipG = AbsoluteWhiteclipG.Valid(false);
                this.AbsoluteWhiteclipB = AbsoluteWhiteclipB.Valid(false);
                this.AbsoluteWhiteclipMaster = AbsoluteWhiteclipMaster.Valid(false);
                // Live tone control clears its on flag and then the full, middle and low range
                // items, each with R, G, B and Master values.
                this.LiveToneControlOn = LiveToneControlOn.Valid(false);
                this.FullRangeOn = FullRangeOn.Valid(false);
                this.FullRangeCurve = FullRangeCurve.Valid(false);
                this.FullRangeRed = FullRangeRed.Valid(false);
                this.FullRangeGreen = FullRangeGreen.Valid(false);
                this.FullRangeBlue = FullRangeBlue.Valid(false);
                this.FullRangeMaster = FullRangeMaster.Valid(false);
                this.MiddleRangeOn = MiddleRangeOn.Valid(false);
                this.MiddleRangeWidth = MiddleRangeWidth.Valid(false);
                this.MiddleRangeCenter = MiddleRangeCenter.Valid(false);
                this.MiddleRangeRed = MiddleRangeRed.Valid(false);
                this.MiddleRangeGreen = MiddleRangeGreen.Valid(false);
                this.MiddleRangeBlue = MiddleRangeBlue.Valid(false);
                this.MiddleRangeMaster = MiddleRangeMaster.Valid(false);
                this.LowRangeOn = LowRangeOn.Valid(false);
                this.LowRangeWidth = LowRangeWidth.Valid(false);
                this.LowRangeRed = LowRangeRed.Valid(false);
                this.LowRangeGreen = LowRangeGreen.Valid(false);
                this.LowRangeBlue = LowRangeBlue.Valid(false);
                this.LowRangeMaster = LowRangeMaster.Valid(false);
                // The last HDR items are FDrop, MaxGain, DropPoint and Roundness.
                this.FDropOn = FDropOn.Valid(false);
                this.FDropGain = FDropGain.Valid(false);
                this.MaxGain = MaxGain.Valid(false);
                this.DropPoint = DropPoint.Valid(false);
                this.Roundness = Roundness.Valid(false);

                //ARIA
                this.ARIAModeOn = ARIAModeOn.Valid(false);
                // The ARIA mode, status and gain limit are cleared.
                this.ARIAStatusOn = ARIAStatusOn.Valid(false);
                this.ARIAGainLimit = ARIAGainLimit.Valid(false);

                // VIRIS
                this.VirtualIrisOn = VirtualIrisOn.Valid(false);
                // The virtual iris items, including the extender compensation flag and both
                // limits, are cleared.
                this.ExtenderCompOn = ExtenderCompOn.Valid(false);
                this.VirtualIrisUpperLimit = VirtualIrisUpperLimit.Valid(false);
                this.VirtualIrisGainLimit = VirtualIrisGainLimit.Valid(false);

                // The SrLiveLock flag and the three SRLiveMetadata items are cleared together.
                this.SrLiveLockOn = SrLiveLockOn.Valid(false);
                this.SRLiveMetadataStatus = SRLiveMetadataStatus.Valid(false);
                this.SRLiveMetadataContinuouslyOn = SRLiveMetadataContinuouslyOn.Valid(false);
                this.SRLiveMetadataOnceOn = SRLiveMetadataOnceOn.Valid(false);

                // BackFocusActive and BackFocus are separate members, cleared on consecutive
                // lines.
                this.BackFocusActive = BackFocusActive.Valid(false);

                this.BackFocus = BackFocus.Valid(false);

                // ZoomSpeedControl is cleared after the back focus items.
                this.ZoomSpeedControl = ZoomSpeedControl.Valid(false);

                // The HFR detail ratio level and crispening are cleared, followed by the HDR user
                // gamma on flag and table.
                this.HFRDetailRatioLevel = HFRDetailRatioLevel.Valid(false);
                this.HFRDetailRatioCrispening = HFRDetailRatioCrispening.Valid(false);
                this.HdrUserGammaOn = HdrUserGammaOn.Valid(false);
                this.HdrUserGammaTable = HdrUserGammaTable.Valid(false);
                // Three HDR user gamma name arrays (file, Oetf and DRange) each use the same read,
                // loop and write-back steps. A null array here would make Count() throw as well.
                CnaStringValue[] arrayHdrUserGammaFileName = HdrUserGammaFileName;
                for (int i = 0; i < arrayHdrUserGammaFileName.Count(); i++)
                {
                    arrayHdrUserGammaFileName[i].Valid(false);
                }
                this.HdrUserGammaFileName = arrayHdrUserGammaFileName;
                CnaStringValue[] arrayHdrUserGammaOetfName = HdrUserGammaOetfName;
                for (int i = 0; i < arrayHdrUserGammaOetfName.Count(); i++)
                {
                    arrayHdrUserGammaOetfName[i].Valid(false);
                }
                this.HdrUserGammaOetfName = arrayHdrUserGammaOetfName;
                CnaStringValue[] arrayHdrUserGammaDRangeName = HdrUserGammaDRangeName;
                for (int i = 0; i < arrayHdrUserGammaDRangeName.Count(); i++)
                {
                    arrayHdrUserGammaDRangeName[i].Valid(false);
                }
                this.HdrUserGammaDRangeName = arrayHdrUserGammaDRangeName;

                // The last items cleared are the fiber reflection status, the two cable LED
                // statuses and the head number interlocking flag.
                this.ChuFiberReflectionStatus = ChuFiberReflectionStatus.Valid(false);
                this.ChuCableLedStatusCamLevel = ChuCableLedStatusCamLevel.Valid(false);
                this.ChuCableLedStatusCamReflection = ChuCableLedStatusCamReflection.Valid(false);
                this.CamHeadNumInterlockingOn = CamHeadNumInterlockingOn.Valid(false);
            }
        }
    }
}

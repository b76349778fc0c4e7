using System;
using System.Collections.Generic;
using System.Reflection;

namespace Telririx.Common.CnaClassLibrary
{
    public partial class Cnalib
    {
        /// <summary>
        /// 応答の表の一行: CommandId、その値の照合 (増減 0 / マスク 0 の送信、または要求)、その値を持つ CnaValue のメンバー
        /// </summary>
        private sealed class Answer
        {
            public CommandId Id;
            public Func<Cnalib, AddressModifier, byte[], bool> Ask;
            public AnswerMember[] Members;
            /// <summary>メンバーに収まらない応答 (複数の値、ゲッターで読む値) を埋める処理 (カメラの値, 応答の値)</summary>
            public Action<Cnalib, CnaValue, int> Fill;
        }

        /// <summary>
        /// 応答の値を持つメンバー (Mask: スイッチバイト内の位置、0 は値全体)
        /// </summary>
        private sealed class AnswerMember
        {
            public PropertyInfo Property;
            public int Mask;
        }

        private static Answer A(CommandId id, Func<Cnalib, AddressModifier, byte[], bool> ask, params AnswerMember[] members)
        {
            return new Answer() { Id = id, Ask = ask, Members = members };
        }

        private static Answer F(CommandId id, Func<Cnalib, AddressModifier, byte[], bool> ask, Action<Cnalib, CnaValue, int> fill)
        {
            return new Answer() { Id = id, Ask = ask, Members = new AnswerMember[0], Fill = fill };
        }

        private static AnswerMember M(string name, int mask = 0)
        {
            PropertyInfo pi = typeof(CnaValue).GetProperty(name);
            if (pi == null || pi.PropertyType.GetField("m_value") == null)
            {
                throw new ArgumentException(name);
            }
            return new AnswerMember() { Property = pi, Mask = mask };
        }

        // CommandId -> 応答の表の行
        private static Dictionary<int, Answer> s_answers;

        private static Answer FindAnswer(int hint)
        {
            if (s_answers == null)
            {
                var map = new Dictionary<int, Answer>();
                foreach (Answer a in AnswerTable())
                {
                    map.Add((int)a.Id, a);
                }
                s_answers = map;
            }
            Answer result;
            s_answers.TryGetValue(hint, out result);
            return result;
        }

        /// <summary>
        /// 応答の値をメンバーに入れる (マスクのあるメンバーはスイッチバイトのそのビット)
        /// </summary>
        private static void SetAnswer(CnaValue cv, AnswerMember m, int lparam)
        {
            PropertyInfo pi = m.Property;
            Type ft = pi.PropertyType.GetField("m_value").FieldType;
            if (m.Mask != 0)
            {
                int shift = 0;
                while (((m.Mask >> shift) & 1) == 0)
                {
                    shift++;
                }
                lparam = (lparam & m.Mask) >> shift;
            }
            object data;
            if (ft.IsEnum) data = Enum.ToObject(ft, lparam);
            else if (ft == typeof(bool)) data = lparam != 0;
            else if (ft == typeof(byte)) data = (byte)lparam;
            else if (ft == typeof(sbyte)) data = (sbyte)lparam;
            else if (ft == typeof(short)) data = (short)lparam;
            else if (ft == typeof(ushort)) data = (ushort)lparam;
            else if (ft == typeof(int)) data = lparam;
            else if (ft == typeof(uint)) data = (uint)lparam;
            else return;
            object value = pi.GetValue(cv);
            pi.PropertyType.GetField("m_value").SetValue(value, data);
            pi.PropertyType.GetField("m_valid").SetValue(value, true);
            pi.SetValue(cv, value);
        }

        /// <summary>
        /// 応答の表: CommandId ごとに、照合する送信とその応答を受けるメンバー
        /// </summary>
        private static Answer[] AnswerTable()
        {
            return new Answer[]
            {
                // ---- 値 ----
                A(CommandId.CMDID_EXTMODELCODEREQ, (c, a, com) => c.SendExtModelCodeReqCom(a, com)),
                A(CommandId.CMDID_CCUOPTICALLEVELREQ, (c, a, com) => c.SendCcuOpticalLevelReqCom(a, com)),
                A(CommandId.CMDID_CHUAUTOSETUPREQ, (c, a, com) => c.SendChuAutoSetupReqCom(a, com)),
                A(CommandId.CMDID_CCUCAMERANUMBERREQ, (c, a, com) => c.SendCcuCameraNumberReqCom(a, com)),
                A(CommandId.CMDID_CHUOPTICALLEVELREQ, (c, a, com) => c.SendChuOpticalLevelReqCom(a, com)),
                A(CommandId.CMDID_CHUCAMERANUMBERREQ, (c, a, com) => c.SendChuCameraNumberReqCom(a, com)),
                A(CommandId.CMDID_CHARACTERDISPLAYPAGE, (c, a, com) => c.SendCharacterDisplayPageCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.CharacterDisplayPage))),
                A(CommandId.CMDID_MAXCHARACTERDISPLAYPAGE, null, M(nameof(CnaValue.MaxCharacterDisplayPage))),
                A(CommandId.CMDID_CCUMULTIANALOGSTATUSREQ, (c, a, com) => c.SendCcuMultiAnalogStatusReqCom(a, com)),
                A(CommandId.CMDID_BLACKGAMMARGBRANGE, (c, a, com) => c.SendBlackgammaRgbRangeCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.BlackgammaRgbRange))),
                A(CommandId.CMDID_BLACKGAMMAR, (c, a, com) => c.SendBlackgammaRCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.BlackgammaR))),
                A(CommandId.CMDID_BLACKGAMMAG, (c, a, com) => c.SendBlackgammaGCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.BlackgammaG))),
                A(CommandId.CMDID_BLACKGAMMAB, (c, a, com) => c.SendBlackgammaBCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.BlackgammaB))),
                A(CommandId.CMDID_BLACKGAMMAMASTER, (c, a, com) => c.SendBlackgammaMasterCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.BlackgammaMaster))),
                A(CommandId.CMDID_BLACKR, (c, a, com) => c.SendBlackRCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.BlackR))),
                A(CommandId.CMDID_BLACKG, (c, a, com) => c.SendBlackGCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.BlackG))),
                A(CommandId.CMDID_BLACKB, (c, a, com) => c.SendBlackBCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.BlackB))),
                A(CommandId.CMDID_BLACKMASTER, (c, a, com) => c.SendBlackMasterCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.BlackMaster))),
                A(CommandId.CMDID_CCSLEVEL, (c, a, com) => c.SendCcsLevelCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.CcsLevel))),
                A(CommandId.CMDID_DETAILLEVEL, (c, a, com) => c.SendDetailLevelCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.DetailLevel))),
                A(CommandId.CMDID_DETAILLIMITER, (c, a, com) => c.SendDetailLimiterCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.DetailLimiter))),
                A(CommandId.CMDID_DETAILCRISPENING, (c, a, com) => c.SendDetailCrispeningCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.DetailCrispening))),
                A(CommandId.CMDID_DETAILLEVELDEP, (c, a, com) => c.SendDetailLevelDepCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.DetailLevelDep))),
                A(CommandId.CMDID_DETAILHVRATIO, (c, a, com) => c.SendDetailHvRatioCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.DetailHvRatio))),
                A(CommandId.CMDID_DETAILFREQUENCY, (c, a, com) => c.SendDetailFrequencyCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.DetailFrequency))),
                A(CommandId.CMDID_DETAILMIXRATIO, (c, a, com) => c.SendDetailMixRatioCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.DetailMixRatio))),
                A(CommandId.CMDID_DETAILDETAILCOMB, (c, a, com) => c.SendDetailDetailCombCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.DetailDetailComb))),
                A(CommandId.CMDID_DETAILWLIMITER, (c, a, com) => c.SendDetailWLimiterCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.DetailWLimiter))),
                A(CommandId.CMDID_DETAILBLIMITER, (c, a, com) => c.SendDetailBLimiterCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.DetailBLimiter))),
                A(CommandId.CMDID_DETAILFINE, (c, a, com) => c.SendDetailFineCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.DetailFine))),
                A(CommandId.CMDID_DETAILKNEEAPERTURE, (c, a, com) => c.SendDetailKneeApertureCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.DetailKneeAperture))),
                A(CommandId.CMDID_FLARER, (c, a, com) => c.SendFlareRCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.FlareR))),
                A(CommandId.CMDID_FLAREG, (c, a, com) => c.SendFlareGCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.FlareG))),
                A(CommandId.CMDID_FLAREB, (c, a, com) => c.SendFlareBCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.FlareB))),
                A(CommandId.CMDID_FLAREMASTER, (c, a, com) => c.SendFlareMasterCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.FlareMaster))),
                A(CommandId.CMDID_GAINMASTERDB, (c, a, com) => c.SendGainMasterDbCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.GainMasterDb))),
                A(CommandId.CMDID_GAINMASTER, (c, a, com) => c.SendGainMasterCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.GainMaster))),
                A(CommandId.CMDID_GAMMASTEP, (c, a, com) => c.SendGammaStepCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.GammaStep))),
                A(CommandId.CMDID_GAMMAR, (c, a, com) => c.SendGammaRCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.GammaR))),
                A(CommandId.CMDID_GAMMAG, (c, a, com) => c.SendGammaGCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.GammaG))),
                A(CommandId.CMDID_GAMMAB, (c, a, com) => c.SendGammaBCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.GammaB))),
                A(CommandId.CMDID_GAMMAMASTER, (c, a, com) => c.SendGammaMasterCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.GammaMaster))),
                A(CommandId.CMDID_GAMMATABLETYPE, (c, a, com) => c.SendGammatableTypeCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.GammatableType))),
                A(CommandId.CMDID_GAMMATABLESTANDARD, (c, a, com) => c.SendGammatableStandardCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.GammatableStandard))),
                A(CommandId.CMDID_GAMMATABLESPECIAL, (c, a, com) => c.SendGammatableSpecialCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.GammatableSpecial))),
                A(CommandId.CMDID_GAMMATABLEHYPER, (c, a, com) => c.SendGammatableHyperCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.GammatableHyper))),
                A(CommandId.CMDID_GAMMATABLEUSER, (c, a, com) => c.SendGammatableUserCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.GammatableUser))),
                A(CommandId.CMDID_IRIS, (c, a, com) => c.SendIrisCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.Iris))),
                A(CommandId.CMDID_LENSEXTENDER, (c, a, com) => c.SendLensExtenderCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.LensExtender))),
                A(CommandId.CMDID_DIGITALEXTENDER, (c, a, com) => c.SendDigitalExtenderCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.DigitalExtender))),
                A(CommandId.CMDID_AUTOIRISLEVEL, (c, a, com) => c.SendAutoIrisLevelCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AutoIrisLevel))),
                A(CommandId.CMDID_AUTOIRISAPLRATIO, (c, a, com) => c.SendAutoIrisAplRatioCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AutoIrisAplRatio))),
                A(CommandId.CMDID_AUTOIRISGAINP, (c, a, com) => c.SendAutoIrisGainPCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AutoIrisGainP))),
                A(CommandId.CMDID_AUTOIRISWINDOWPATTERN, (c, a, com) => c.SendAutoIrisWindowPatternCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AutoIrisWindowPattern))),
                A(CommandId.CMDID_KNEEPOINTR, (c, a, com) => c.SendKneepointRCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.KneepointR))),
                A(CommandId.CMDID_KNEEPOINTG, (c, a, com) => c.SendKneepointGCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.KneepointG))),
                A(CommandId.CMDID_KNEEPOINTB, (c, a, com) => c.SendKneepointBCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.KneepointB))),
                A(CommandId.CMDID_KNEEPOINTMASTER, (c, a, com) => c.SendKneepointMasterCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.KneepointMaster))),
                A(CommandId.CMDID_KNEESLOPER, (c, a, com) => c.SendKneeslopeRCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.KneeslopeR))),
                A(CommandId.CMDID_KNEESLOPEG, (c, a, com) => c.SendKneeslopeGCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.KneeslopeG))),
                A(CommandId.CMDID_KNEESLOPEB, (c, a, com) => c.SendKneeslopeBCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.KneeslopeB))),
                A(CommandId.CMDID_KNEESLOPEMASTER, (c, a, com) => c.SendKneeslopeMasterCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.KneeslopeMaster))),
                A(CommandId.CMDID_AUTOKNEEPOINTLIMIT, (c, a, com) => c.SendAutokneePointLimitCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AutoKneePointLimit))),
                A(CommandId.CMDID_AUTOKNEESLOPE, (c, a, com) => c.SendAutokneeSlopeCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AutoKneeSlope))),
                A(CommandId.CMDID_SOFTKNEERADIUS, (c, a, com) => c.SendSoftKneeRadiusCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.SoftKneeRadius))),
                A(CommandId.CMDID_KNEESAT, (c, a, com) => c.SendKneesatCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.KneeSat))),
                A(CommandId.CMDID_LOWKEYSATRANGE, (c, a, com) => c.SendLowkeysatRangeCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.LowkeysatRange))),
                A(CommandId.CMDID_LOWKEYSATLEVEL, (c, a, com) => c.SendLowkeysatLevelCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.LowkeysatLevel))),
                A(CommandId.CMDID_MATRIXPRESETMATRIX, (c, a, com) => c.SendMatrixPresetMatrixCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.MatrixPresetMatrix))),
                A(CommandId.CMDID_MATRIXRG, (c, a, com) => c.SendMatrixRGCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.MatrixRG))),
                A(CommandId.CMDID_MATRIXGB, (c, a, com) => c.SendMatrixGBCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.MatrixGB))),
                A(CommandId.CMDID_MATRIXBR, (c, a, com) => c.SendMatrixBRCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.MatrixBR))),
                A(CommandId.CMDID_MATRIXGR, (c, a, com) => c.SendMatrixGRCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.MatrixGR))),
                A(CommandId.CMDID_MATRIXBG, (c, a, com) => c.SendMatrixBGCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.MatrixBG))),
                A(CommandId.CMDID_MATRIXRB, (c, a, com) => c.SendMatrixRBCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.MatrixRB))),
                A(CommandId.CMDID_MATRIXGATEPHASE, (c, a, com) => c.SendMatrixGatePhaseCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.MatrixGatePhase))),
                A(CommandId.CMDID_MONOCOLORHUE, (c, a, com) => c.SendMonocolorHueCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.MonocolorHue))),
                A(CommandId.CMDID_FILTERND, (c, a, com) => c.SendFilterNdCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.FilterND))),
                A(CommandId.CMDID_FILTERCC, (c, a, com) => c.SendFilterCcCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.FilterCC))),
                A(CommandId.CMDID_SKINDETAIL1LEVEL, (c, a, com) => c.SendSkindetail1LevelCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.Skindetail1Level))),
                A(CommandId.CMDID_SKINDETAIL1PHASE, (c, a, com) => c.SendSkindetail1PhaseCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.Skindetail1Phase))),
                A(CommandId.CMDID_SKINDETAIL1WIDTH, (c, a, com) => c.SendSkindetail1WidthCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.Skindetail1Width))),
                A(CommandId.CMDID_SKINDETAIL1SATURATION, (c, a, com) => c.SendSkindetail1SaturationCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.Skindetail1Saturation))),
                A(CommandId.CMDID_SKINDETAIL2LEVEL, (c, a, com) => c.SendSkindetail2LevelCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.Skindetail2Level))),
                A(CommandId.CMDID_SKINDETAIL2PHASE, (c, a, com) => c.SendSkindetail2PhaseCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.Skindetail2Phase))),
                A(CommandId.CMDID_SKINDETAIL2WIDTH, (c, a, com) => c.SendSkindetail2WidthCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.Skindetail2Width))),
                A(CommandId.CMDID_SKINDETAIL2SATURATION, (c, a, com) => c.SendSkindetail2SaturationCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.Skindetail2Saturation))),
                A(CommandId.CMDID_SKINDETAIL3LEVEL, (c, a, com) => c.SendSkindetail3LevelCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.Skindetail3Level))),
                A(CommandId.CMDID_SKINDETAIL3PHASE, (c, a, com) => c.SendSkindetail3PhaseCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.Skindetail3Phase))),
                A(CommandId.CMDID_SKINDETAIL3WIDTH, (c, a, com) => c.SendSkindetail3WidthCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.Skindetail3Width))),
                A(CommandId.CMDID_SKINDETAIL3SATURATION, (c, a, com) => c.SendSkindetail3SaturationCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.Skindetail3Saturation))),
                A(CommandId.CMDID_SKINDETAIL_ZOOMLINK_TELE, (c, a, com) => c.SendSkindetailZoomLinkTeleCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.SkindetailZoomLinkTele))),
                A(CommandId.CMDID_SKINDETAIL_ZOOMLINK_WIDE, (c, a, com) => c.SendSkindetailZoomLinkWideCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.SkindetailZoomLinkWide))),
                A(CommandId.CMDID_VMODSAWR, (c, a, com) => c.SendVmodsawRCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.VModSawR))),
                A(CommandId.CMDID_VMODSAWG, (c, a, com) => c.SendVmodsawGCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.VModSawG))),
                A(CommandId.CMDID_VMODSAWB, (c, a, com) => c.SendVmodsawBCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.VModSawB))),
                A(CommandId.CMDID_VMODSAWMASTER, (c, a, com) => c.SendVmodsawMasterCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.VModSawMaster))),
                A(CommandId.CMDID_WHITECLIPR, (c, a, com) => c.SendWhiteclipRCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.WhiteclipR))),
                A(CommandId.CMDID_WHITECLIPG, (c, a, com) => c.SendWhiteclipGCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.WhiteclipG))),
                A(CommandId.CMDID_WHITECLIPB, (c, a, com) => c.SendWhiteclipBCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.WhiteclipB))),
                A(CommandId.CMDID_WHITECLIPMASTER, (c, a, com) => c.SendWhiteclipMasterCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.WhiteclipMaster))),
                A(CommandId.CMDID_WHITER, (c, a, com) => c.SendWhiteRCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.WhiteR))),
                A(CommandId.CMDID_WHITEG, (c, a, com) => c.SendWhiteGCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.WhiteG))),
                A(CommandId.CMDID_WHITEB, (c, a, com) => c.SendWhiteBCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.WhiteB))),
                A(CommandId.CMDID_WHITECOLORTEMPBALANCE, (c, a, com) => c.SendWhiteColortempBalanceCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.WhiteColortempBalance))),
                A(CommandId.CMDID_WHITECOLORTEMPCTEMP, (c, a, com) => c.SendWhiteColortempCTempCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.WhiteColortempCTemp))),
                A(CommandId.CMDID_FLICKERREDUCTIONMODE, (c, a, com) => c.SendFlickerReductionModeCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.FlickerReductionMode))),
                A(CommandId.CMDID_FLICKERREDUCTIONAREA, (c, a, com) => c.SendFlickerReductionAreaCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.FlickerReductionArea))),
                A(CommandId.CMDID_FLICKERREDUCTIONAVERAGEMODE, (c, a, com) => c.SendFlickerReductionAverageModeCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.FlickerReductionAverageMode))),
                A(CommandId.CMDID_FLICKERREDUCTIONGAINMASTER, (c, a, com) => c.SendFlickerReductionGainMasterCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.FlickerReductionGainMaster))),
                A(CommandId.CMDID_FLICKERREDUCTIONOFFSETMASTER, (c, a, com) => c.SendFlickerReductionOffsetMasterCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.FlickerReductionOffsetMaster))),
                A(CommandId.CMDID_FLICKERREDUCTIONACM, (c, a, com) => c.SendFlickerReductionACMCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.FlickerReductionACM))),
                A(CommandId.CMDID_FLICKERREDUCTIONLIGHT, (c, a, com) => c.SendFlickerReductionLightCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.FlickerReductionLight))),
                A(CommandId.CMDID_BLACKSETR, (c, a, com) => c.SendBlackSetRCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.BlackSetR))),
                A(CommandId.CMDID_BLACKSETG, (c, a, com) => c.SendBlackSetGCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.BlackSetG))),
                A(CommandId.CMDID_BLACKSETB, (c, a, com) => c.SendBlackSetBCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.BlackSetB))),
                A(CommandId.CMDID_ATWSPEED, (c, a, com) => c.SendAtwSpeedCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.ATWSpeed))),
                A(CommandId.CMDID_PHASEHSTEP, (c, a, com) => c.SendPhaseHStepCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.PhaseHStep))),
                A(CommandId.CMDID_PHASEHCOARSE, (c, a, com) => c.SendPhaseHCoarseCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.PhaseHCoarse))),
                A(CommandId.CMDID_PHASEHFINE, (c, a, com) => c.SendPhaseHFineCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.PhaseHFine))),
                A(CommandId.CMDID_PHASESC, (c, a, com) => c.SendPhaseSCCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.PhaseSC))),
                A(CommandId.CMDID_PHASEBURSTFLAG, (c, a, com) => c.SendPhaseBurstFlagCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.PhaseBurstFlag))),
                A(CommandId.CMDID_MONITOROUTPUTGATEMARKER, (c, a, com) => c.SendMonitorOutputGateMarkerCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.MonitorOutputGateMarker))),
                A(CommandId.CMDID_INTERPOLATIONH, (c, a, com) => c.SendInterpolationHCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.InterpolationH))),
                A(CommandId.CMDID_INTERPOLATIONV, (c, a, com) => c.SendInterpolationVCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.InterpolationV))),
                A(CommandId.CMDID_ASPECTRATIOCROPPOSITION, (c, a, com) => c.SendAspectRatioCropPositionCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AspectratioCropPosition))),
                A(CommandId.CMDID_CAMERAFANMODE, (c, a, com) => c.SendCameraFanModeCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.CameraFanMode))),
                A(CommandId.CMDID_VDETAILCREATIONMODE, (c, a, com) => c.SendVDetailCreationModeCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.VDetailCreationMode))),
                A(CommandId.CMDID_SCENEREQUEST, (c, a, com) => c.SendSceneRequestCom(a, com)),
                A(CommandId.CMDID_SCENEFILENO, (c, a, com) => c.SendSceneFileNoCom(a, com)),
                A(CommandId.CMDID_PRESETMATRIXFILENO, (c, a, com) => c.SendPresetMatrixFileNoCom(a, com)),
                A(CommandId.CMDID_BPUSENTOPTICALLEVELREQ, (c, a, com) => c.SendBpuSentOpticalLevelReqCom(a, com)),
                A(CommandId.CMDID_BPURCVOPTICALLEVELREQ, (c, a, com) => c.SendBpuRcvOpticalLevelReqCom(a, com)),
                A(CommandId.CMDID_FOCUSVALUEPERCENT, (c, a, com) => c.SendFocusValuePercentCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.FocusValuePercent))),
                A(CommandId.CMDID_FOCUSVALUEMETER, (c, a, com) => c.SendFocusValueMeterCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.FocusValueMeter))),
                A(CommandId.CMDID_ZOOMVALUEPERCENT, (c, a, com) => c.SendZoomValuePercentCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.ZoomValuePercent))),
                A(CommandId.CMDID_ZOOMVALUEMILLIMETER, (c, a, com) => c.SendZoomValueMillimeterCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.ZoomValueMilliMeter))),
                A(CommandId.CMDID_LENSREMOTECONTROL, (c, a, com) => c.SendLensRemoteControlCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.LensRemoteControl))),
                A(CommandId.CMDID_ADAPTIVEMATRIXLEVEL, (c, a, com) => c.SendAdaptiveMatrixLevelCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AdaptiveMatrixLevel))),
                A(CommandId.CMDID_HDRBLACKOFFSET, (c, a, com) => c.SendHdrBlackOffsetCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.HdrBlackOffset))),
                A(CommandId.CMDID_HDRSDRGAIN, (c, a, com) => c.SendHdrSdrGainCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.HdrSdrGain))),
                A(CommandId.CMDID_HDRTARGETWHITE, (c, a, com) => c.SendHdrTargetWhiteCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.HdrTargetWhite))),
                A(CommandId.CMDID_HDRWHITECLIPLEVEL, (c, a, com) => c.SendHdrWhiteClipLevelCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.HdrWhiteClipLevel))),
                A(CommandId.CMDID_HDRKNEEPOINT, (c, a, com) => c.SendHdrKneePointCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.HdrKneePoint))),
                A(CommandId.CMDID_HDRKNEESLOPE, (c, a, com) => c.SendHdrKneeSlopeCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.HdrKneeSlope))),
                A(CommandId.CMDID_HDDETAILREDUCTION_LEVEL, null, M(nameof(CnaValue.HdDetailReductionLevel))),
                A(CommandId.CMDID_HDDETAILREDUCTION_FREQUENCY, null, M(nameof(CnaValue.HdDetailReductionFrequency))),
                A(CommandId.CMDID_HIGHLIGHTCREATIONPOINT, (c, a, com) => c.SendHighlightCreationPointCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.HighlightCreationPoint))),
                A(CommandId.CMDID_HIGHLIGHTCREATIONSLOPE, (c, a, com) => c.SendHighlightCreationSlopeCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.HighlightCreationSlope))),
                A(CommandId.CMDID_INPUTBLACKLEVEL, (c, a, com) => c.SendInputBlackLevelCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.InputBlackLevel))),
                A(CommandId.CMDID_SDROUTPUTBLACKLEVEL, (c, a, com) => c.SendSdrOutputBlackLevelCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.SdrOutputBlackLevel))),
                A(CommandId.CMDID_HDROUTPUTBLACKLEVEL, (c, a, com) => c.SendHdrOutputBlackLevelCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.HdrOutputBlackLevel))),
                A(CommandId.CMDID_LOWRANGEWIDTH, null, M(nameof(CnaValue.LowRangeWidth))),
                A(CommandId.CMDID_LOWRANGERED, null, M(nameof(CnaValue.LowRangeRed))),
                A(CommandId.CMDID_LOWRANGEGREEN, null, M(nameof(CnaValue.LowRangeGreen))),
                A(CommandId.CMDID_LOWRANGEBLUE, null, M(nameof(CnaValue.LowRangeBlue))),
                A(CommandId.CMDID_LOWRANGEMASTER, null, M(nameof(CnaValue.LowRangeMaster))),
                A(CommandId.CMDID_MIDDLERANGEWIDTH, null, M(nameof(CnaValue.MiddleRangeWidth))),
                A(CommandId.CMDID_MIDDLERANGECENTER, null, M(nameof(CnaValue.MiddleRangeCenter))),
                A(CommandId.CMDID_MIDDLERANGERED, null, M(nameof(CnaValue.MiddleRangeRed))),
                A(CommandId.CMDID_MIDDLERANGEGREEN, null, M(nameof(CnaValue.MiddleRangeGreen))),
                A(CommandId.CMDID_MIDDLERANGEBLUE, null, M(nameof(CnaValue.MiddleRangeBlue))),
                A(CommandId.CMDID_MIDDLERANGEMASTER, null, M(nameof(CnaValue.MiddleRangeMaster))),
                A(CommandId.CMDID_FULLRANGECURVE, null, M(nameof(CnaValue.FullRangeCurve))),
                A(CommandId.CMDID_FULLRANGERED, null, M(nameof(CnaValue.FullRangeRed))),
                A(CommandId.CMDID_FULLRANGEGREEN, null, M(nameof(CnaValue.FullRangeGreen))),
                A(CommandId.CMDID_FULLRANGEBLUE, null, M(nameof(CnaValue.FullRangeBlue))),
                A(CommandId.CMDID_FULLRANGEMASTER, null, M(nameof(CnaValue.FullRangeMaster))),
                A(CommandId.CMDID_FDROPGAIN, null, M(nameof(CnaValue.FDropGain))),
                A(CommandId.CMDID_MAXGAIN, null, M(nameof(CnaValue.MaxGain))),
                A(CommandId.CMDID_DROPPOINT, null, M(nameof(CnaValue.DropPoint))),
                A(CommandId.CMDID_ROUNDNESS, null, M(nameof(CnaValue.Roundness))),
                A(CommandId.CMDID_ARIAGAINLIMIT, null, M(nameof(CnaValue.ARIAGainLimit))),
                A(CommandId.CMDID_VIRTUALIRISUPPERLIMIT, null, M(nameof(CnaValue.VirtualIrisUpperLimit))),
                A(CommandId.CMDID_VIRTUALIRISGAINLIMIT, null, M(nameof(CnaValue.VirtualIrisGainLimit))),
                A(CommandId.CMDID_BACKFOCUS, null, M(nameof(CnaValue.BackFocus))),
                A(CommandId.CMDID_ZOOMSPEEDCONTROL, null, M(nameof(CnaValue.ZoomSpeedControl))),
                A(CommandId.CMDID_HFRDETAILRATIO_LEVEL, null, M(nameof(CnaValue.HFRDetailRatioLevel))),
                A(CommandId.CMDID_HFRDETAILRATIO_CRISPENING, null, M(nameof(CnaValue.HFRDetailRatioCrispening))),
                A(CommandId.CMDID_HDRUSERGAMMATABLE, null, M(nameof(CnaValue.HdrUserGammaTable))),

                // ---- スイッチバイト ----
                // ---- カメラの接続と状態 ----
                // ---- システム管理 ----
                // 診断 (値: 基板 << 16 | 状態 << 8 | 詳細)、装置別の名前・シリアルNo.・版・稼働時間 (値: 装置 << 24 | 値)
                F(CommandId.CMDID_CHUDIAGNOSISREQ, (c, a, com) => c.SendChuDiagnosisReqCom(a, com), (c, cv, v) => SetChuDiagnosisAnswer(cv, v)),
                F(CommandId.CMDID_CCUDIAGNOSISREQ, (c, a, com) => c.SendCcuDiagnosisReqCom(a, com), (c, cv, v) => cv.CcuDiagnosisStatus = SetDiagnosisAnswer(cv.CcuDiagnosisStatus, v)),
                F(CommandId.CMDID_BPUDIAGNOSISREQ, (c, a, com) => c.SendBpuDiagnosisReqCom(a, com), (c, cv, v) => cv.BpuDiagnosisStatus = SetDiagnosisAnswer(cv.BpuDiagnosisStatus, v)),
                F(CommandId.CMDID_MODELNAMEREQ, (c, a, com) => c.SendModelNameReqCom(a, com), (c, cv, v) => SetUnitAnswer(cv, v, nameof(CnaValue.ChuName), nameof(CnaValue.CcuName), nameof(CnaValue.BpuName))),
                F(CommandId.CMDID_SYSTEMSERNOREQ, (c, a, com) => c.SendSystemSerNoReqCom(a, 0, com), (c, cv, v) => SetUnitAnswer(cv, v, nameof(CnaValue.ChuSystemSerialNo), nameof(CnaValue.CcuSystemSerialNo), nameof(CnaValue.BpuSystemSerialNo))),
                F(CommandId.CMDID_SYSTEMSOFTVERREQ, (c, a, com) => c.SendSystemSoftVerReqCom(a, 0, com), (c, cv, v) => SetSoftVersionAnswer(cv, v)),
                F(CommandId.CMDID_OPERATIONHOURSREQ, (c, a, com) => c.SendOperationHoursReqCom(a, 0, com), (c, cv, v) => SetUnitAnswer(cv, v, nameof(CnaValue.ChuOperaitonHours), nameof(CnaValue.CcuOperaitonHours), nameof(CnaValue.BpuOperaitonHours))),
                // 光レベル画面: 反射率レベル、ケーブルの状態 (反射率レベルを返す CCU は光回線)
                A(CommandId.CMDID_SEPARATECAMERAFORMREQ, (c, a, com) => c.SendSeparateCameraFormReqCom(a, com), M(nameof(CnaValue.SeparateCameraForm))),
                A(CommandId.CMDID_CHUREFLECTIONLEVEL, (c, a, com) => c.SendChuReflectionLevelReqCom(a, com), M(nameof(CnaValue.ChuReflectionLevel))),
                F(CommandId.CMDID_CCUREFLECTIONLEVEL, (c, a, com) => c.SendCcuReflectionLevelReqCom(a, com), (c, cv, v) => SetCcuReflectionAnswer(cv, v)),
                A(CommandId.CMDID_BPUCCUREFLECTIONLEVEL, (c, a, com) => c.SendBpuCcuReflectionLevelReqCom(a, com), M(nameof(CnaValue.BpuCcuReflectionLevel))),
                A(CommandId.CMDID_BPUCHUREFLECTIONLEVEL, (c, a, com) => c.SendBpuChuReflectionLevelReqCom(a, com), M(nameof(CnaValue.BpuChuReflectionLevel))),
                // アサインの表 (値: 番号 << 16 | 有効 << 8 | カメラ番号): RCPA / CCUA の走査が要求する
                F(CommandId.CMDID_SYSCAMLIST, null, (c, cv, v) => c.SetSystemListAnswer(CommandId.CMDID_SYSCAMLIST, v)),
                F(CommandId.CMDID_PANELLIST, null, (c, cv, v) => c.SetSystemListAnswer(CommandId.CMDID_PANELLIST, v)),
                F(CommandId.CMDID_CCULIST, null, (c, cv, v) => c.SetSystemListAnswer(CommandId.CMDID_CCULIST, v)),
                // バーキャラクタ: 表示サイズ (値: 行数 << 8 | 文字数)、行 (値: 行番号、文字列は GetTextData)
                F(CommandId.CMDID_BARSCHARACTERSIZEREQ, (c, a, com) => c.SendBarsCharacterSizeReqCom(a, com),
                    (c, cv, v) => cv.BarsCharacterMax = new CnaBarsCharacterMaxValue() { m_valid = true, m_row = (byte)(v >> 8), m_column = (byte)v }),
                F(CommandId.CMDID_BARSCHARACTERREQ, null, (c, cv, v) => c.SetBarsCharacterAnswer(cv, v)),
                // マルチフォーマット、リターン設定: バージョンの応答で状態をゲッターから読み直す
                F(CommandId.CMDID_CCUMFVERSIONREQ, (c, a, com) => c.SendCcuMfVersionReqCom(a, com), (c, cv, v) => c.UpdateCcuMultiFormat(cv, (MultiFormatVersionType)v)),
                F(CommandId.CMDID_BPUMFVERSIONREQ, (c, a, com) => c.SendBpuMfVersionReqCom(a, com), (c, cv, v) => c.UpdateBpuMultiFormat(cv, (MultiFormatVersionType)v)),
                F(CommandId.CMDID_CCUFCEXTVERSIONREQ, (c, a, com) => c.SendCcuFcExtVersionReqCom(a, com), (c, cv, v) => c.UpdateReturnSetting(cv, (FormatControlExtVersionType)v)),
                A(CommandId.CMDID_CAMHEADNUMINTERLOCK, null, M(nameof(CnaValue.CamHeadNumInterlockingOn))),
            };
        }
    }
}

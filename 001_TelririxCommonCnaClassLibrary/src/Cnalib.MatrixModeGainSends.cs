/*
 * Turns caller-friendly arguments into the byte arguments of the matching lowercase send_*_com
 * methods and returns their bool result unchanged. Most settings come as an overload pair. One
 * form takes an AddressModifier directly. The other derives it from the all and gall flags: both
 * true gives ADR_BROADCAST, all alone gives ADR_SEL_BROADCAST, and all=false gives NONE. The com
 * array is passed straight through where a form accepts it, and several flag forms pass null
 * instead. Beyond the send calls, the only instance state changed here is MatrixPhase, set by both
 * phase sends, and AllOn, flipped by SetAllOn.
 */
#region

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

#endregion

namespace Telririx.Common.CnaClassLibrary {
  /// <summary>
  /// クラス名　：Cnalib
  /// 概要　　　：CNU-lib関連処理メソッド用クラス
  /// 更新履歴　：2016/01/07 v1.4.0 　初版
  ///  　　　　　2017/06/13 v1.4.6.2　追記 Start_CNC_System_VT
  ///  　　　　　2017/08/02 v1.4.7 　クラス外部利用できるメソッドは、publicに変更
  ///  　　　　　2017/08/03 v1.4.8 　CH/CP毎のBG/Gammaメソッドを追加
  /// </summary>
  public partial class Cnalib : INotifyPropertyChanged {
    #region Matrix

    /// <summary>
    /// CNU GRマトリクスコマンド送信
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendMatrixGRCom(bool all, CommandModifier cmod, short data, byte[] com, Boolean gall = true) {
      // The address byte comes from a nested conditional in which gall is read only when all is
      // true. For example, (true, true) gives ADR_BROADCAST, (true, false) gives
      // ADR_SEL_BROADCAST, and (false, either) gives NONE. cmod is narrowed to byte, while data
      // and com reach send_matrix_GR_com untouched. com has no default in this overload, so
      // callers must pass it explicitly, even as null.
      return send_matrix_GR_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        data, com
        );
    }


    /// <summary>
    /// CNU BGマトリクスコマンド送信　入力アドレスで送信先を指定する場合
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    public bool SendMatrixBGCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) {
      // The caller names the target directly, so no flag logic runs. Both enums are cast to byte,
      // and the short data and the optional com (null when omitted) are forwarded as given. The
      // bool returned by send_matrix_BG_com is returned unchanged.
      return send_matrix_BG_com((byte)amod, (byte)cmod, data, com);
    }


    /// <summary>
    /// CNU BGマトリクスコマンド送信　配列など、入力アドレスと異なるターゲットCNUに送信先を行う場合に利用
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendMatrixBGCom(bool all, CommandModifier cmod, short data, byte[] com, Boolean gall = true) {
      // Uses the same three-way address choice as the GR flag form. For example,
      // SendMatrixBGCom(true, cmod, 10, null, false) reaches send_matrix_BG_com with
      // ADR_SEL_BROADCAST. Leaving gall at its default true would give ADR_BROADCAST instead.
      return send_matrix_BG_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        data, com
        );
    }


    /// <summary>
    /// CNU GRマトリクス/フェーズコマンド送信　入力アドレスで送信先を指定する場合
    /// </summary>
    public bool SendMatrixPhaseCom(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null) {
      // MatrixPhase is written before the send and is never restored. It therefore holds the new
      // phase even when send_matrix_phase_com returns false, and anything reading the property
      // cannot tell a failed send from a successful one.
      this.MatrixPhase = data;
      // The same data byte that was just stored is sent as the command value. A caller-supplied
      // com is forwarded unchanged.
      return send_matrix_phase_com((byte)amod, (byte)cmod, data, com);
    }


    /// <summary>
    /// CNU  GRマトリクス/フェーズコマンド送信　配列など、入力アドレスと異なるターゲットCNUに送信先を行う場合に利用
    /// </summary>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendMatrixPhaseCom(bool all, CommandModifier cmod, byte data, Boolean gall = true) {
      // As in the address form, the property is updated first, regardless of the send's outcome.
      // Both phase overloads therefore keep MatrixPhase equal to the last value requested rather
      // than the last value confirmed.
      this.MatrixPhase = data;
      // This overload has no com parameter, so null is always passed and a prebuilt command array
      // cannot be used with the flag form. Supplying one does not compile, because a bool first
      // argument cannot bind to the AddressModifier overload.
      return send_matrix_phase_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        data, null
        );
    }


    /// <summary>
    /// CNU マトリクスゲートフェーズコマンド送信　入力アドレスで送信先を指定する場合
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    public bool SendMatrixGatePhaseCom(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null) {
      // A thin forward: the enums become bytes, and the data byte and optional com are untouched.
      // Unlike SendMatrixPhaseCom, nothing is stored on the instance.
      return send_matrix_gate_phase_com((byte)amod, (byte)cmod, data, com);
    }


    /// <summary>
    /// CNU マトリクスゲートフェーズコマンド送信　配列など、入力アドレスと異なるターゲットCNUに送信先を行う場合に利用
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendMatrixGatePhaseCom(bool all, CommandModifier cmod, byte data, byte[] com, Boolean gall = true) {
      // This flag overload of the gate phase send still accepts and forwards a com array, unlike
      // the gate on/off flag overload further down, which has none.
      return send_matrix_gate_phase_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        data,
        com
        );
    }


    /// <summary>
    /// CNU マトリクスhueコマンド送信　入力アドレスで送信先を指定する場合
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    public bool SendMatrixHueCom(AddressModifier amod, CommandModifier cmod, byte phase, short data, byte[] com = null) {
      // Hue carries two payload values, the phase byte and the short data. They reach
      // send_matrix_hue_com in that order after the address and modifier casts, with no range
      // checks in this wrapper.
      return send_matrix_hue_com((byte)amod, (byte)cmod, phase, data, com);
    }


    /// <summary>
    /// CNU マトリクスhueコマンド送信　配列など、入力アドレスと異なるターゲットCNUに送信先を行う場合に利用
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendMatrixHueCom(bool all, CommandModifier cmod, byte phase, short data, byte[] com, Boolean gall = true) {
      // The flag form of the hue send. The address comes from all and gall, then cmod as a byte,
      // then phase and data in the same order the address form uses, and com is forwarded. With
      // all=false the target byte is NONE even if gall is true.
      return send_matrix_hue_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        phase,
        data,
        com
        );
    }


    /// <summary>
    /// CNU マトリクスsaturationコマンド送信　入力アドレスで送信先を指定する場合
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    public bool SendMatrixSaturationCom(AddressModifier amod, CommandModifier cmod, byte phase, short data, byte[] com = null) {
      // Saturation has the same shape as hue, a phase byte plus a short value. Both are forwarded
      // to send_matrix_saturation_com unchecked.
      return send_matrix_saturation_com((byte)amod, (byte)cmod, phase, data, com);
    }


    /// <summary>
    /// CNU マトリクスsaturationコマンド送信　配列など、入力アドレスと異なるターゲットCNUに送信先を行う場合に利用
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendMatrixSaturationCom(bool all, CommandModifier cmod, byte phase, short data, byte[] com, Boolean gall = true) {
      // The flag form of the saturation send. Because gall is consulted only when all is set,
      // (false, true) and (false, false) both give NONE.
      return send_matrix_saturation_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        phase,
        data,
        com
        );
    }


    /// <summary>
    /// マトリクスのオールクリア
    /// </summary>
    public bool SendMatrixAllClearCom(bool all, Boolean gall = true) {
      // Unlike every other flag-based method here, all and gall are not collapsed into an
      // AddressModifier. Both bools go to send_matrix_all_clear_com as they are, so any address
      // choice for the clear happens inside that method.
      return send_matrix_all_clear_com(all, gall);
    }


    /// <summary>
    /// CNU マトリクスゲートon offコマンド送信　入力アドレスで送信先を指定する場合
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    public bool SendMatrixGateOnCom(AddressModifier amod, byte phase, Boolean on_off, byte[] com = null) {
      // The gate switch takes no CommandModifier. Only the address byte, the phase byte, the
      // on_off flag and com are forwarded.
      return send_matrix_gate_on_com((byte)amod, phase, on_off, com);
    }


    /// <summary>
    /// CNU マトリクスゲートon offコマンド送信　配列など、入力アドレスと異なるターゲットCNUに送信先を行う場合に利用
    /// </summary>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendMatrixGateOnCom(bool all, byte phase, Boolean on_off, Boolean gall = true) {
      // No com parameter exists on this flag overload, so null is passed. The phase and on_off
      // values go through in the same order as in the address form.
      return send_matrix_gate_on_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        phase,
        on_off,
        null
        );
    }


    /// <summary>
    /// CNU プリセットマトリクスcom送信　入力アドレスで送信先を指定する場合
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    public bool SendMatrixPresetMatrixCom(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null) {
      // The preset matrix value is a single byte, forwarded with the address and modifier bytes
      // and the optional com.
      return send_matrix_preset_matrix_com((byte)amod, (byte)cmod, data, com);
    }


    /// <summary>
    /// CNU プリセットマトリクスcom送信　配列など、入力アドレスと異なるターゲットCNUに送信先を行う場合に利用
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendMatrixPresetMatrixCom(bool all, CommandModifier cmod, byte data, byte[] com, Boolean gall = true) {
      // The flag form of the preset matrix send forwards com. The preset on/off flag form below
      // differs: it has no com and always passes null.
      return send_matrix_preset_matrix_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        data,
        com
        );
    }


    /// <summary>
    /// CNU マルチマトリクスon offコマンド送信　入力アドレスで送信先を指定する場合
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    public bool SendMatrixMultiMatrixOnCom(AddressModifier amod, CommandModifier cmod, Boolean on_off, byte[] com = null) {
      // The multi matrix switch passes the on_off Boolean as a bool; it is not converted to a byte
      // in this wrapper.
      return send_matrix_multi_matrix_on_com((byte)amod, (byte)cmod, on_off, com);
    }


    /// <summary>
    /// CNU マルチマトリクスon offコマンド送信　配列など、入力アドレスと異なるターゲットCNUに送信先を行う場合に利用
    /// </summary>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendMatrixMultiMatrixOnCom(bool all, CommandModifier cmod, Boolean on_off, Boolean gall = true) {
      // Flag-based on/off overloads like this one take no com. Callers needing a prebuilt command
      // array must use the AddressModifier form.
      return send_matrix_multi_matrix_on_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        on_off,
        null
        );
    }


    /// <summary>
    /// CNUプリセットマトリクスon offコマンド送信　入力アドレスで送信先を指定する場合
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    public bool SendMatrixPresetMatrixOnCom(AddressModifier amod, CommandModifier cmod, Boolean on_off, byte[] com = null) {
      // Forwards the preset matrix switch, with cmod cast to its numeric byte value for
      // send_matrix_preset_matrix_on_com.
      return send_matrix_preset_matrix_on_com((byte)amod, (byte)cmod, on_off, com);
    }


    /// <summary>
    /// CNUプリセットマトリクスon offコマンド送信　配列など、入力アドレスと異なるターゲットCNUに送信先を行う場合に利用
    /// </summary>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendMatrixPresetMatrixOnCom(bool all, CommandModifier cmod, Boolean on_off, Boolean gall = true) {
      // The address comes from all and gall and com is null; otherwise this matches the address
      // form above.
      return send_matrix_preset_matrix_on_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        on_off,
        null
        );
    }


    /// <summary>
    /// CNU ユーザーマトリクスon offコマンド送信　入力アドレスで送信先を指定する場合
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    public bool SendMatrixUserMatrixOnCom(AddressModifier amod, CommandModifier cmod, Boolean on_off, byte[] com = null) {
      // The user matrix switch is forwarded with the address and modifier bytes, the on_off flag
      // and the optional com.
      return send_matrix_user_matrix_on_com((byte)amod, (byte)cmod, on_off, com);
    }


    /// <summary>
    /// CNU ユーザーマトリクスon offコマンド送信　配列など、入力アドレスと異なるターゲットCNUに送信先を行う場合に利用
    /// </summary>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendMatrixUserMatrixOnCom(bool all, CommandModifier cmod, Boolean on_off, Boolean gall = true) {
      // Flag form of the user matrix switch; for example, all=true with the default gall targets
      // ADR_BROADCAST.
      return send_matrix_user_matrix_on_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        on_off,
        null
        );
    }


    /// <summary>
    /// CNU アダプティブマトリクスon offコマンド送信　入力アドレスで送信先を指定する場合
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    public bool SendMatrixAdaptiveMatrixOnCom(AddressModifier amod, CommandModifier cmod, Boolean on_off, byte[] com = null) {
      // The adaptive matrix switch is forwarded unchanged apart from the two enum-to-byte casts.
      return send_matrix_adaptive_matrix_on_com((byte)amod, (byte)cmod, on_off, com);
    }


    /// <summary>
    /// CNU アダプティブマトリクスon offコマンド送信　配列など、入力アドレスと異なるターゲットCNUに送信先を行う場合に利用
    /// </summary>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendMatrixAdaptiveMatrixOnCom(bool all, CommandModifier cmod, Boolean on_off, Boolean gall = true) {
      // Flag form of the adaptive switch; with no com parameter, null is always sent.
      return send_matrix_adaptive_matrix_on_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        on_off,
        null
        );
    }


    /// <summary>
    /// CNU マトリクスon offコマンド送信　入力アドレスで送信先を指定する場合
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    public bool SendMatrixMatrixOnCom(AddressModifier amod, CommandModifier cmod, Boolean on_off, byte[] com = null) {
      // The overall matrix switch. Of this pair, only this address form accepts com, which
      // defaults to null when omitted.
      return send_matrix_matrix_on_com((byte)amod, (byte)cmod, on_off, com);
    }


    /// <summary>
    /// CNU マトリクスon offコマンド送信　配列など、入力アドレスと異なるターゲットCNUに送信先を行う場合に利用
    /// </summary>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendMatrixMatrixOnCom(bool all, CommandModifier cmod, Boolean on_off, Boolean gall = true) {
      // With all=false the address byte is NONE. What NONE targets is decided inside
      // send_matrix_matrix_on_com, not here.
      return send_matrix_matrix_on_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        on_off,
        null
        );
    }


    /// <summary>
    /// マトリクス・ユーザーのクリア
    /// </summary>
    public bool SendMatrixPanelClearCom() {
      // Takes no arguments, so both the addressing and the content of this clear are decided
      // entirely by send_matrix_panel_clear_com.
      return send_matrix_panel_clear_com();
    }

    #endregion

    #region Vmodsaw

    /// <summary>
    /// vmodsaw R
    /// </summary>
    public bool SendVmodsawRCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) {
      // The address form for the vmodsaw R value. com defaults to null when omitted and is
      // forwarded either way.
      return send_vmodsaw_R_com((byte)amod, (byte)cmod, data, com);
    }

    /// <summary>
    /// vmodsaw R
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendVmodsawRCom(bool all, CommandModifier cmod, short data, byte[] com, Boolean gall = true) {
      // The R value goes through the flag form with no range check on the short data; clamping, if
      // any, is left to send_vmodsaw_R_com.
      return send_vmodsaw_R_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        data, com
        );
    }


    /// <summary>
    /// vmodsaw G
    /// </summary>
    public bool SendVmodsawGCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) {
      // The G counterpart of the R send, with the same argument order: address byte, modifier
      // byte, short data, com.
      return send_vmodsaw_G_com((byte)amod, (byte)cmod, data, com);
    }

    /// <summary>
    /// vmodsaw G
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendVmodsawGCom(bool all, CommandModifier cmod, short data, byte[] com, Boolean gall = true) {
      // Flag form for G; the address follows the same all/gall rule as every other flag overload
      // in this region.
      return send_vmodsaw_G_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        data,
        com
        );
    }


    /// <summary>
    /// vmodsaw B
    /// </summary>
    public bool SendVmodsawBCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) {
      // The B value is forwarded exactly as the R and G wrappers do.
      return send_vmodsaw_B_com((byte)amod, (byte)cmod, data, com);
    }


    /// <summary>
    /// vmodsaw B
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendVmodsawBCom(bool all, CommandModifier cmod, short data, byte[] com, Boolean gall = true) {
      // Flag form for B. com is required here and passed through.
      return send_vmodsaw_B_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        data,
        com
        );
    }

    /// <summary>
    /// vmodsaw master
    /// </summary>
    public bool SendVmodsawMasterCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) {
      // The vmodsaw master value is forwarded as a short alongside the address and modifier bytes.
      return send_vmodsaw_master_com((byte)amod, (byte)cmod, data, com);
    }

    /// <summary>
    /// vmodsaw master
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendVmodsawMasterCom(bool all, CommandModifier cmod, short data, byte[] com, Boolean gall = true) {
      // Flag form for the master value. For example, all=true with gall=false sends to
      // ADR_SEL_BROADCAST.
      return send_vmodsaw_master_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        data,
        com
        );
    }

    /// <summary>
    /// vmodsaw on off
    /// </summary>
    public bool SendVmodsawOnCom(AddressModifier amod, CommandModifier cmod, Boolean on_off, byte[] com = null) {
      // The vmodsaw switch is forwarded with both modifiers as bytes and on_off as a bool.
      return send_vmodsaw_on_com((byte)amod, (byte)cmod, on_off, com);
    }

    /// <summary>
    /// vmodsaw on off
    /// </summary>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendVmodsawOnCom(bool all, CommandModifier cmod, Boolean on_off, Boolean gall = true) {
      // The flag overload has no com, so null is sent.
      return send_vmodsaw_on_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        on_off, null
        );
    }


    /// <summary>
    /// vmオールクリア
    /// </summary>
    public bool SendVmodsawPanelClearCom() {
      // A parameterless clear for the vmodsaw group, delegated entirely to
      // send_vmodsaw_panel_clear_com.
      return send_vmodsaw_panel_clear_com();
    }

    #endregion

    #region saturation

    /// <summary>
    /// CCU saturation
    /// </summary>
    public bool SendCcuSaturationCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) {
      // The CCU saturation value forwards its short data with the two modifier bytes.
      return send_CCU_saturation_com((byte)amod, (byte)cmod, data, com);
    }


    /// <summary>
    /// CCU saturation
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendCcuSaturationCom(bool all, CommandModifier cmod, short data, byte[] com, Boolean gall = true) {
      // Flag form; all=true with gall=false gives ADR_SEL_BROADCAST, and all=false gives NONE.
      return send_CCU_saturation_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        data,
        com
        );
    }


    /// <summary>
    /// CHU saturation
    /// </summary>
    public bool SendChuSaturationCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) {
      // The CHU counterpart calls send_CHU_saturation_com rather than the CCU method. The
      // arguments have the same shape, so a call meant for one unit type must use the matching
      // wrapper.
      return send_CHU_saturation_com((byte)amod, (byte)cmod, data, com);
    }


    /// <summary>
    /// CHU saturation
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendChuSaturationCom(bool all, CommandModifier cmod, short data, byte[] com, Boolean gall = true) {
      // Flag form for CHU saturation, forwarding com as given.
      return send_CHU_saturation_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        data,
        com
        );
    }


    /// <summary>
    /// CCU saturation on off
    /// </summary>
    public bool SendCcuSaturationOnCom(AddressModifier amod, CommandModifier cmod, Boolean on_off, byte[] com = null) {
      // The CCU saturation switch, forwarded with address, modifier, flag and optional com.
      return send_CCU_saturation_on_com((byte)amod, (byte)cmod, on_off, com);
    }


    /// <summary>
    /// CCU saturation on off
    /// </summary>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendCcuSaturationOnCom(bool all, CommandModifier cmod, Boolean on_off, Boolean gall = true) {
      // Flag form; com is fixed to null.
      return send_CCU_saturation_on_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        on_off,
        null
        );
    }


    /// <summary>
    /// CHU saturation on off
    /// </summary>
    public bool SendChuSaturationOnCom(AddressModifier amod, CommandModifier cmod, Boolean on_off, byte[] com = null) {
      // The CHU saturation switch, mirroring the CCU switch above.
      return send_CHU_saturation_on_com((byte)amod, (byte)cmod, on_off, com);
    }


    /// <summary>
    /// CHU saturation on off
    /// </summary>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendChuSaturationOnCom(bool all, CommandModifier cmod, Boolean on_off, Boolean gall = true) {
      // Flag form for the CHU switch, with null com.
      return send_CHU_saturation_on_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        on_off,
        null
        );
    }

    #endregion

    #region gammatable

    /// <summary>
    /// gammatable:type
    /// </summary>
    public bool SendGammatableTypeCom(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null, Boolean all_without_own = false) {
      // The gamma table address forms expose all_without_own and forward it as the last argument.
      // It defaults to false when omitted.
      return send_gammatable_type_com((byte)amod, (byte)cmod, data, com, all_without_own);
    }


    /// <summary>
    /// gammatable:type
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendGammatableTypeCom(bool all, CommandModifier cmod, byte data, byte[] com, Boolean gall = true) {
      // The flag overload has no all_without_own parameter and always passes false. That option is
      // therefore reachable only through the AddressModifier overload.
      return send_gammatable_type_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        data,
        com,
        false
        );
    }


    /// <summary>
    /// gammatable:standard
    /// </summary>
    public bool SendGammatableStandardCom(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null, Boolean all_without_own = false) {
      // Forwards the standard table value along with the caller's all_without_own.
      return send_gammatable_standard_com((byte)amod, (byte)cmod, data, com, all_without_own);
    }


    /// <summary>
    /// gammatable:standard
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendGammatableStandardCom(bool all, CommandModifier cmod, byte data, byte[] com, Boolean gall = true) {
      // As with the type send, false is hard-coded in place of all_without_own.
      return send_gammatable_standard_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        data,
        com,
        false
        );
    }


    /// <summary>
    /// gammatable:special
    /// </summary>
    public bool SendGammatableSpecialCom(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null, Boolean all_without_own = false) {
      // Forwards the special table value, including all_without_own.
      return send_gammatable_special_com((byte)amod, (byte)cmod, data, com, all_without_own);
    }


    /// <summary>
    /// gammatable:special
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendGammatableSpecialCom(bool all, CommandModifier cmod, byte data, byte[] com, Boolean gall = true) {
      // Flag form for the special table; the last argument is always false.
      return send_gammatable_special_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        data,
        com,
        false
        );
    }


    /// <summary>
    /// gammatable:hyper
    /// </summary>
    public bool SendGammatableHyperCom(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null, Boolean all_without_own = false) {
      // Forwards the hyper table value with all_without_own.
      return send_gammatable_hyper_com((byte)amod, (byte)cmod, data, com, all_without_own);
    }


    /// <summary>
    /// gammatable:hyper
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendGammatableHyperCom(bool all, CommandModifier cmod, byte data, byte[] com, Boolean gall = true) {
      // Flag form for the hyper table, with false for all_without_own.
      return send_gammatable_hyper_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        data,
        com,
        false
        );
    }


    /// <summary>
    /// gammatable:user
    /// </summary>
    public bool SendGammatableUserCom(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null, Boolean all_without_own = false) {
      // Forwards the user table value with all_without_own.
      return send_gammatable_user_com((byte)amod, (byte)cmod, data, com, all_without_own);
    }


    /// <summary>
    /// gammatable:user
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendGammatableUserCom(bool all, CommandModifier cmod, byte data, byte[] com, Boolean gall = true) {
      // Flag form for the user table. data and com share a line, but the argument order matches
      // the other gamma table calls.
      return send_gammatable_user_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        data, com,
        false
        );
    }

    #endregion    

    #region whiteclip

    /// <summary>
    /// whiteclip R
    /// </summary>
    public bool SendWhiteclipRCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) {
      // The whiteclip R value is a short, forwarded with the address and modifier bytes.
      return send_whiteclip_R_com((byte)amod, (byte)cmod, data, com);
    }

    /// <summary>
    /// whiteclip R
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendWhiteclipRCom(bool all, CommandModifier cmod, short data, byte[] com, Boolean gall = true) {
      // Flag form for R; com is required and forwarded.
      return send_whiteclip_R_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        data,
        com
        );
    }


    /// <summary>
    /// whiteclip G
    /// </summary>
    public bool SendWhiteclipGCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) {
      // The G value is forwarded in the same layout as R.
      return send_whiteclip_G_com((byte)amod, (byte)cmod, data, com);
    }

    /// <summary>
    /// whiteclip G
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendWhiteclipGCom(bool all, CommandModifier cmod, short data, byte[] com, Boolean gall = true) {
      // Flag form for G.
      return send_whiteclip_G_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        data,
        com
        );
    }


    /// <summary>
    /// whiteclip B
    /// </summary>
    public bool SendWhiteclipBCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) {
      // The B value is forwarded in the same layout as R and G.
      return send_whiteclip_B_com((byte)amod, (byte)cmod, data, com);
    }

    /// <summary>
    /// whiteclip B
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendWhiteclipBCom(bool all, CommandModifier cmod, short data, byte[] com, Boolean gall = true) {
      // Flag form for B.
      return send_whiteclip_B_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        data,
        com
        );
    }


    /// <summary>
    /// whiteclip master
    /// </summary>
    public bool SendWhiteclipMasterCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null, Boolean all_without_own = false) {
      // Unlike the R, G and B sends, the master value takes all_without_own and forwards the
      // caller's choice, false by default.
      return send_whiteclip_master_com((byte)amod, (byte)cmod, data, com, all_without_own);
    }

    /// <summary>
    /// whiteclip master
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendWhiteclipMasterCom(bool all, CommandModifier cmod, short data, byte[] com, Boolean gall = true) {
      // The flag form cannot express all_without_own and passes false.
      return send_whiteclip_master_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        data,
        com,
        false
        );
    }

    /// <summary>
    /// whiteclip on off
    /// </summary>
    public bool SendWhiteclipOnCom(AddressModifier amod, CommandModifier cmod, Boolean on_off, byte[] com = null, Boolean all_without_own = false) {
      // The whiteclip switch also carries all_without_own in its address form, forwarded after
      // com.
      return send_whiteclip_on_com((byte)amod, (byte)cmod, on_off, com, all_without_own);
    }

    /// <summary>
    /// whiteclip on off
    /// </summary>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendWhiteclipOnCom(bool all, CommandModifier cmod, Boolean on_off, Boolean gall = true) {
      // This flag form has neither com nor all_without_own, so it passes null and false as the
      // last two arguments.
      return send_whiteclip_on_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        on_off,
        null,
        false
        );
    }


    /// <summary>
    /// whiteclipのオールクリア
    /// </summary>
    public bool SendWhiteclipPanelClearCom() {
      // A parameterless clear for the whiteclip group.
      return send_whiteclip_panel_clear_com();
    }

    #endregion

    #region lowkeysat

    /// <summary>
    /// lowkeysat on off
    /// </summary>
    public bool SendLowkeysatOnCom(AddressModifier amod, CommandModifier cmod, Boolean on_off, byte[] com = null) {
      // The lowkeysat switch, forwarded with both modifier bytes.
      return send_lowkeysat_on_com((byte)amod, (byte)cmod, on_off, com);
    }


    /// <summary>
    /// lowkeysat on off
    /// </summary>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendLowkeysatOnCom(bool all, CommandModifier cmod, Boolean on_off, Boolean gall = true) {
      // Flag form; null is passed for com.
      return send_lowkeysat_on_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        on_off,
        null
        );
    }

    /// <summary>
    /// lowkeysat range
    /// </summary>
    public bool SendLowkeysatRangeCom(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null) {
      // The range value is a byte, while the level below is a short, so the two wrappers are not
      // interchangeable.
      return send_lowkeysat_range_com((byte)amod, (byte)cmod, data, com);
    }


    /// <summary>
    /// lowkeysat range
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendLowkeysatRangeCom(bool all, CommandModifier cmod, byte data, byte[] com, Boolean gall = true) {
      // Flag form for the range value, forwarding com.
      return send_lowkeysat_range_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        data,
        com
        );
    }

    /// <summary>
    /// lowkeysat level
    /// </summary>
    public bool SendLowkeysatLevelCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) {
      // The level value is a short, forwarded unchecked.
      return send_lowkeysat_level_com((byte)amod, (byte)cmod, data, com);
    }

    /// <summary>
    /// lowkeysat level
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendLowkeysatLevelCom(bool all, CommandModifier cmod, short data, byte[] com, Boolean gall = true) {
      // Flag form for the level value; for example, all=false sends with NONE.
      return send_lowkeysat_level_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        data,
        com
        );
    }
    #endregion

    #region monocolor


    /// <summary>
    /// monocolor saturation
    /// </summary>
    public bool SendMonocolorSaturationCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) {
      // The monocolor saturation value is a short, forwarded with the address and modifier bytes.
      return send_monocolor_saturation_com((byte)amod, (byte)cmod, data, com);
    }

    /// <summary>
    /// monocolor saturation
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendMonocolorSaturationCom(bool all, CommandModifier cmod, short data, byte[] com, Boolean gall = true) {
      // Flag form for monocolor saturation.
      return send_monocolor_saturation_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        data,
        com
        );
    }


    /// <summary>
    /// monocolor hue
    /// </summary>
    public bool SendMonocolorHueCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) {
      // Monocolor hue takes only a short, with no phase byte, unlike the matrix hue send.
      return send_monocolor_hue_com((byte)amod, (byte)cmod, data, com);
    }


    /// <summary>
    /// monocolor hue
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendMonocolorHueCom(bool all, CommandModifier cmod, short data, byte[] com, Boolean gall = true) {
      // Flag form for monocolor hue, forwarding com.
      return send_monocolor_hue_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        data,
        com
        );
    }

    /// <summary>
    /// monocolor on off
    /// </summary>
    public bool SendMonocolorOnCom(AddressModifier amod, CommandModifier cmod, Boolean on_off, byte[] com = null) {
      // The monocolor switch, forwarded with the optional com.
      return send_monocolor_on_com((byte)amod, (byte)cmod, on_off, com);
    }


    /// <summary>
    /// monocolor on off
    /// </summary>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendMonocolorOnCom(bool all, CommandModifier cmod, Boolean on_off, Boolean gall = true) {
      // Flag form; com is null.
      return send_monocolor_on_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        on_off,
        null
        );
    }


    /// <summary>
    /// オールクリア
    /// </summary>
    public bool SendMonocolorPanelClearCom() {
      // A parameterless clear for the monocolor group.
      return send_monocolor_panel_clear_com();
    }
    #endregion

    #region ccs

    /// <summary>
    /// ccs on off
    /// </summary>
    public bool SendCcsOnCom(AddressModifier amod, CommandModifier cmod, Boolean on_off, byte[] com = null) {
      // The ccs switch, forwarded with both modifier bytes.
      return send_ccs_on_com((byte)amod, (byte)cmod, on_off, com);
    }


    /// <summary>
    ///  ccs on off
    /// </summary>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendCcsOnCom(bool all, CommandModifier cmod, Boolean on_off, Boolean gall = true) {
      // Flag form; com is null.
      return send_ccs_on_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        on_off,
        null
        );
    }

    /// <summary>
    /// ccs level
    /// </summary>
    public bool SendCcsLevelCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) {
      // The ccs level is a short, forwarded unchecked.
      return send_ccs_level_com((byte)amod, (byte)cmod, data, com);
    }


    /// <summary>
    /// ccs level
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendCcsLevelCom(bool all, CommandModifier cmod, short data, byte[] com, Boolean gall = true) {
      // Flag form for the ccs level.
      return send_ccs_level_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        data,
        com
        );
    }

    #endregion

    #region ns

    /// <summary>
    /// ns on off
    /// </summary>
    public bool SendNsOnCom(AddressModifier amod, CommandModifier cmod, Boolean on_off, byte[] com = null) {
      // The ns switch, forwarded with the optional com.
      return send_ns_on_com((byte)amod, (byte)cmod, on_off, com);
    }


    /// <summary>
    /// ns on off
    /// </summary>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendNsOnCom(bool all, CommandModifier cmod, Boolean on_off, Boolean gall = true) {
      // Flag form of the ns switch with null com.
      return send_ns_on_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        on_off,
        null
        );
    }


    /// <summary>
    /// ns level mode
    /// </summary>
    public bool SendNsLevelModeCom(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null) {
      // The ns level mode is a byte value, forwarded with the address and modifier bytes.
      return send_ns_level_mode_com((byte)amod, (byte)cmod, data, com);
    }

    /// <summary>
    /// ns level mode
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendNsLevelModeCom(bool all, CommandModifier cmod, byte data, byte[] com, Boolean gall = true) {
      // Flag form for the ns level mode; com is required and forwarded.
      return send_ns_level_mode_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        data,
        com
        );
    }



    #endregion

    #region mode

    /// <summary>
    /// Toggles an instance flag and returns the new state; no command is sent and no address is
    /// involved.
    /// </summary>
    public bool SetAllOn() {
      // Each call flips AllOn, so a value of false becomes true and then false again: two calls
      // restore the starting value.
      this.AllOn = !this.AllOn;
      // Returns the value just stored, so the caller learns the state after the toggle rather than
      // before it.
      return this.AllOn;
    }


    /// <summary>
    /// mode cam_w on off
    /// </summary>
    public bool SendModeCampwOnCom(AddressModifier amod, CommandModifier cmod, Boolean on_off, byte[] com = null) {
      // The cam_w switch, forwarded with the address and modifier bytes and the optional com.
      return send_mode_campw_on_com((byte)amod, (byte)cmod, on_off, com);
    }


    /// <summary>
    /// mode cam_w on off
    /// </summary>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendModeCampwOnCom(bool all, CommandModifier cmod, Boolean on_off, Boolean gall = true) {
      // Flag form; com is always null.
      return send_mode_campw_on_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        on_off,
        null
        );
    }


    /// <summary>
    /// mode vf_pw on off
    /// </summary>
    public bool SendModeVfpwOnCom(AddressModifier amod, CommandModifier cmod, Boolean on_off, byte[] com = null) {
      // The vf_pw switch, forwarded in the same layout as cam_w.
      return send_mode_vfpw_on_com((byte)amod, (byte)cmod, on_off, com);
    }


    /// <summary>
    /// mode vf_pw on off
    /// </summary>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendModeVfpwOnCom(bool all, CommandModifier cmod, Boolean on_off, Boolean gall = true) {
      // Flag form for vf_pw, with null com.
      return send_mode_vfpw_on_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        on_off,
        null
        );
    }

    /// <summary>
    /// mode test1 on off
    /// </summary>
    public bool SendModeTest1OnCom(AddressModifier amod, CommandModifier cmod, Boolean on_off, byte[] com = null) {
      // The test1 switch; the test1 to test6 pairs share this exact shape and differ only in the
      // send method called.
      return send_mode_test1_on_com((byte)amod, (byte)cmod, on_off, com);
    }

    /// <summary>
    /// mode test1 on off
    /// </summary>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendModeTest1OnCom(bool all, CommandModifier cmod, Boolean on_off, Boolean gall = true) {
      // Flag form for test1; all=true with gall=true gives ADR_BROADCAST.
      return send_mode_test1_on_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        on_off,
        null
        );
    }


    /// <summary>
    /// mode test2 on off
    /// </summary>
    public bool SendModeTest2OnCom(AddressModifier amod, CommandModifier cmod, Boolean on_off, byte[] com = null) {
      // The test2 switch, forwarded as the other test switches are.
      return send_mode_test2_on_com((byte)amod, (byte)cmod, on_off, com);
    }


    /// <summary>
    /// mode test2 on off
    /// </summary>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendModeTest2OnCom(bool all, CommandModifier cmod, Boolean on_off, Boolean gall = true) {
      // Flag form for test2, with null com.
      return send_mode_test2_on_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        on_off,
        null
        );
    }


    /// <summary>
    /// mode test3 on off
    /// </summary>
    public bool SendModeTest3OnCom(AddressModifier amod, CommandModifier cmod, Boolean on_off, byte[] com = null) {
      // The test3 switch.
      return send_mode_test3_on_com((byte)amod, (byte)cmod, on_off, com);
    }


    /// <summary>
    /// mode test3 on off
    /// </summary>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendModeTest3OnCom(bool all, CommandModifier cmod, Boolean on_off, Boolean gall = true) {
      // Flag form for test3.
      return send_mode_test3_on_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        on_off,
        null
        );
    }


    /// <summary>
    /// mode test4 on off
    /// </summary>
    public bool SendModeTest4OnCom(AddressModifier amod, CommandModifier cmod, Boolean on_off, byte[] com = null) {
      // The test4 switch.
      return send_mode_test4_on_com((byte)amod, (byte)cmod, on_off, com);
    }


    /// <summary>
    /// mode test4 on off
    /// </summary>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendModeTest4OnCom(bool all, CommandModifier cmod, Boolean on_off, Boolean gall = true) {
      // Flag form for test4.
      return send_mode_test4_on_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        on_off,
        null
        );
    }


    /// <summary>
    /// mode test5 on off
    /// </summary>
    public bool SendModeTest5OnCom(AddressModifier amod, CommandModifier cmod, Boolean on_off, byte[] com = null) {
      // The test5 switch.
      return send_mode_test5_on_com((byte)amod, (byte)cmod, on_off, com);
    }


    /// <summary>
    /// mode test5 on off
    /// </summary>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendModeTest5OnCom(bool all, CommandModifier cmod, Boolean on_off, Boolean gall = true) {
      // Flag form for test5.
      return send_mode_test5_on_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        on_off,
        null
        );
    }


    /// <summary>
    /// mode test6 on off
    /// </summary>
    public bool SendModeTest6OnCom(AddressModifier amod, CommandModifier cmod, Boolean on_off, byte[] com = null) {
      // The test6 switch.
      return send_mode_test6_on_com((byte)amod, (byte)cmod, on_off, com);
    }

    /// <summary>
    /// mode test6 on off
    /// </summary>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendModeTest6OnCom(bool all, CommandModifier cmod, Boolean on_off, Boolean gall = true) {
      // Flag form for test6, with null com.
      return send_mode_test6_on_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        on_off,
        null
        );
    }

    /// <summary>
    /// mode bars on off
    /// </summary>
    public bool SendModeBarsOnCom(AddressModifier amod, CommandModifier cmod, Boolean on_off, byte[] com = null) {
      // The bars switch, forwarded with the address and modifier bytes.
      return send_mode_bars_on_com((byte)amod, (byte)cmod, on_off, com);
    }

    /// <summary>
    /// mode bars on off
    /// </summary>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendModeBarsOnCom(bool all, CommandModifier cmod, Boolean on_off, Boolean gall = true) {
      // Flag form for bars; com is null.
      return send_mode_bars_on_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        on_off,
        null
        );
    }


    /// <summary>
    /// mode close on off
    /// </summary>
    public bool SendModeCloseOnCom(AddressModifier amod, CommandModifier cmod, Boolean on_off, byte[] com = null) {
      // The close switch, forwarded with the optional com.
      return send_mode_close_on_com((byte)amod, (byte)cmod, on_off, com);
    }


    /// <summary>
    /// mode close on off
    /// </summary>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendModeCloseOnCom(bool all, CommandModifier cmod, Boolean on_off, Boolean gall = true) {
      // Flag form for close.
      return send_mode_close_on_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        on_off,
        null
        );
    }


    /// <summary>
    /// mode auto setup com
    /// </summary>
    public bool SendModeLevelCom(AddressModifier amod, AutoSetupStatus stat, byte[] com = null) {
      // An AutoSetupStatus takes the place of the CommandModifier; its cast byte is the second
      // argument to send_mode_level_com, and no data value is sent.
      return send_mode_level_com((byte)amod, (byte)stat, com);
    }


    /// <summary>
    /// mode auto setup com
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendModeLevelCom(bool all, AutoSetupStatus stat, byte[] com, Boolean gall = true) {
      // Flag form for the level command. com is required and forwarded, and stat is cast the same
      // way as in the address form.
      return send_mode_level_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)stat,
        com
        );
    }

    #endregion


    /// <summary>
    /// standard recall
    /// </summary>
    public bool SendStandardRecallCom(AddressModifier amod, Byte file_no, byte[] com = null) {
      // file_no is passed as given, with no range check in this wrapper.
      return send_standard_recall_com((byte)amod, file_no, com);
    }


    /// <summary>
    /// standard recall
    /// </summary>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendStandardRecallCom(bool all, Byte file_no, Boolean gall = true) {
      // Flag form of recall; there is no com parameter, so null is sent.
      return send_standard_recall_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        file_no,
        null
        );
    }

    /// <summary>
    /// standard store
    /// </summary>
    public bool SendStandardStoreCom(AddressModifier amod, Byte file_no, byte[] com = null) {
      // Store takes the same address, file_no and com arguments as recall, but calls
      // send_standard_store_com.
      return send_standard_store_com((byte)amod, file_no, com);
    }


    /// <summary>
    /// standard store
    /// </summary>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendStandardStoreCom(bool all, Byte file_no, Boolean gall = true) {
      // Flag form of store, with null com.
      return send_standard_store_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        file_no,
        null
        );
    }

    /// <summary>
    /// standard recallキャンセル
    /// </summary>
    public bool SendStandardRecallCancelCom(AddressModifier amod, byte[] com = null) {
      // Cancel carries no payload, only the address byte and com.
      return send_standard_recall_cancel_com((byte)amod, com);
    }


    /// <summary>
    /// standard recallキャンセル
    /// </summary>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendStandardRecallCancelCom(bool all, Boolean gall = true) {
      // Flag form of cancel; the send receives only the address byte and null.
      return send_standard_recall_cancel_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        null
        );
    }


    /// <summary>
    /// standard request
    /// </summary>
    public bool SendStandardRequestCom(AddressModifier amod, byte[] com = null) {
      // The request also carries no payload beyond the address and com.
      return send_standard_request_com((byte)amod, com);
    }


    /// <summary>
    /// standard request
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendStandardRequestCom(bool all, byte[] com, Boolean gall = true) {
      // Unlike recall, store and cancel, this flag form accepts com and forwards it.
      return send_standard_request_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        com
        );
    }


    /// <summary>
    /// standard file_no request
    /// </summary>
    public bool SendStandardFileNoCom(AddressModifier amod, byte[] com = null) {
      // The file number request, forwarded with only the address and com.
      return send_standard_file_no_com((byte)amod, com);
    }


    /// <summary>
    /// standard file_no request
    /// </summary>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendStandardFileNoCom(bool all, byte[] com, Boolean gall = true) {
      // com has no default in this flag overload, so callers must pass it, even as null.
      return send_standard_file_no_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        com
        );
    }



    /// <summary>
    /// gain
    /// </summary>
    public bool SendGainMasterDbCom(AddressModifier amod, CommandModifier cmod, short data, byte[] com = null) {
      // The master gain in the db form takes a short, while SendGainMasterCom below takes a byte,
      // and each calls its own send method.
      return send_gain_master_db_com((byte)amod, (byte)cmod, data, com);
    }


    /// <summary>
    /// gain
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendGainMasterDbCom(bool all, CommandModifier cmod, short data, byte[] com, Boolean gall = true) {
      // Flag form of the db gain, forwarding com.
      return send_gain_master_db_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        data,
        com
        );
    }


    /// <summary>
    /// gain
    /// </summary>
    public bool SendGainMasterCom(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null) {
      // The byte-valued master gain goes to send_gain_master_com, separate from the db variant
      // above.
      return send_gain_master_com((byte)amod, (byte)cmod, data, com);
    }


    /// <summary>
    /// gain
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendGainMasterCom(bool all, CommandModifier cmod, byte data, byte[] com, Boolean gall = true) {
      // Flag form of the byte gain; all=true with gall=false gives ADR_SEL_BROADCAST.
      return send_gain_master_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        data,
        com
        );
    }

    /// <summary>
    /// filter nd
    /// </summary>
    public bool SendFilterNdCom(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null) {
      // The nd filter value is a byte, forwarded with the address and modifier bytes.
      return send_filter_nd_com((byte)amod, (byte)cmod, data, com);
    }

    /// <summary>
    /// filter nd
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendFilterNdCom(bool all, CommandModifier cmod, byte data, byte[] com, Boolean gall = true) {
      // Flag form for the nd filter.
      return send_filter_nd_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        data,
        com
        );
    }

    /// <summary>
    /// filter cc
    /// </summary>
    public bool SendFilterCcCom(AddressModifier amod, CommandModifier cmod, byte data, byte[] com = null) {
      // The cc filter value is a byte, in the same layout as nd.
      return send_filter_cc_com((byte)amod, (byte)cmod, data, com);
    }

    /// <summary>
    /// filter cc
    /// </summary>
    /// <param name="com">生成したコマンドデータ。nullの場合は自前で送信する</param>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendFilterCcCom(bool all, CommandModifier cmod, byte data, byte[] com, Boolean gall = true) {
      // Flag form for the cc filter, forwarding com.
      return send_filter_cc_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        data,
        com
        );
    }


    /// <summary>
    /// filter ctrl on off
    /// </summary>
    public bool SendFilterCtrlOnCom(AddressModifier amod, CommandModifier cmod, Boolean on_off, byte[] com = null) {
      // The filter control switch, forwarded with the optional com.
      return send_filter_ctrl_on_com((byte)amod, (byte)cmod, on_off, com);
    }


    /// <summary>
    /// filter ctrl on off
    /// </summary>
    /// <param name="gall">CNU全体送信有効の場合はtrue</param>
    public bool SendFilterCtrlOnCom(bool all, CommandModifier cmod, Boolean on_off, Boolean gall = true) {
      // Flag form of the filter control switch; null is passed for com, as in every flag-based
      // on/off overload in this file.
      return send_filter_ctrl_on_com(
        (byte)((all && gall == true) ? AddressModifier.ADR_BROADCAST : ((all) ? AddressModifier.ADR_SEL_BROADCAST : AddressModifier.NONE)),
        (byte)cmod,
        on_off,
        null
        );
    }
  }
}

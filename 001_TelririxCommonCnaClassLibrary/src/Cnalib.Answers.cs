/*
 * Maps a reply's CommandId to a table row that says how to query the camera for that value and
 * where the reply goes in a CnaValue. AnswerTable builds the rows with the A, F and M factories.
 * FindAnswer turns them into a static dictionary on first use and merges rows that share an id.
 * For a reply, SetAnswer writes the integer into each listed member by reflection and cuts out the
 * member's bits when it has a mask. A row's Fill delegate handles replies that pack several values
 * or need decoding, through SetExecStatus, SetFileStatus, SetFileName and SetBroadcastFormat. Each
 * Ask delegate wraps a send method, or AskSwitch for a switch byte with no send of its own, and
 * either appends the query to a command buffer or sends it at once.
 */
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
            /// <summary>
            /// Key of the row. FindAnswer stores it as (int)Id, and a later row with the same id is
            /// folded into the first row stored rather than added beside it, so one id always
            /// resolves to exactly one Answer.
            /// </summary>
            public CommandId Id;
            /// <summary>
            /// Query for the value: it receives the instance, the camera address modifier and a
            /// command buffer, and returns whatever the wrapped send returns. It is null when the
            /// value has no query command, so such a row only takes replies. After merging, the
            /// first non-null Ask in table order is the one kept.
            /// </summary>
            public Func<Cnalib, AddressModifier, byte[], bool> Ask;
            /// <summary>
            /// Members that take the reply through SetAnswer, each with its own mask, so one reply
            /// can set several members at once. It may be a zero-length array when Fill does all
            /// the work. Merging rows builds a new array with the later row's members after the
            /// earlier ones.
            /// </summary>
            public AnswerMember[] Members;
            /// <summary>メンバーに収まらない応答 (複数の値、ゲッターで読む値) を埋める処理 (カメラの値, 応答の値)</summary>
            public Action<Cnalib, CnaValue, int> Fill;
        }

        /// <summary>
        /// 応答の値を持つメンバー (Mask: スイッチバイト内の位置、0 は値全体)
        /// </summary>
        private sealed class AnswerMember
        {
            /// <summary>
            /// Property of CnaValue that receives the value. M has already checked that it exists
            /// and that its type is bool, byte or a wrapper with a public m_value field, which is
            /// what SetAnswer relies on when it picks how to write.
            /// </summary>
            public PropertyInfo Property;
            /// <summary>
            /// Bits of the reply that belong to this member. SetAnswer keeps reply &amp; Mask and
            /// shifts it down by the position of the lowest set bit, so 0x20 yields 0 or 1 and 0x0F
            /// yields 0..15. Gaps inside a mask are kept as they are, so 0x05 would give 0, 1, 4 or
            /// 5.
            /// </summary>
            public int Mask;
        }

        /// <summary>
        /// Builds a row whose reply is handled only by SetAnswer on its members. Fill stays null,
        /// which the += in FindAnswer treats as nothing to add when rows merge. ask may be null for
        /// a value that only arrives as a reply.
        /// </summary>
        private static Answer A(CommandId id, Func<Cnalib, AddressModifier, byte[], bool> ask, params AnswerMember[] members)
        {
            // Members holds the params array itself, so a call with no members gives a zero-length
            // array, not null, and FindAnswer can copy it into a List without a check.
            return new Answer() { Id = id, Ask = ask, Members = members };
        }

        /// <summary>
        /// Same as A but with a Fill delegate for replies that members can't hold, such as a file
        /// number packed with a status, or a value that has to be decoded or read back through
        /// other calls. Members listed here are still set by SetAnswer as well, so a row can do
        /// both, as the crop-control and separate-camera-form rows do.
        /// </summary>
        private static Answer F(CommandId id, Func<Cnalib, AddressModifier, byte[], bool> ask, Action<Cnalib, CnaValue, int> fill, params AnswerMember[] members)
        {
            // All four fields are set here, so Fill is the only difference from a row made by A.
            return new Answer() { Id = id, Ask = ask, Members = members, Fill = fill };
        }

        /// <param name="name">CnaXxxValue のメンバー、またはスナップファイルが読む bool / byte のメンバー (Bcf...)</param>
        private static AnswerMember M(string name, int mask = 0)
        {
            // Looks up a public property of CnaValue by name. GetProperty returns null when there
            // is none, and the next check turns that case into an exception instead of a row that
            // could never be written.
            PropertyInfo pi = typeof(CnaValue).GetProperty(name);
            // Accepted types are a wrapper that exposes a public field named m_value, whose
            // m_value and m_valid SetAnswer writes, or a plain bool or byte property that
            // SetAnswer sets directly. Any other property type is rejected here even though the
            // property exists.
            if (pi == null || (pi.PropertyType.GetField("m_value") == null && pi.PropertyType != typeof(bool) && pi.PropertyType != typeof(byte)))
            {
                // The exception carries only the name. Table rows call M while the table is built,
                // so a bad name aborts the whole build inside FindAnswer before s_answers is set.
                // The Fill lambdas that call M for auto setup and crop control check their name
                // only when such a reply arrives.
                throw new ArgumentException(name);
            }
            // The PropertyInfo is resolved once per M call, so rows made at table build time don't
            // look the property up again for each reply; SetAnswer still looks up the fields on
            // every write.
            return new AnswerMember() { Property = pi, Mask = mask };
        }

        // 全カメラ指定 (bool all, gall) の送信だけがある値の照合: ADR_SEL_BROADCAST は all、ADR_BROADCAST は all と gall
        private static bool All(AddressModifier a) { return a != AddressModifier.NONE; }
        /// <summary>
        /// Both helpers turn the modifier into the pair of flags that some sends take instead of an
        /// AddressModifier. NONE gives (false, false), ADR_SEL_BROADCAST gives (true, false) and
        /// ADR_BROADCAST gives (true, true). Any other modifier also gives all without gall,
        /// because All only tests against NONE.
        /// </summary>
        private static bool Gall(AddressModifier a) { return a == AddressModifier.ADR_BROADCAST; }

        /// <summary>
        /// 送信のないスイッチバイトの照合: (グループ, アドレス, データ 0, マスク 0) のコマンドを自由コマンドで送る。
        /// amod のあるとき (空のバッファ、または直接の送信) は、送信と同じくカメラ選択 (CNU_SWITCH_ABS, CNU_SW_CAMERA_SELECT, amod) で始める
        /// </summary>
        private static bool AskSwitch(Cnalib c, AddressModifier amod, byte group, byte address, byte[] com)
        {
            // Command layout: byte 0 counts the command bytes that follow, so the array is one
            // longer than the longest command. A new array is all zero, which supplies the data 0
            // and mask 0 bytes after group and address without writing them.
            byte[] cmd = new byte[MAX_COMMAND_LENGTH + 1];
            // The camera-select prefix is added only for an addressed query that starts an empty
            // buffer (com[0] == 0) or is sent on its own (com null). A query appended to a buffer
            // that already holds commands gets none. null is tested first, so com[0] is read only
            // when a buffer exists.
            if (amod != AddressModifier.NONE && (com == null || com[0] == 0))
            {
                // The select command is three bytes, group, address and a data byte with no mask,
                // so the count starts at 3 and the query is written after it.
                cmd[0] = 3;
                cmd[1] = CNU_SWITCH_ABS;
                // The address is cast from the CNU_SW_Address enum to its byte value.
                cmd[2] = (byte)CNU_SW_Address.CNU_SW_CAMERA_SELECT;
                // The modifier itself is the data byte of the select, cast to its underlying byte
                // value.
                cmd[3] = (byte)amod;
            }
            // group and address go right after whatever is already counted: at index 1 and 2 with
            // no prefix, or at 4 and 5 after it.
            cmd[cmd[0] + 1] = group;
            // The two bytes after the address stay at zero from the array's creation and form the
            // data and mask of the query.
            cmd[cmd[0] + 2] = address;
            // Adds four bytes for group, address, data and mask. With amod NONE the buffer becomes
            // {4, group, address, 0, 0}. With a modifier it becomes {7, CNU_SWITCH_ABS, camera
            // select, amod, group, address, 0, 0}.
            cmd[0] += 4;
            // com decides where the query goes: a buffer collects it, and null sends it now. Most
            // send calls in the table take the same com as their last or second-to-last argument.
            if (com != null)
            {
                // With a buffer, the query is handed to ComCat together with com, and nothing is
                // sent from this method. Success means ComCat returned a non-null result.
                return ComCat(com, cmd) != null;
            }
            // Without a buffer, the query goes out at once, and SendCom's result becomes the row's
            // Ask result.
            return c.SendCom(cmd);
        }

        // オートセットアップの状態 (CMDID_CHUAUTOSETUPREQ の値: 種類 << 8 | AutoSetupStatus)。種類はマルチインジケーター
        // (MultiIndicatorMultiValueConverter) の ABB, AWB, Hue1～3, Lvl, AWS, ABS, Ref の順
        private static readonly string[] s_autoSetups =
        {
            nameof(CnaValue.BlackABB), nameof(CnaValue.WhiteAWB), nameof(CnaValue.Skindetail1AutoHueCh), nameof(CnaValue.Skindetail2AutoHueCh),
            nameof(CnaValue.Skindetail3AutoHueCh), nameof(CnaValue.ModeLevel), nameof(CnaValue.WhiteShadingAutoWhiteShading),
            nameof(CnaValue.BlackShadingAutoBlackShading), nameof(CnaValue.ReferenceStore)
        };

        /// <summary>
        /// ストア・リコールの実行状態の応答 (値: ファイル番号 << 8 | FileStoreRecallExecStatus) をそのファイルの要素に入れる
        /// </summary>
        private static CnaByteArrayValue SetExecStatus(CnaByteArrayValue status, int count, int v)
        {
            // Creates the per-file array of count bytes on the first reply. count matters only
            // then; later replies use the existing array's length as the upper bound.
            if (status.m_value == null)
            {
                // The new array is zero-filled, so files with no reply yet read as status 0.
                status.m_value = new byte[count];
            }
            // The bits above the low byte give the 1-based file number, and the low byte gives the
            // status. For example, v = 0x0503 means file 5 with status 0x03.
            int no = v >> 8;
            // File 0 and numbers past the array are dropped without touching m_valid. An array
            // created on such a reply stays all zero, and a wrapper that was not valid before
            // stays not valid.
            if (no >= 1 && no <= status.m_value.Length)
            {
                // Only that file's element changes. The (byte) cast keeps the low 8 bits, so with
                // count 10 the example stores 0x03 at index 4 and leaves the other nine elements
                // as they were.
                status.m_value[no - 1] = (byte)v;
                // m_valid turns true on the first in-range reply and is not cleared anywhere in
                // this method.
                status.m_valid = true;
            }
            // Returns the same wrapper it was given. The Fill lambdas assign this back into
            // CnaValue, which is what keeps the change if the wrapper is a value type that arrived
            // here as a copy.
            return status;
        }

        /// <summary>
        /// ファイルの有無の応答 (値: ファイル番号 << 8 | FileStatus) をそのファイルの要素に入れる (CAM_FILE_EXIST: 有り)
        /// </summary>
        private static CnaBoolValue[] SetFileStatus(CnaBoolValue[] files, int v)
        {
            // Same packing as SetExecStatus: v = 0x0201 means file 2 with a FileStatus in the low
            // byte. files must not be null, and its length is the number of files.
            int no = v >> 8;
            // Number 0 and numbers above files.Length are ignored, and the low byte is not
            // examined in that case.
            if (no < 1 || no > files.Length)
            {
                // Out of range, the input array itself is returned, so the Fill lambda's
                // assignment stores the same reference and nothing changes.
                return files;
            }
            // Writes into a shallow copy. The array already stored in CnaValue is left untouched,
            // the caller stores a new array reference, and the other elements are shared between
            // the two arrays.
            files = (CnaBoolValue[])files.Clone();
            // The element becomes valid, and it is true only for CAM_FILE_EXIST; every other
            // status in the low byte gives false. The element is replaced by a new wrapper rather
            // than changed in place.
            files[no - 1] = new CnaBoolValue() { m_valid = true, m_value = (FileStatus)(v & 0xFF) == FileStatus.CAM_FILE_EXIST };
            // Returning the copy is what lets the Fill lambda replace the whole array in CnaValue
            // with one assignment.
            return files;
        }

        /// <summary>
        /// ファイル名の応答 (値: ファイル番号): 名前を GetTextData (種別 kind, 行 = ファイル番号) で読んでそのファイルの要素に入れる
        /// </summary>
        private CnaStringValue[] SetFileName(CnaStringValue[] names, KindOfCharcterPattern kind, int no)
        {
            // The reply carries only the 1-based file number. Numbers outside the array return it
            // unchanged, and GetTextData is not called for them.
            if (no < 1 || no > names.Length)
            {
                return names;
            }
            string text = string.Empty;
            // The name is read for the given kind, using the file number, cast to byte, as the
            // line. GetTextData's return value is not used, so the element is stored as valid
            // whatever it reports.
            GetTextData(kind, (byte)no, ref text);
            // The array is copied before writing, as in SetFileStatus, so the array CnaValue held
            // is not changed and callers assign the returned one.
            names = (CnaStringValue[])names.Clone();
            names[no - 1] = new CnaStringValue() { m_valid = true, m_value = text };
            // The returned array is what the Fill lambdas for converter, SR Live metadata and lens
            // file names store back into CnaValue.
            return names;
        }

        // 放送フォーマットを決める基準信号のビット: HD, H540, プログレッシブ, 1000/1001 (BcfFreq1000), フレーム周波数 (CHU_BroadcastFormatFlag)
        private static int BcfKey(bool hd, bool h540, bool progressive, bool freq1000, CHU_BroadcastFormatFlag frame)
        {
            // Packs the five reference-signal flags into one key: 0x100 HD, 0x80 H540, 0x40
            // progressive, 0x20 1000/1001, with the frame flag ORed into the low bits. HD
            // progressive 1000/1001 gives 0x160 | frame. Keys stay distinct only while frame flag
            // values stay below 0x20. When BcfFrameFreq is set from the format-mode switch byte,
            // it goes through the 0x0F mask, so it is at most 15.
            return (hd ? 0x100 : 0) | (h540 ? 0x80 : 0) | (progressive ? 0x40 : 0) | (freq1000 ? 0x20 : 0) | (int)frame;
        }

        // 新しい ECS/SEVS の形式 (BcfEcsSEvsNew) のカメラ: ビットの組み合わせ -> 放送フォーマット (インターレースはフレーム周波数 30/25)
        private static readonly Dictionary<int, CHU_BloadCastFormatType> s_broadcastFormats = new Dictionary<int, CHU_BloadCastFormatType>
        {
            { BcfKey(true, false, false, false, CHU_BroadcastFormatFlag.BCFF_F30), CHU_BloadCastFormatType.BCF_1080_60I },
            { BcfKey(true, false, false, true, CHU_BroadcastFormatFlag.BCFF_F30), CHU_BloadCastFormatType.BCF_1080_59I },
            { BcfKey(true, false, false, false, CHU_BroadcastFormatFlag.BCFF_F25), CHU_BloadCastFormatType.BCF_1080_50I },
            { BcfKey(true, false, true, false, CHU_BroadcastFormatFlag.BCFF_F30), CHU_BloadCastFormatType.BCF_1080_30P },
            { BcfKey(true, false, true, true, CHU_BroadcastFormatFlag.BCFF_F30), CHU_BloadCastFormatType.BCF_1080_29P },
            { BcfKey(true, false, true, false, CHU_BroadcastFormatFlag.BCFF_F25), CHU_BloadCastFormatType.BCF_1080_25P },
            { BcfKey(true, false, true, false, CHU_BroadcastFormatFlag.BCFF_F24), CHU_BloadCastFormatType.BCF_1080_24P },
            { BcfKey(true, false, true, true, CHU_BroadcastFormatFlag.BCFF_F24), CHU_BloadCastFormatType.BCF_1080_23P },
            { BcfKey(true, false, true, false, CHU_BroadcastFormatFlag.BCFF_F60), CHU_BloadCastFormatType.BCF_1080_60P },
            { BcfKey(true, false, true, true, CHU_BroadcastFormatFlag.BCFF_F60), CHU_BloadCastFormatType.BCF_1080_59P },
            { BcfKey(true, false, true, false, CHU_BroadcastFormatFlag.BCFF_F50), CHU_BloadCastFormatType.BCF_1080_50P },
            { BcfKey(true, true, true, false, CHU_BroadcastFormatFlag.BCFF_F60), CHU_BloadCastFormatType.BCF_540_60P },
            { BcfKey(true, true, true, true, CHU_BroadcastFormatFlag.BCFF_F60), CHU_BloadCastFormatType.BCF_540_59P },
            { BcfKey(false, false, false, true, CHU_BroadcastFormatFlag.BCFF_F30), CHU_BloadCastFormatType.BCF_NTSC_59I },
            { BcfKey(false, false, false, false, CHU_BroadcastFormatFlag.BCFF_F25), CHU_BloadCastFormatType.BCF_PAL_50I },
            { BcfKey(false, false, true, true, CHU_BroadcastFormatFlag.BCFF_F30), CHU_BloadCastFormatType.BCF_NTSC_29P },
            { BcfKey(false, false, true, true, CHU_BroadcastFormatFlag.BCFF_F24), CHU_BloadCastFormatType.BCF_NTSC_23P },
            { BcfKey(false, false, true, false, CHU_BroadcastFormatFlag.BCFF_F25), CHU_BloadCastFormatType.BCF_PAL_25P },
        };

        /// <summary>
        /// 基準信号のビット (Bcf...) の応答から放送フォーマット: 旧い形式のカメラは HD / PAL だけで (BCF_OLD_HD, BCF_PAL, BCF_NTSC)、
        /// 新しい形式は s_broadcastFormats の組み合わせで決まり、表にない組み合わせは BCF_UNKNOWN
        /// </summary>
        private static void SetBroadcastFormat(CnaValue cv)
        {
            // Starts from the older flags: BcfHd wins over BcfPal, and with neither set the format
            // is NTSC. This is the result whenever BcfEcsSEvsNew is false, whatever the other Bcf
            // bits hold.
            CHU_BloadCastFormatType format = cv.BcfHd ? CHU_BloadCastFormatType.BCF_OLD_HD : cv.BcfPal ? CHU_BloadCastFormatType.BCF_PAL : CHU_BloadCastFormatType.BCF_NTSC;
            // For cameras with the newer bit, the key built from the five flags is looked up in
            // s_broadcastFormats, and a hit overwrites format. For example, HD, not H540,
            // progressive, 1000/1001 and frame BCFF_F60 gives BCF_1080_59P. The dictionary comes
            // from a collection initializer, so a duplicate key there would throw during type
            // initialisation.
            if (cv.BcfEcsSEvsNew && !s_broadcastFormats.TryGetValue(BcfKey(cv.BcfHd, cv.BcfH540, cv.BcfProgressive, cv.BcfFreq1000, (CHU_BroadcastFormatFlag)cv.BcfFrameFreq), out format))
            {
                // TryGetValue sets format to its default on a miss, so the miss is mapped to
                // BCF_UNKNOWN explicitly. An interlaced HD combination with frame flag BCFF_F60,
                // for example, is not in the table.
                format = CHU_BloadCastFormatType.BCF_UNKNOWN;
            }
            // Always written, from whatever Bcf values CnaValue holds at the time. A call made for
            // one switch byte therefore combines it with the last values stored from the other two
            // rows that call this method.
            cv.BroadcastFormat = format;
        }

        // CommandId -> 応答の表の行
        private static Dictionary<int, Answer> s_answers;

        /// <summary>
        /// hint is a CommandId as int. The return is the merged row for that id, or null for an id
        /// the table lacks.
        /// </summary>
        private static Answer FindAnswer(int hint)
        {
            // The dictionary is built once, on the first lookup, by running AnswerTable, which
            // also resolves every member name given to M in the rows.
            if (s_answers == null)
            {
                // Built in a local and published only at the end. A failure while building, such
                // as M rejecting a name, leaves s_answers null, and the next call tries again.
                var map = new Dictionary<int, Answer>();
                // Table order matters only for ids that appear more than once, where it sets the
                // order of members and of Fill calls.
                foreach (Answer a in AnswerTable())
                {
                    Answer same;
                    // An id seen before: the new row's parts are folded into the row already
                    // stored, which keeps its object identity in the map.
                    if (map.TryGetValue((int)a.Id, out same))
                    {
                        // 同じスイッチバイトの行 (表の別の節): メンバーを足す
                        var members = new List<AnswerMember>(same.Members);
                        // Members is an array, so a new one is built with the earlier members
                        // first, then this row's.
                        members.AddRange(a.Members);
                        same.Members = members.ToArray();
                        // Keeps the earlier query when it has one; a later Ask only fills a null.
                        // The first non-null Ask in table order therefore wins.
                        same.Ask = same.Ask ?? a.Ask;
                        // Delegate combination: null plus a delegate gives that delegate, and two
                        // delegates give one that calls the earlier Fill and then this one with
                        // the same arguments. A null a.Fill leaves same.Fill unchanged.
                        same.Fill += a.Fill;
                        // The later Answer object itself is dropped after its parts are merged.
                        continue;
                    }
                    // The first row for an id is stored as it is and becomes the target of any
                    // later merges.
                    map.Add((int)a.Id, a);
                }
                s_answers = map;
            }
            Answer result;
            // TryGetValue leaves result null for an unknown id, and that null is what the caller
            // gets back.
            s_answers.TryGetValue(hint, out result);
            return result;
        }

        /// <summary>
        /// 応答の値をメンバーに入れる (マスクのあるメンバーはスイッチバイトのそのビット)
        /// </summary>
        private static void SetAnswer(CnaValue cv, AnswerMember m, int lparam)
        {
            // Works from the property's declared type. For a wrapper, m_value's type decides the
            // conversion; for a bool or byte property, the property type itself does.
            PropertyInfo pi = m.Property;
            // GetField finds a public field only. null here means a plain bool or byte property,
            // as admitted by M.
            FieldInfo fi = pi.PropertyType.GetField("m_value");
            Type ft = fi != null ? fi.FieldType : pi.PropertyType;
            // Mask 0 takes the whole reply. Otherwise only the member's bits are kept, moved down
            // to bit 0.
            if (m.Mask != 0)
            {
                int shift = 0;
                // Counts the trailing zero bits of the mask to find the shift. The loop ends
                // because the test above guarantees at least one set bit; for 0x10 it stops at 4.
                while (((m.Mask >> shift) & 1) == 0)
                {
                    shift++;
                }
                // For example, with mask 0x0F and v = 0x35 the result is 5, and with mask 0x40 and
                // v = 0xC1 it is 1. The genlock mask 0x07 gives 0..7.
                lparam = (lparam & m.Mask) >> shift;
            }
            // data is boxed as the exact target type, so the reflection setters below get a value
            // of the field's or property's own type.
            object data;
            // Enums go through Enum.ToObject with the numeric value, even when no named member
            // matches; bool is non-zero. Integer types are cast, which keeps the low bits under
            // C#'s default unchecked arithmetic, so 0x1FF to byte gives 0xFF and 0xFFFF to short
            // gives -1. Any other type, such as a wrapper whose m_value is a string, returns
            // without writing anything or setting m_valid.
            if (ft.IsEnum) data = Enum.ToObject(ft, lparam);
            else if (ft == typeof(bool)) data = lparam != 0;
            else if (ft == typeof(byte)) data = (byte)lparam;
            else if (ft == typeof(sbyte)) data = (sbyte)lparam;
            else if (ft == typeof(short)) data = (short)lparam;
            else if (ft == typeof(ushort)) data = (ushort)lparam;
            else if (ft == typeof(int)) data = lparam;
            else if (ft == typeof(uint)) data = (uint)lparam;
            else return;
            // Plain bool or byte property: the converted value is set directly, and there is no
            // validity flag to mark.
            if (fi == null)
            {
                // For a bool property with a mask such as 0x40, the value is true exactly when
                // that bit is set in the reply.
                pi.SetValue(cv, data);
                // Returns here because the wrapper steps below need the m_value field that such a
                // property lacks.
                return;
            }
            // Wrapper property: the method reads the current wrapper, writes m_value and then
            // m_valid on that object, and sets the property back. If the wrapper is a struct,
            // GetValue returns a boxed copy and FieldInfo.SetValue changes that box, so the final
            // SetValue is what stores the change; for a class, the same object is written back.
            object value = pi.GetValue(cv);
            fi.SetValue(value, data);
            // Besides the m_value that M checked, the wrapper needs an m_valid field, which is set
            // true on every write made through this path.
            pi.PropertyType.GetField("m_valid").SetValue(value, true);
            pi.SetValue(cv, value);
        }

        /// <summary>
        /// 応答の表: CommandId ごとに、照合する送信とその応答を受けるメンバー
        /// </summary>
        private static Answer[] AnswerTable()
        {
            // Rows are built fresh on each call, but FindAnswer calls this only while its
            // dictionary is empty. Most value rows query with CM_REL and step 0, while the MAX
            // rows for return aspect and letterbox use CM_ABS with MAX_COM_DATA. In the auto-setup
            // Fill, (uint)(v >> 8) rejects both negative and too-large kinds. The crop-control
            // Fill maps the first set bit of 0x02, 0x04 and 0x08 to aspect 1, 2 or 3, else 0, so v
            // = 0x05 sets center lock 1 and aspect 2.
            return new Answer[]
            {
                // ---- 値 ----
                A(CommandId.CMDID_EXTMODELCODEREQ, (c, a, com) => c.SendExtModelCodeReqCom(a, com), M(nameof(CnaValue.ExtModelCode))),
                A(CommandId.CMDID_CCUOPTICALLEVELREQ, (c, a, com) => c.SendCcuOpticalLevelReqCom(a, com), M(nameof(CnaValue.CcuOpticalLevel))),
                F(CommandId.CMDID_CHUAUTOSETUPREQ, (c, a, com) => c.SendChuAutoSetupReqCom(a, com),
                    (c, cv, v) => { if ((uint)(v >> 8) < (uint)s_autoSetups.Length) SetAnswer(cv, M(s_autoSetups[v >> 8]), v & 0xFF); }),
                A(CommandId.CMDID_CCUCAMERANUMBERREQ, (c, a, com) => c.SendCcuCameraNumberReqCom(a, com), M(nameof(CnaValue.CcuCameraNo))),
                A(CommandId.CMDID_CHUOPTICALLEVELREQ, (c, a, com) => c.SendChuOpticalLevelReqCom(a, com), M(nameof(CnaValue.ChuOpticalLevel))),
                A(CommandId.CMDID_CHUCAMERANUMBERREQ, (c, a, com) => c.SendChuCameraNumberReqCom(a, com), M(nameof(CnaValue.ChuCameraNo))),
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
                A(CommandId.CMDID_SCENEREQUEST, (c, a, com) => c.SendSceneRequestCom(a, com), M(nameof(CnaValue.ScenefileRecalledNo))),
                A(CommandId.CMDID_SCENEFILENO, (c, a, com) => c.SendSceneFileNoCom(a, com), M(nameof(CnaValue.ScenefileCount))),
                A(CommandId.CMDID_PRESETMATRIXFILENO, (c, a, com) => c.SendPresetMatrixFileNoCom(a, com), M(nameof(CnaValue.PresetMatrixfileCount))),
                A(CommandId.CMDID_BPUSENTOPTICALLEVELREQ, (c, a, com) => c.SendBpuSentOpticalLevelReqCom(a, com), M(nameof(CnaValue.BpuSentOpticalLevel))),
                A(CommandId.CMDID_BPURCVOPTICALLEVELREQ, (c, a, com) => c.SendBpuRcvOpticalLevelReqCom(a, com), M(nameof(CnaValue.BpuRcvOpticalLevel))),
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
                A(CommandId.CMDID_HDDETAILREDUCTION_LEVEL, (c, a, com) => c.SendHdReductionLevelCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.HdDetailReductionLevel))),
                A(CommandId.CMDID_HDDETAILREDUCTION_FREQUENCY, (c, a, com) => c.SendHdReductionFrequencyCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.HdDetailReductionFrequency))),
                A(CommandId.CMDID_HIGHLIGHTCREATIONPOINT, (c, a, com) => c.SendHighlightCreationPointCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.HighlightCreationPoint))),
                A(CommandId.CMDID_HIGHLIGHTCREATIONSLOPE, (c, a, com) => c.SendHighlightCreationSlopeCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.HighlightCreationSlope))),
                A(CommandId.CMDID_INPUTBLACKLEVEL, (c, a, com) => c.SendInputBlackLevelCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.InputBlackLevel))),
                A(CommandId.CMDID_SDROUTPUTBLACKLEVEL, (c, a, com) => c.SendSdrOutputBlackLevelCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.SdrOutputBlackLevel))),
                A(CommandId.CMDID_HDROUTPUTBLACKLEVEL, (c, a, com) => c.SendHdrOutputBlackLevelCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.HdrOutputBlackLevel))),
                A(CommandId.CMDID_OUTPUTBLACKOFFSET, (c, a, com) => c.SendOutputBlackOffsetCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.OutputBlackOffset))),
                A(CommandId.CMDID_LOWRANGEWIDTH, (c, a, com) => c.SendLowRangeWidthCom(All(a), CommandModifier.CM_REL, 0, Gall(a)), M(nameof(CnaValue.LowRangeWidth))),
                A(CommandId.CMDID_LOWRANGERED, (c, a, com) => c.SendLowRangeLevelRCom(All(a), CommandModifier.CM_REL, 0, Gall(a)), M(nameof(CnaValue.LowRangeRed))),
                A(CommandId.CMDID_LOWRANGEGREEN, (c, a, com) => c.SendLowRangeLevelGCom(All(a), CommandModifier.CM_REL, 0, Gall(a)), M(nameof(CnaValue.LowRangeGreen))),
                A(CommandId.CMDID_LOWRANGEBLUE, (c, a, com) => c.SendLowRangeLevelBCom(All(a), CommandModifier.CM_REL, 0, Gall(a)), M(nameof(CnaValue.LowRangeBlue))),
                A(CommandId.CMDID_LOWRANGEMASTER, (c, a, com) => c.SendLowRangeLevelMCom(All(a), CommandModifier.CM_REL, 0, Gall(a)), M(nameof(CnaValue.LowRangeMaster))),
                A(CommandId.CMDID_MIDDLERANGEWIDTH, (c, a, com) => c.SendMiddleRangeWidthCom(All(a), CommandModifier.CM_REL, 0, Gall(a)), M(nameof(CnaValue.MiddleRangeWidth))),
                A(CommandId.CMDID_MIDDLERANGECENTER, (c, a, com) => c.SendMiddleRangeCenterCom(All(a), CommandModifier.CM_REL, 0, Gall(a)), M(nameof(CnaValue.MiddleRangeCenter))),
                A(CommandId.CMDID_MIDDLERANGERED, (c, a, com) => c.SendMiddleRangeLevelRCom(All(a), CommandModifier.CM_REL, 0, Gall(a)), M(nameof(CnaValue.MiddleRangeRed))),
                A(CommandId.CMDID_MIDDLERANGEGREEN, (c, a, com) => c.SendMiddleRangeLevelGCom(All(a), CommandModifier.CM_REL, 0, Gall(a)), M(nameof(CnaValue.MiddleRangeGreen))),
                A(CommandId.CMDID_MIDDLERANGEBLUE, (c, a, com) => c.SendMiddleRangeLevelBCom(All(a), CommandModifier.CM_REL, 0, Gall(a)), M(nameof(CnaValue.MiddleRangeBlue))),
                A(CommandId.CMDID_MIDDLERANGEMASTER, (c, a, com) => c.SendMiddleRangeLevelMCom(All(a), CommandModifier.CM_REL, 0, Gall(a)), M(nameof(CnaValue.MiddleRangeMaster))),
                A(CommandId.CMDID_FULLRANGECURVE, (c, a, com) => c.SendFullRangeCurveCom(All(a), CommandModifier.CM_REL, 0, Gall(a)), M(nameof(CnaValue.FullRangeCurve))),
                A(CommandId.CMDID_FULLRANGERED, (c, a, com) => c.SendFullRangeLevelRCom(All(a), CommandModifier.CM_REL, 0, Gall(a)), M(nameof(CnaValue.FullRangeRed))),
                A(CommandId.CMDID_FULLRANGEGREEN, (c, a, com) => c.SendFullRangeLevelGCom(All(a), CommandModifier.CM_REL, 0, Gall(a)), M(nameof(CnaValue.FullRangeGreen))),
                A(CommandId.CMDID_FULLRANGEBLUE, (c, a, com) => c.SendFullRangeLevelBCom(All(a), CommandModifier.CM_REL, 0, Gall(a)), M(nameof(CnaValue.FullRangeBlue))),
                A(CommandId.CMDID_FULLRANGEMASTER, (c, a, com) => c.SendFullRangeLevelMCom(All(a), CommandModifier.CM_REL, 0, Gall(a)), M(nameof(CnaValue.FullRangeMaster))),
                A(CommandId.CMDID_FDROPGAIN, (c, a, com) => send_f_drop_gain_com((byte)a, (byte)CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.FDropGain))),
                A(CommandId.CMDID_MAXGAIN, (c, a, com) => c.SendMaxGainCom(All(a), CommandModifier.CM_REL, 0, Gall(a)), M(nameof(CnaValue.MaxGain))),
                A(CommandId.CMDID_DROPPOINT, (c, a, com) => c.SendDropPointCom(All(a), CommandModifier.CM_REL, 0, Gall(a)), M(nameof(CnaValue.DropPoint))),
                A(CommandId.CMDID_ROUNDNESS, (c, a, com) => c.SendRoundnessCom(All(a), CommandModifier.CM_REL, 0, Gall(a)), M(nameof(CnaValue.Roundness))),
                A(CommandId.CMDID_ARIAGAINLIMIT, (c, a, com) => c.SendAriaGainLimitCom(All(a), CommandModifier.CM_REL, 0, com, Gall(a)), M(nameof(CnaValue.ARIAGainLimit))),
                A(CommandId.CMDID_VIRTUALIRISUPPERLIMIT, (c, a, com) => c.SendVirtualIrisUpperLimitCom(All(a), CommandModifier.CM_REL, 0, com, Gall(a)), M(nameof(CnaValue.VirtualIrisUpperLimit))),
                A(CommandId.CMDID_VIRTUALIRISGAINLIMIT, (c, a, com) => c.SendVirtualIrisGainLimitCom(All(a), CommandModifier.CM_REL, 0, com, Gall(a)), M(nameof(CnaValue.VirtualIrisGainLimit))),
                A(CommandId.CMDID_BACKFOCUS, (c, a, com) => c.SendBackFocusCom(All(a), CommandModifier.CM_REL, 0, Gall(a)), M(nameof(CnaValue.BackFocus))),
                A(CommandId.CMDID_ZOOMSPEEDCONTROL, (c, a, com) => c.SendZoomSpeedControlCom(All(a), CommandModifier.CM_REL, 0, Gall(a)), M(nameof(CnaValue.ZoomSpeedControl))),
                A(CommandId.CMDID_HFRDETAILRATIO_LEVEL, (c, a, com) => c.SendHFRDetailRatioLevelCom(All(a), CommandModifier.CM_REL, 0, com, Gall(a)), M(nameof(CnaValue.HFRDetailRatioLevel))),
                A(CommandId.CMDID_HFRDETAILRATIO_CRISPENING, (c, a, com) => c.SendHFRDetailRatioCrispeningCom(All(a), CommandModifier.CM_REL, 0, com, Gall(a)), M(nameof(CnaValue.HFRDetailRatioCrispening))),
                A(CommandId.CMDID_HDRUSERGAMMATABLE, (c, a, com) => c.SendHdrUserGammaTableCom(All(a), CommandModifier.CM_REL, 0, com, Gall(a)), M(nameof(CnaValue.HdrUserGammaTable))),
                A(CommandId.CMDID_CCU_SATURATION, (c, a, com) => c.SendCcuSaturationCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.SaturationCcuSat))),
                A(CommandId.CMDID_CHU_SATURATION, (c, a, com) => c.SendChuSaturationCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.SaturationChuSat))),
                A(CommandId.CMDID_MONOCOLORSATURATION, (c, a, com) => c.SendMonocolorSaturationCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.MonocolorSat))),
                A(CommandId.CMDID_NSLEVELMODE, (c, a, com) => c.SendNsLevelModeCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.NsLevel))),
                A(CommandId.CMDID_SHUTTERSELECT, (c, a, com) => c.SendShutterSelectCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.Shutter))),
                A(CommandId.CMDID_SHUTTERSLSSELECT, (c, a, com) => c.SendShutterSlsSelectCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.ShutterSls))),
                A(CommandId.CMDID_SHUTTERECSFREQUENCY, (c, a, com) => c.SendShutterEcsFrequencyCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.ShutterEcs))),
                A(CommandId.CMDID_SHUTTEREVSDATA, (c, a, com) => c.SendShutterEvsDataCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.ShutterSEvs))),
                A(CommandId.CMDID_MICROPHONEGAINCHANNEL1SELECT, (c, a, com) => c.SendMicrophoneGainChannel1SelectCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.MicrophoneGainChannel1))),
                A(CommandId.CMDID_MICROPHONEGAINCHANNEL2SELECT, (c, a, com) => c.SendMicrophoneGainChannel2SelectCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.MicrophoneGainChannel2))),
                A(CommandId.CMDID_MONITOROUTPUT43MODLEVEL, (c, a, com) => c.SendMonitorOutput43ModLevelCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.MonitorOutputModLevel))),
                A(CommandId.CMDID_ASPECTRATIOLETTERBOXMODE, (c, a, com) => c.SendAspectRatioLetterBoxModeCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AspectratioLetterBox))),
                A(CommandId.CMDID_CHROMABWMNG, (c, a, com) => c.SendChromaBwMngCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.ChromaFilter))),
                A(CommandId.CMDID_CHUMAINRESOLUTION, (c, a, com) => c.SendMainResolutionCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.DetailMainResolution))),
                A(CommandId.CMDID_CROSSCOLORREDUCELEVEL, (c, a, com) => c.SendCrossColorReduceLevelCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.SD_DetailCrsColLevel))),
                A(CommandId.CMDID_CROSSCOLORREDUCECORING, (c, a, com) => c.SendCrossColorReduceCoringCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.SD_DetailCrsColCoring))),
                A(CommandId.CMDID_WHITESHDHSAWR, (c, a, com) => c.SendWhiteShdHSawRCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.WhiteShadingHSawR))),
                A(CommandId.CMDID_WHITESHDHSAWG, (c, a, com) => c.SendWhiteShdHSawGCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.WhiteShadingHSawG))),
                A(CommandId.CMDID_WHITESHDHSAWB, (c, a, com) => c.SendWhiteShdHSawBCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.WhiteShadingHSawB))),
                A(CommandId.CMDID_WHITESHDHPARAR, (c, a, com) => c.SendWhiteShdHParaRCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.WhiteShadingHParaR))),
                A(CommandId.CMDID_WHITESHDHPARAG, (c, a, com) => c.SendWhiteShdHParaGCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.WhiteShadingHParaG))),
                A(CommandId.CMDID_WHITESHDHPARAB, (c, a, com) => c.SendWhiteShdHParaBCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.WhiteShadingHParaB))),
                A(CommandId.CMDID_WHITESHDVSAWR, (c, a, com) => c.SendWhiteShdVSawRCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.WhiteShadingVSawR))),
                A(CommandId.CMDID_WHITESHDVSAWG, (c, a, com) => c.SendWhiteShdVSawGCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.WhiteShadingVSawG))),
                A(CommandId.CMDID_WHITESHDVSAWB, (c, a, com) => c.SendWhiteShdVSawBCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.WhiteShadingVSawB))),
                A(CommandId.CMDID_WHITESHDVPARAR, (c, a, com) => c.SendWhiteShdVParaRCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.WhiteShadingVParaR))),
                A(CommandId.CMDID_WHITESHDVPARAG, (c, a, com) => c.SendWhiteShdVParaGCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.WhiteShadingVParaG))),
                A(CommandId.CMDID_WHITESHDVPARAB, (c, a, com) => c.SendWhiteShdVParaBCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.WhiteShadingVParaB))),
                A(CommandId.CMDID_BLACKSHDHSAWR, (c, a, com) => c.SendBlackShdHSawRCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.BlackShadingHSawR))),
                A(CommandId.CMDID_BLACKSHDHSAWG, (c, a, com) => c.SendBlackShdHSawGCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.BlackShadingHSawG))),
                A(CommandId.CMDID_BLACKSHDHSAWB, (c, a, com) => c.SendBlackShdHSawBCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.BlackShadingHSawB))),
                A(CommandId.CMDID_BLACKSHDHPARAR, (c, a, com) => c.SendBlackShdHParaRCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.BlackShadingHParaR))),
                A(CommandId.CMDID_BLACKSHDHPARAG, (c, a, com) => c.SendBlackShdHParaGCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.BlackShadingHParaG))),
                A(CommandId.CMDID_BLACKSHDHPARAB, (c, a, com) => c.SendBlackShdHParaBCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.BlackShadingHParaB))),
                A(CommandId.CMDID_BLACKSHDVSAWR, (c, a, com) => c.SendBlackShdVSawRCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.BlackShadingVSawR))),
                A(CommandId.CMDID_BLACKSHDVSAWG, (c, a, com) => c.SendBlackShdVSawGCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.BlackShadingVSawG))),
                A(CommandId.CMDID_BLACKSHDVSAWB, (c, a, com) => c.SendBlackShdVSawBCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.BlackShadingVSawB))),
                A(CommandId.CMDID_BLACKSHDVPARAR, (c, a, com) => c.SendBlackShdVParaRCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.BlackShadingVParaR))),
                A(CommandId.CMDID_BLACKSHDVPARAG, (c, a, com) => c.SendBlackShdVParaGCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.BlackShadingVParaG))),
                A(CommandId.CMDID_BLACKSHDVPARAB, (c, a, com) => c.SendBlackShdVParaBCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.BlackShadingVParaB))),
                A(CommandId.CMDID_SDGAMMAMASTER, (c, a, com) => c.SendSDGammaMasterCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.SD_GammaMaster))),
                A(CommandId.CMDID_SDMATRIXRG, (c, a, com) => c.SendSDMatrixRGCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.SD_MatrixRG))),
                A(CommandId.CMDID_SDMATRIXGB, (c, a, com) => c.SendSDMatrixGBCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.SD_MatrixGB))),
                A(CommandId.CMDID_SDMATRIXBR, (c, a, com) => c.SendSDMatrixBRCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.SD_MatrixBR))),
                A(CommandId.CMDID_SDMATRIXRB, (c, a, com) => c.SendSDMatrixRBCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.SD_MatrixRB))),
                A(CommandId.CMDID_SDMATRIXGR, (c, a, com) => c.SendSDMatrixGRCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.SD_MatrixGR))),
                A(CommandId.CMDID_SDMATRIXBG, (c, a, com) => c.SendSDMatrixBGCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.SD_MatrixBG))),
                A(CommandId.CMDID_OHBMATRIXRG, (c, a, com) => c.SendOHBMatrixRGCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.OHB_MatrixRG))),
                A(CommandId.CMDID_OHBMATRIXGB, (c, a, com) => c.SendOHBMatrixGBCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.OHB_MatrixGB))),
                A(CommandId.CMDID_OHBMATRIXBR, (c, a, com) => c.SendOHBMatrixBRCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.OHB_MatrixBR))),
                A(CommandId.CMDID_OHBMATRIXRB, (c, a, com) => c.SendOHBMatrixRBCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.OHB_MatrixRB))),
                A(CommandId.CMDID_OHBMATRIXGR, (c, a, com) => c.SendOHBMatrixGRCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.OHB_MatrixGR))),
                A(CommandId.CMDID_OHBMATRIXBG, (c, a, com) => c.SendOHBMatrixBGCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.OHB_MatrixBG))),
                A(CommandId.CMDID_MATRIXHUE0, (c, a, com) => c.SendMatrixHueCom(a, CommandModifier.CM_REL, 0, 0, com), M(nameof(CnaValue.Matrix1Hue))),
                A(CommandId.CMDID_MATRIXHUE1, (c, a, com) => c.SendMatrixHueCom(a, CommandModifier.CM_REL, 1, 0, com), M(nameof(CnaValue.Matrix2Hue))),
                A(CommandId.CMDID_MATRIXHUE2, (c, a, com) => c.SendMatrixHueCom(a, CommandModifier.CM_REL, 2, 0, com), M(nameof(CnaValue.Matrix3Hue))),
                A(CommandId.CMDID_MATRIXHUE3, (c, a, com) => c.SendMatrixHueCom(a, CommandModifier.CM_REL, 3, 0, com), M(nameof(CnaValue.Matrix4Hue))),
                A(CommandId.CMDID_MATRIXHUE4, (c, a, com) => c.SendMatrixHueCom(a, CommandModifier.CM_REL, 4, 0, com), M(nameof(CnaValue.Matrix5Hue))),
                A(CommandId.CMDID_MATRIXHUE5, (c, a, com) => c.SendMatrixHueCom(a, CommandModifier.CM_REL, 5, 0, com), M(nameof(CnaValue.Matrix6Hue))),
                A(CommandId.CMDID_MATRIXHUE6, (c, a, com) => c.SendMatrixHueCom(a, CommandModifier.CM_REL, 6, 0, com), M(nameof(CnaValue.Matrix7Hue))),
                A(CommandId.CMDID_MATRIXHUE7, (c, a, com) => c.SendMatrixHueCom(a, CommandModifier.CM_REL, 7, 0, com), M(nameof(CnaValue.Matrix8Hue))),
                A(CommandId.CMDID_MATRIXHUE8, (c, a, com) => c.SendMatrixHueCom(a, CommandModifier.CM_REL, 8, 0, com), M(nameof(CnaValue.Matrix9Hue))),
                A(CommandId.CMDID_MATRIXHUE9, (c, a, com) => c.SendMatrixHueCom(a, CommandModifier.CM_REL, 9, 0, com), M(nameof(CnaValue.Matrix10Hue))),
                A(CommandId.CMDID_MATRIXHUE10, (c, a, com) => c.SendMatrixHueCom(a, CommandModifier.CM_REL, 10, 0, com), M(nameof(CnaValue.Matrix11Hue))),
                A(CommandId.CMDID_MATRIXHUE11, (c, a, com) => c.SendMatrixHueCom(a, CommandModifier.CM_REL, 11, 0, com), M(nameof(CnaValue.Matrix12Hue))),
                A(CommandId.CMDID_MATRIXHUE12, (c, a, com) => c.SendMatrixHueCom(a, CommandModifier.CM_REL, 12, 0, com), M(nameof(CnaValue.Matrix13Hue))),
                A(CommandId.CMDID_MATRIXHUE13, (c, a, com) => c.SendMatrixHueCom(a, CommandModifier.CM_REL, 13, 0, com), M(nameof(CnaValue.Matrix14Hue))),
                A(CommandId.CMDID_MATRIXHUE14, (c, a, com) => c.SendMatrixHueCom(a, CommandModifier.CM_REL, 14, 0, com), M(nameof(CnaValue.Matrix15Hue))),
                A(CommandId.CMDID_MATRIXHUE15, (c, a, com) => c.SendMatrixHueCom(a, CommandModifier.CM_REL, 15, 0, com), M(nameof(CnaValue.Matrix16Hue))),
                A(CommandId.CMDID_MATRIXSATURATION0, (c, a, com) => c.SendMatrixSaturationCom(a, CommandModifier.CM_REL, 0, 0, com), M(nameof(CnaValue.Matrix1Saturation))),
                A(CommandId.CMDID_MATRIXSATURATION1, (c, a, com) => c.SendMatrixSaturationCom(a, CommandModifier.CM_REL, 1, 0, com), M(nameof(CnaValue.Matrix2Saturation))),
                A(CommandId.CMDID_MATRIXSATURATION2, (c, a, com) => c.SendMatrixSaturationCom(a, CommandModifier.CM_REL, 2, 0, com), M(nameof(CnaValue.Matrix3Saturation))),
                A(CommandId.CMDID_MATRIXSATURATION3, (c, a, com) => c.SendMatrixSaturationCom(a, CommandModifier.CM_REL, 3, 0, com), M(nameof(CnaValue.Matrix4Saturation))),
                A(CommandId.CMDID_MATRIXSATURATION4, (c, a, com) => c.SendMatrixSaturationCom(a, CommandModifier.CM_REL, 4, 0, com), M(nameof(CnaValue.Matrix5Saturation))),
                A(CommandId.CMDID_MATRIXSATURATION5, (c, a, com) => c.SendMatrixSaturationCom(a, CommandModifier.CM_REL, 5, 0, com), M(nameof(CnaValue.Matrix6Saturation))),
                A(CommandId.CMDID_MATRIXSATURATION6, (c, a, com) => c.SendMatrixSaturationCom(a, CommandModifier.CM_REL, 6, 0, com), M(nameof(CnaValue.Matrix7Saturation))),
                A(CommandId.CMDID_MATRIXSATURATION7, (c, a, com) => c.SendMatrixSaturationCom(a, CommandModifier.CM_REL, 7, 0, com), M(nameof(CnaValue.Matrix8Saturation))),
                A(CommandId.CMDID_MATRIXSATURATION8, (c, a, com) => c.SendMatrixSaturationCom(a, CommandModifier.CM_REL, 8, 0, com), M(nameof(CnaValue.Matrix9Saturation))),
                A(CommandId.CMDID_MATRIXSATURATION9, (c, a, com) => c.SendMatrixSaturationCom(a, CommandModifier.CM_REL, 9, 0, com), M(nameof(CnaValue.Matrix10Saturation))),
                A(CommandId.CMDID_MATRIXSATURATION10, (c, a, com) => c.SendMatrixSaturationCom(a, CommandModifier.CM_REL, 10, 0, com), M(nameof(CnaValue.Matrix11Saturation))),
                A(CommandId.CMDID_MATRIXSATURATION11, (c, a, com) => c.SendMatrixSaturationCom(a, CommandModifier.CM_REL, 11, 0, com), M(nameof(CnaValue.Matrix12Saturation))),
                A(CommandId.CMDID_MATRIXSATURATION12, (c, a, com) => c.SendMatrixSaturationCom(a, CommandModifier.CM_REL, 12, 0, com), M(nameof(CnaValue.Matrix13Saturation))),
                A(CommandId.CMDID_MATRIXSATURATION13, (c, a, com) => c.SendMatrixSaturationCom(a, CommandModifier.CM_REL, 13, 0, com), M(nameof(CnaValue.Matrix14Saturation))),
                A(CommandId.CMDID_MATRIXSATURATION14, (c, a, com) => c.SendMatrixSaturationCom(a, CommandModifier.CM_REL, 14, 0, com), M(nameof(CnaValue.Matrix15Saturation))),
                A(CommandId.CMDID_MATRIXSATURATION15, (c, a, com) => c.SendMatrixSaturationCom(a, CommandModifier.CM_REL, 15, 0, com), M(nameof(CnaValue.Matrix16Saturation))),
                A(CommandId.CMDID_SDMATRIXHUE0, (c, a, com) => c.SendSDMatrixHueCom(a, CommandModifier.CM_REL, 0, 0, com), M(nameof(CnaValue.SD_Matrix1Hue))),
                A(CommandId.CMDID_SDMATRIXHUE1, (c, a, com) => c.SendSDMatrixHueCom(a, CommandModifier.CM_REL, 1, 0, com), M(nameof(CnaValue.SD_Matrix2Hue))),
                A(CommandId.CMDID_SDMATRIXHUE2, (c, a, com) => c.SendSDMatrixHueCom(a, CommandModifier.CM_REL, 2, 0, com), M(nameof(CnaValue.SD_Matrix3Hue))),
                A(CommandId.CMDID_SDMATRIXHUE3, (c, a, com) => c.SendSDMatrixHueCom(a, CommandModifier.CM_REL, 3, 0, com), M(nameof(CnaValue.SD_Matrix4Hue))),
                A(CommandId.CMDID_SDMATRIXHUE4, (c, a, com) => c.SendSDMatrixHueCom(a, CommandModifier.CM_REL, 4, 0, com), M(nameof(CnaValue.SD_Matrix5Hue))),
                A(CommandId.CMDID_SDMATRIXHUE5, (c, a, com) => c.SendSDMatrixHueCom(a, CommandModifier.CM_REL, 5, 0, com), M(nameof(CnaValue.SD_Matrix6Hue))),
                A(CommandId.CMDID_SDMATRIXHUE6, (c, a, com) => c.SendSDMatrixHueCom(a, CommandModifier.CM_REL, 6, 0, com), M(nameof(CnaValue.SD_Matrix7Hue))),
                A(CommandId.CMDID_SDMATRIXHUE7, (c, a, com) => c.SendSDMatrixHueCom(a, CommandModifier.CM_REL, 7, 0, com), M(nameof(CnaValue.SD_Matrix8Hue))),
                A(CommandId.CMDID_SDMATRIXHUE8, (c, a, com) => c.SendSDMatrixHueCom(a, CommandModifier.CM_REL, 8, 0, com), M(nameof(CnaValue.SD_Matrix9Hue))),
                A(CommandId.CMDID_SDMATRIXHUE9, (c, a, com) => c.SendSDMatrixHueCom(a, CommandModifier.CM_REL, 9, 0, com), M(nameof(CnaValue.SD_Matrix10Hue))),
                A(CommandId.CMDID_SDMATRIXHUE10, (c, a, com) => c.SendSDMatrixHueCom(a, CommandModifier.CM_REL, 10, 0, com), M(nameof(CnaValue.SD_Matrix11Hue))),
                A(CommandId.CMDID_SDMATRIXHUE11, (c, a, com) => c.SendSDMatrixHueCom(a, CommandModifier.CM_REL, 11, 0, com), M(nameof(CnaValue.SD_Matrix12Hue))),
                A(CommandId.CMDID_SDMATRIXHUE12, (c, a, com) => c.SendSDMatrixHueCom(a, CommandModifier.CM_REL, 12, 0, com), M(nameof(CnaValue.SD_Matrix13Hue))),
                A(CommandId.CMDID_SDMATRIXHUE13, (c, a, com) => c.SendSDMatrixHueCom(a, CommandModifier.CM_REL, 13, 0, com), M(nameof(CnaValue.SD_Matrix14Hue))),
                A(CommandId.CMDID_SDMATRIXHUE14, (c, a, com) => c.SendSDMatrixHueCom(a, CommandModifier.CM_REL, 14, 0, com), M(nameof(CnaValue.SD_Matrix15Hue))),
                A(CommandId.CMDID_SDMATRIXHUE15, (c, a, com) => c.SendSDMatrixHueCom(a, CommandModifier.CM_REL, 15, 0, com), M(nameof(CnaValue.SD_Matrix16Hue))),
                A(CommandId.CMDID_SDMATRIXSATURATION0, (c, a, com) => c.SendSDMatrixSaturationCom(a, CommandModifier.CM_REL, 0, 0, com), M(nameof(CnaValue.SD_Matrix1Saturation))),
                A(CommandId.CMDID_SDMATRIXSATURATION1, (c, a, com) => c.SendSDMatrixSaturationCom(a, CommandModifier.CM_REL, 1, 0, com), M(nameof(CnaValue.SD_Matrix2Saturation))),
                A(CommandId.CMDID_SDMATRIXSATURATION2, (c, a, com) => c.SendSDMatrixSaturationCom(a, CommandModifier.CM_REL, 2, 0, com), M(nameof(CnaValue.SD_Matrix3Saturation))),
                A(CommandId.CMDID_SDMATRIXSATURATION3, (c, a, com) => c.SendSDMatrixSaturationCom(a, CommandModifier.CM_REL, 3, 0, com), M(nameof(CnaValue.SD_Matrix4Saturation))),
                A(CommandId.CMDID_SDMATRIXSATURATION4, (c, a, com) => c.SendSDMatrixSaturationCom(a, CommandModifier.CM_REL, 4, 0, com), M(nameof(CnaValue.SD_Matrix5Saturation))),
                A(CommandId.CMDID_SDMATRIXSATURATION5, (c, a, com) => c.SendSDMatrixSaturationCom(a, CommandModifier.CM_REL, 5, 0, com), M(nameof(CnaValue.SD_Matrix6Saturation))),
                A(CommandId.CMDID_SDMATRIXSATURATION6, (c, a, com) => c.SendSDMatrixSaturationCom(a, CommandModifier.CM_REL, 6, 0, com), M(nameof(CnaValue.SD_Matrix7Saturation))),
                A(CommandId.CMDID_SDMATRIXSATURATION7, (c, a, com) => c.SendSDMatrixSaturationCom(a, CommandModifier.CM_REL, 7, 0, com), M(nameof(CnaValue.SD_Matrix8Saturation))),
                A(CommandId.CMDID_SDMATRIXSATURATION8, (c, a, com) => c.SendSDMatrixSaturationCom(a, CommandModifier.CM_REL, 8, 0, com), M(nameof(CnaValue.SD_Matrix9Saturation))),
                A(CommandId.CMDID_SDMATRIXSATURATION9, (c, a, com) => c.SendSDMatrixSaturationCom(a, CommandModifier.CM_REL, 9, 0, com), M(nameof(CnaValue.SD_Matrix10Saturation))),
                A(CommandId.CMDID_SDMATRIXSATURATION10, (c, a, com) => c.SendSDMatrixSaturationCom(a, CommandModifier.CM_REL, 10, 0, com), M(nameof(CnaValue.SD_Matrix11Saturation))),
                A(CommandId.CMDID_SDMATRIXSATURATION11, (c, a, com) => c.SendSDMatrixSaturationCom(a, CommandModifier.CM_REL, 11, 0, com), M(nameof(CnaValue.SD_Matrix12Saturation))),
                A(CommandId.CMDID_SDMATRIXSATURATION12, (c, a, com) => c.SendSDMatrixSaturationCom(a, CommandModifier.CM_REL, 12, 0, com), M(nameof(CnaValue.SD_Matrix13Saturation))),
                A(CommandId.CMDID_SDMATRIXSATURATION13, (c, a, com) => c.SendSDMatrixSaturationCom(a, CommandModifier.CM_REL, 13, 0, com), M(nameof(CnaValue.SD_Matrix14Saturation))),
                A(CommandId.CMDID_SDMATRIXSATURATION14, (c, a, com) => c.SendSDMatrixSaturationCom(a, CommandModifier.CM_REL, 14, 0, com), M(nameof(CnaValue.SD_Matrix15Saturation))),
                A(CommandId.CMDID_SDMATRIXSATURATION15, (c, a, com) => c.SendSDMatrixSaturationCom(a, CommandModifier.CM_REL, 15, 0, com), M(nameof(CnaValue.SD_Matrix16Saturation))),
                A(CommandId.CMDID_OHBMATRIXHUE0, (c, a, com) => c.SendOHBMatrixHueCom(a, CommandModifier.CM_REL, 0, 0, com), M(nameof(CnaValue.OHB_Matrix1Hue))),
                A(CommandId.CMDID_OHBMATRIXHUE1, (c, a, com) => c.SendOHBMatrixHueCom(a, CommandModifier.CM_REL, 1, 0, com), M(nameof(CnaValue.OHB_Matrix2Hue))),
                A(CommandId.CMDID_OHBMATRIXHUE2, (c, a, com) => c.SendOHBMatrixHueCom(a, CommandModifier.CM_REL, 2, 0, com), M(nameof(CnaValue.OHB_Matrix3Hue))),
                A(CommandId.CMDID_OHBMATRIXHUE3, (c, a, com) => c.SendOHBMatrixHueCom(a, CommandModifier.CM_REL, 3, 0, com), M(nameof(CnaValue.OHB_Matrix4Hue))),
                A(CommandId.CMDID_OHBMATRIXHUE4, (c, a, com) => c.SendOHBMatrixHueCom(a, CommandModifier.CM_REL, 4, 0, com), M(nameof(CnaValue.OHB_Matrix5Hue))),
                A(CommandId.CMDID_OHBMATRIXHUE5, (c, a, com) => c.SendOHBMatrixHueCom(a, CommandModifier.CM_REL, 5, 0, com), M(nameof(CnaValue.OHB_Matrix6Hue))),
                A(CommandId.CMDID_OHBMATRIXHUE6, (c, a, com) => c.SendOHBMatrixHueCom(a, CommandModifier.CM_REL, 6, 0, com), M(nameof(CnaValue.OHB_Matrix7Hue))),
                A(CommandId.CMDID_OHBMATRIXHUE7, (c, a, com) => c.SendOHBMatrixHueCom(a, CommandModifier.CM_REL, 7, 0, com), M(nameof(CnaValue.OHB_Matrix8Hue))),
                A(CommandId.CMDID_OHBMATRIXHUE8, (c, a, com) => c.SendOHBMatrixHueCom(a, CommandModifier.CM_REL, 8, 0, com), M(nameof(CnaValue.OHB_Matrix9Hue))),
                A(CommandId.CMDID_OHBMATRIXHUE9, (c, a, com) => c.SendOHBMatrixHueCom(a, CommandModifier.CM_REL, 9, 0, com), M(nameof(CnaValue.OHB_Matrix10Hue))),
                A(CommandId.CMDID_OHBMATRIXHUE10, (c, a, com) => c.SendOHBMatrixHueCom(a, CommandModifier.CM_REL, 10, 0, com), M(nameof(CnaValue.OHB_Matrix11Hue))),
                A(CommandId.CMDID_OHBMATRIXHUE11, (c, a, com) => c.SendOHBMatrixHueCom(a, CommandModifier.CM_REL, 11, 0, com), M(nameof(CnaValue.OHB_Matrix12Hue))),
                A(CommandId.CMDID_OHBMATRIXHUE12, (c, a, com) => c.SendOHBMatrixHueCom(a, CommandModifier.CM_REL, 12, 0, com), M(nameof(CnaValue.OHB_Matrix13Hue))),
                A(CommandId.CMDID_OHBMATRIXHUE13, (c, a, com) => c.SendOHBMatrixHueCom(a, CommandModifier.CM_REL, 13, 0, com), M(nameof(CnaValue.OHB_Matrix14Hue))),
                A(CommandId.CMDID_OHBMATRIXHUE14, (c, a, com) => c.SendOHBMatrixHueCom(a, CommandModifier.CM_REL, 14, 0, com), M(nameof(CnaValue.OHB_Matrix15Hue))),
                A(CommandId.CMDID_OHBMATRIXHUE15, (c, a, com) => c.SendOHBMatrixHueCom(a, CommandModifier.CM_REL, 15, 0, com), M(nameof(CnaValue.OHB_Matrix16Hue))),
                A(CommandId.CMDID_OHBMATRIXSATURATION0, (c, a, com) => c.SendOHBMatrixSaturationCom(a, CommandModifier.CM_REL, 0, 0, com), M(nameof(CnaValue.OHB_Matrix1Saturation))),
                A(CommandId.CMDID_OHBMATRIXSATURATION1, (c, a, com) => c.SendOHBMatrixSaturationCom(a, CommandModifier.CM_REL, 1, 0, com), M(nameof(CnaValue.OHB_Matrix2Saturation))),
                A(CommandId.CMDID_OHBMATRIXSATURATION2, (c, a, com) => c.SendOHBMatrixSaturationCom(a, CommandModifier.CM_REL, 2, 0, com), M(nameof(CnaValue.OHB_Matrix3Saturation))),
                A(CommandId.CMDID_OHBMATRIXSATURATION3, (c, a, com) => c.SendOHBMatrixSaturationCom(a, CommandModifier.CM_REL, 3, 0, com), M(nameof(CnaValue.OHB_Matrix4Saturation))),
                A(CommandId.CMDID_OHBMATRIXSATURATION4, (c, a, com) => c.SendOHBMatrixSaturationCom(a, CommandModifier.CM_REL, 4, 0, com), M(nameof(CnaValue.OHB_Matrix5Saturation))),
                A(CommandId.CMDID_OHBMATRIXSATURATION5, (c, a, com) => c.SendOHBMatrixSaturationCom(a, CommandModifier.CM_REL, 5, 0, com), M(nameof(CnaValue.OHB_Matrix6Saturation))),
                A(CommandId.CMDID_OHBMATRIXSATURATION6, (c, a, com) => c.SendOHBMatrixSaturationCom(a, CommandModifier.CM_REL, 6, 0, com), M(nameof(CnaValue.OHB_Matrix7Saturation))),
                A(CommandId.CMDID_OHBMATRIXSATURATION7, (c, a, com) => c.SendOHBMatrixSaturationCom(a, CommandModifier.CM_REL, 7, 0, com), M(nameof(CnaValue.OHB_Matrix8Saturation))),
                A(CommandId.CMDID_OHBMATRIXSATURATION8, (c, a, com) => c.SendOHBMatrixSaturationCom(a, CommandModifier.CM_REL, 8, 0, com), M(nameof(CnaValue.OHB_Matrix9Saturation))),
                A(CommandId.CMDID_OHBMATRIXSATURATION9, (c, a, com) => c.SendOHBMatrixSaturationCom(a, CommandModifier.CM_REL, 9, 0, com), M(nameof(CnaValue.OHB_Matrix10Saturation))),
                A(CommandId.CMDID_OHBMATRIXSATURATION10, (c, a, com) => c.SendOHBMatrixSaturationCom(a, CommandModifier.CM_REL, 10, 0, com), M(nameof(CnaValue.OHB_Matrix11Saturation))),
                A(CommandId.CMDID_OHBMATRIXSATURATION11, (c, a, com) => c.SendOHBMatrixSaturationCom(a, CommandModifier.CM_REL, 11, 0, com), M(nameof(CnaValue.OHB_Matrix12Saturation))),
                A(CommandId.CMDID_OHBMATRIXSATURATION12, (c, a, com) => c.SendOHBMatrixSaturationCom(a, CommandModifier.CM_REL, 12, 0, com), M(nameof(CnaValue.OHB_Matrix13Saturation))),
                A(CommandId.CMDID_OHBMATRIXSATURATION13, (c, a, com) => c.SendOHBMatrixSaturationCom(a, CommandModifier.CM_REL, 13, 0, com), M(nameof(CnaValue.OHB_Matrix14Saturation))),
                A(CommandId.CMDID_OHBMATRIXSATURATION14, (c, a, com) => c.SendOHBMatrixSaturationCom(a, CommandModifier.CM_REL, 14, 0, com), M(nameof(CnaValue.OHB_Matrix15Saturation))),
                A(CommandId.CMDID_OHBMATRIXSATURATION15, (c, a, com) => c.SendOHBMatrixSaturationCom(a, CommandModifier.CM_REL, 15, 0, com), M(nameof(CnaValue.OHB_Matrix16Saturation))),
                A(CommandId.CMDID_SDDETAILLEVEL, (c, a, com) => c.SendSDDetailLevelCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.SD_DetailLevel))),
                A(CommandId.CMDID_SDDETAILLIMITER, (c, a, com) => c.SendSDDetailLimiterCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.SD_DetailLimiter))),
                A(CommandId.CMDID_SDDETAILWLIMITER, (c, a, com) => c.SendSDDetailWLimiterCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.SD_DetailWhiteLimiter))),
                A(CommandId.CMDID_SDDETAILBLIMITER, (c, a, com) => c.SendSDDetailBLimiterCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.SD_DetailBlackLimiter))),
                A(CommandId.CMDID_SDDETAILCRISPENING, (c, a, com) => c.SendSDDetailCrispeningCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.SD_DetailCrispening))),
                A(CommandId.CMDID_SDDETAILHFREQUENCY, (c, a, com) => c.SendSDDetailHFrequencyCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.SD_DetailFrequency))),
                A(CommandId.CMDID_SDDETAILHVRATIO, (c, a, com) => c.SendSDDetailHvRatioCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.SD_DetailHvRatio))),
                A(CommandId.CMDID_SDDETAILLEVELDEPEND, (c, a, com) => c.SendSDDetailLevelDependCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.SD_DetailLevelDepend))),
                A(CommandId.CMDID_SDDETAILCOMB, (c, a, com) => c.SendSDDetailCombCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.SD_DetailComb))),
                A(CommandId.CMDID_4KDETAILLEVEL, (c, a, com) => c.Send4KDetailLevelCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.Detail4K_Level))),
                A(CommandId.CMDID_4KDETAILLIMITER, (c, a, com) => c.Send4KDetailLimiterCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.Detail4K_Limiter))),
                A(CommandId.CMDID_4KDETAILCRISPENING, (c, a, com) => c.Send4KDetailCrispeningCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.Detail4K_Crispening))),
                A(CommandId.CMDID_4KDETAILLEVELDEPEND, (c, a, com) => c.Send4KDetailLevelDependCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.Detail4K_LevelDepend))),
                A(CommandId.CMDID_ABS_BLACKR, (c, a, com) => c.SendAbsoluteBlackRCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AbsoluteBlackR))),
                A(CommandId.CMDID_ABS_BLACKG, (c, a, com) => c.SendAbsoluteBlackGCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AbsoluteBlackG))),
                A(CommandId.CMDID_ABS_BLACKB, (c, a, com) => c.SendAbsoluteBlackBCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AbsoluteBlackB))),
                A(CommandId.CMDID_ABS_BLACKMASTER, (c, a, com) => c.SendAbsoluteBlackMasterCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AbsoluteBlackMaster))),
                A(CommandId.CMDID_ABS_GAMMAR, (c, a, com) => c.SendAbsoluteGammaRCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AbsoluteGammaR))),
                A(CommandId.CMDID_ABS_GAMMAG, (c, a, com) => c.SendAbsoluteGammaGCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AbsoluteGammaG))),
                A(CommandId.CMDID_ABS_GAMMAB, (c, a, com) => c.SendAbsoluteGammaBCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AbsoluteGammaB))),
                A(CommandId.CMDID_ABS_GAMMAMASTER, (c, a, com) => c.SendAbsoluteGammaMasterCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AbsoluteGammaMaster))),
                A(CommandId.CMDID_ABS_KNEEPOINTR, (c, a, com) => send_absolute_kneepoint_R_com((byte)a, (byte)CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AbsoluteKneepointR))),
                A(CommandId.CMDID_ABS_KNEEPOINTG, (c, a, com) => send_absolute_kneepoint_G_com((byte)a, (byte)CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AbsoluteKneepointG))),
                A(CommandId.CMDID_ABS_KNEEPOINTB, (c, a, com) => send_absolute_kneepoint_B_com((byte)a, (byte)CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AbsoluteKneepointB))),
                A(CommandId.CMDID_ABS_KNEEPOINTMASTER, (c, a, com) => send_absolute_kneepoint_master_com((byte)a, (byte)CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AbsoluteKneepointMaster))),
                A(CommandId.CMDID_ABS_KNEESLOPER, (c, a, com) => send_absolute_kneeslope_R_com((byte)a, (byte)CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AbsoluteKneeslopeR))),
                A(CommandId.CMDID_ABS_KNEESLOPEG, (c, a, com) => send_absolute_kneeslope_G_com((byte)a, (byte)CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AbsoluteKneeslopeG))),
                A(CommandId.CMDID_ABS_KNEESLOPEB, (c, a, com) => send_absolute_kneeslope_B_com((byte)a, (byte)CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AbsoluteKneeslopeB))),
                A(CommandId.CMDID_ABS_KNEESLOPEMASTER, (c, a, com) => send_absolute_kneeslope_master_com((byte)a, (byte)CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AbsoluteKneeslopeMaster))),
                A(CommandId.CMDID_ABS_WHITECLIPR, (c, a, com) => send_absolute_whiteclip_R_com((byte)a, (byte)CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AbsoluteWhiteclipR))),
                A(CommandId.CMDID_ABS_WHITECLIPG, (c, a, com) => send_absolute_whiteclip_G_com((byte)a, (byte)CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AbsoluteWhiteclipG))),
                A(CommandId.CMDID_ABS_WHITECLIPB, (c, a, com) => send_absolute_whiteclip_B_com((byte)a, (byte)CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AbsoluteWhiteclipB))),
                A(CommandId.CMDID_ABS_WHITECLIPMASTER, (c, a, com) => send_absolute_whiteclip_master_com((byte)a, (byte)CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AbsoluteWhiteclipMaster))),
                A(CommandId.CMDID_ABS_AUTOKNEEPOINTLIMIT, (c, a, com) => send_absolute_autoknee_point_limit_com((byte)a, (byte)CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AbsoluteAutoKneePointLimit))),
                A(CommandId.CMDID_ABS_AUTOKNEESLOPE, (c, a, com) => send_absolute_autoknee_slope_com((byte)a, (byte)CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AbsoluteAutoKneeSlope))),
                A(CommandId.CMDID_ABS_SOFTKNEERADIUS, (c, a, com) => send_absolute_soft_knee_radius_com((byte)a, (byte)CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AbsoluteSoftKneeRadius))),
                A(CommandId.CMDID_ABS_KNEESAT, (c, a, com) => send_absolute_kneesat_com((byte)a, (byte)CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AbsoluteKneeSat))),
                A(CommandId.CMDID_ABS_HDRBLACKOFFSET, (c, a, com) => c.SendAbsoluteHdrBlackOffsetCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AbsoluteHdrBlackOffset))),
                A(CommandId.CMDID_ABS_HDRSDRGAIN, (c, a, com) => c.SendAbsoluteHdrSdrGainCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AbsoluteHdrSdrGain))),
                A(CommandId.CMDID_ABS_HDRWHITECLIPLEVEL, (c, a, com) => c.SendAbsoluteHdrWhiteClipLevelCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AbsoluteHdrWhiteClipLevel))),
                A(CommandId.CMDID_ABS_HDRKNEEPOINT, (c, a, com) => c.SendAbsoluteHdrKneePointCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AbsoluteHdrKneePoint))),
                A(CommandId.CMDID_ABS_HDRKNEESLOPE, (c, a, com) => c.SendAbsoluteHdrKneeSlopeCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.AbsoluteHdrKneeSlope))),

                // カメラのファイルの数と名前の長さ (ファイル操作の前に確かめる値: 呼び出し元が使う照合の応答)
                A(CommandId.CMDID_USERGAMMAFILENO, (c, a, com) => c.SendUserGammaFileNoCom(a, com), M(nameof(CnaValue.UserGammaFileCount))),
                A(CommandId.CMDID_HDRUSERGAMMAFILENO, (c, a, com) => c.SendHdrUserGammaFileNoCom(a, com), M(nameof(CnaValue.HdrUserGammaFileCount))),
                A(CommandId.CMDID_LENSFILENO, (c, a, com) => c.SendLensFileNoCom(a, com), M(nameof(CnaValue.LensfileCount))),
                A(CommandId.CMDID_LENSREQUEST, (c, a, com) => c.SendLensRequestCom(a, com), M(nameof(CnaValue.LensfileRecalledNo))),
                A(CommandId.CMDID_LENSFILENAMELEN, (c, a, com) => c.SendLensNameLenReqCom(a, 0, com), M(nameof(CnaValue.LensfileNameLen))),
                A(CommandId.CMDID_CONVERTERFILENO, (c, a, com) => c.SendConverterFileNoCom(a, com), M(nameof(CnaValue.ConverterfileCount))),
                A(CommandId.CMDID_CONVERTERFILENAMELEN, (c, a, com) => c.SendConverterFileNameLenReqCom(a, 0, com), M(nameof(CnaValue.ConverterfileNameLen))),
                A(CommandId.CMDID_SRLIVEMETADATAFILENO, (c, a, com) => c.SendSrLiveMetadataFileNoCom(a, com), M(nameof(CnaValue.SrLiveMetadataFileCount))),
                A(CommandId.CMDID_SRLIVEMETADATAFILENAMELEN, (c, a, com) => c.SendSrLiveMetadataFileNameLenReqCom(a, 0, com), M(nameof(CnaValue.SrLiveMetadataFileNameLen))),
                // ファイルのリコール・ストア: リコール中の番号 (リコールとキャンセルの応答、スタンダードは照合でも)、ストア・リコールの実行状態
                A(CommandId.CMDID_STANDARDREQUEST, (c, a, com) => c.SendStandardRequestCom(a, com), M(nameof(CnaValue.StandardfileRecalledNo)), M(nameof(CnaValue.StandardfileNowRecall))),
                A(CommandId.CMDID_CONVERTERFILERECALLEDNO, null, M(nameof(CnaValue.ConverterfileRecalledNo))),
                F(CommandId.CMDID_CONVERTERFILESTORESTATUS, null, (c, cv, v) => cv.ConverterFileStoreStatus = SetExecStatus(cv.ConverterFileStoreStatus, CONVERTER_FILE_MAX_COUNT, v)),
                A(CommandId.CMDID_SRLIVEMETADATAFILERECALLEDNO, null, M(nameof(CnaValue.SrLiveMetadataFileRecalledNo))),
                F(CommandId.CMDID_SRLIVEMETADATAFILESTORESTATUS, null,
                    (c, cv, v) => cv.SrLiveMetadataFileStoreExecStatus = SetExecStatus(cv.SrLiveMetadataFileStoreExecStatus, SR_LIVE_METADATA_FILE_MAX_COUNT, v)),
                F(CommandId.CMDID_SRLIVEMETADATAFILERECALLSTATUS, null,
                    (c, cv, v) => cv.SrLiveMetadataFileRecallExecStatus = SetExecStatus(cv.SrLiveMetadataFileRecallExecStatus, SR_LIVE_METADATA_FILE_MAX_COUNT, v)),
                // カメラのファイル: 有無 (ファイルの要求とストアの応答)、名前 (名前の要求と送信の応答)。照合は各パネルの走査 (CreateScanCommand) がファイル番号ごとに送る
                F(CommandId.CMDID_CONVERTERFILEREQUEST, null, (c, cv, v) => cv.ConverterFileStatus = SetFileStatus(cv.ConverterFileStatus, v)),
                F(CommandId.CMDID_CONVERTERFILENAME, null, (c, cv, v) => cv.ConverterfileName = c.SetFileName(cv.ConverterfileName, KindOfCharcterPattern.CP_KIND_CONVERTER_FILE_NAME, v)),
                F(CommandId.CMDID_SRLIVEMETADATAFILEREQUEST, null, (c, cv, v) => cv.SrLiveMetadataFileStatus = SetFileStatus(cv.SrLiveMetadataFileStatus, v)),
                F(CommandId.CMDID_SRLIVEMETADATAFILENAME, null,
                    (c, cv, v) => cv.SrLiveMetadataFileName = c.SetFileName(cv.SrLiveMetadataFileName, KindOfCharcterPattern.CP_KIND_SR_LIVE_METADATA_FILE_NAME, v)),
                F(CommandId.CMDID_LENSFILENAME, null, (c, cv, v) => cv.LensfileName = c.SetFileName(cv.LensfileName, KindOfCharcterPattern.CP_KIND_LENS_FILE_NAME, v)),

                // ---- スイッチバイト ----
                // 一つのバイトで答えるスイッチ: 各オン/オフ・モードのメンバーとそのマスク。配置は SnapFile.cs (ReadFromTable) が
                // 書き、MsuSnap*/MsuMiniScene* が GetBitCommandData で読むもの (グループ 0x29 CHU_SWITCH_WITH_MASK, 0x49
                // CCU_SWITCH_WITH_MASK, アドレスは CHU_SW_Address / CCU_SW_Address)。[ ] 内はファイルのコードが置かないメンバー:
                // その送信、送信の呼び出し元 (照合するバイト) とアドレスの列挙から置いた場所。スタンドインの SWITCHES と同じ。
                // 0x29/0x81 CHU_SW_FUNCTION_01
                A(CommandId.CMDID_CHUFUNC01, (c, a, com) => c.SendChuFunc01Com(a, CommandModifier.CM_REL, 0, 0, com),
                    M(nameof(CnaValue.ShutterOn), 0x01), M(nameof(CnaValue.ShutterEcsOn), 0x02), M(nameof(CnaValue.ShutterSEvsOn), 0x04), M(nameof(CnaValue.FlareOn), 0x08),
                    M(nameof(CnaValue.GammaOn), 0x10), M(nameof(CnaValue.KneeOn), 0x20), M(nameof(CnaValue.AutoKneeOn), 0x40), M(nameof(CnaValue.KneeSatOn), 0x80)),
                // 0x29/0x82 CHU_SW_FUNCTION_02
                A(CommandId.CMDID_CHUFUNC02, (c, a, com) => c.SendChuFunc02Com(a, CommandModifier.CM_REL, 0, 0, com),
                    M(nameof(CnaValue.DetailKneeApertureOn), 0x01), M(nameof(CnaValue.WhiteclipOn), 0x02), M(nameof(CnaValue.BlackgammaOn), 0x04), M(nameof(CnaValue.VModSawOn), 0x08),
                    M(nameof(CnaValue.MatrixPresetMatrixOn), 0x10), M(nameof(CnaValue.MatrixUserMatrixOn), 0x20), M(nameof(CnaValue.DetailOn), 0x40), M(nameof(CnaValue.DetailLevelDepOn), 0x80)),
                // 0x29/0x83 CHU_SW_FUNCTION_03 [0x20 マトリックスゲート]
                A(CommandId.CMDID_CHUFUNC03, (c, a, com) => c.SendChuFunc03Com(a, CommandModifier.CM_REL, 0, 0, com),
                    M(nameof(CnaValue.ModeCloseOn), 0x01), M(nameof(CnaValue.SkindetailSkinDetailOn), 0x02), M(nameof(CnaValue.AutoIrisOn), 0x08), M(nameof(CnaValue.MatrixMatrixOn), 0x10),
                    M(nameof(CnaValue.MatrixGateOn), 0x20), M(nameof(CnaValue.MatrixMltMatrixOn), 0x40), M(nameof(CnaValue.DetailFineDetailOn), 0x80)),
                // 0x29/0x84 CHU_SW_FUNCTION_04 [0x01, 0x02 ALAC]
                A(CommandId.CMDID_CHUFUNC04, (c, a, com) => c.SendChuFunc04Com(a, CommandModifier.CM_REL, 0, 0, com),
                    M(nameof(CnaValue.ALACModeOn), 0x01), M(nameof(CnaValue.ALACStatusOn), 0x02), M(nameof(CnaValue.WhiteATWOn), 0x40), M(nameof(CnaValue.CcsOn), 0x80)),
                // 0x29/0x87 CHU_SW_FUNCTION_05
                A(CommandId.CMDID_CHUFUNC05, (c, a, com) => c.SendChuFunc05Com(a, CommandModifier.CM_REL, 0, 0, com),
                    M(nameof(CnaValue.FilterCtrlOn), 0x01), M(nameof(CnaValue.ModeVfpwOn), 0x02), M(nameof(CnaValue.Filter5600KOn), 0x04), M(nameof(CnaValue.KneeMaxOn), 0x10)),
                // 0x29/0x89 CHU_SW_FUNCTION_06 [0x01, 0x02 モニター 4:3]
                F(CommandId.CMDID_CHUFUNC06, (c, a, com) => c.SendChuFunc06Com(a, CommandModifier.CM_REL, 0, 0, com), (c, cv, v) => cv.SlsModeSendFlag = false,
                    M(nameof(CnaValue.MonitorOutput43MarkerOn), 0x01), M(nameof(CnaValue.MonitorOutput43ModOn), 0x02), M(nameof(CnaValue.ShutterSlsOn), 0x10)),
                // 0x29/0x8b CHU_SW_FUNCTION_07
                A(CommandId.CMDID_CHUFUNC07, (c, a, com) => c.SendChuFunc07Com(a, CommandModifier.CM_REL, 0, 0, com),
                    M(nameof(CnaValue.LowkeysatOn), 0x01), M(nameof(CnaValue.FlickerReductionOn), 0x40)),
                // 0x29/0x94 CHU_SW_FUNCTION_08 [0x02 OHB マトリックス]
                A(CommandId.CMDID_CHUFUNC08, (c, a, com) => c.SendChuFunc08Com(a, CommandModifier.CM_REL, 0, 0, com),
                    M(nameof(CnaValue.SaturationChuSatOn), 0x01), M(nameof(CnaValue.OHB_MatrixOn), 0x02)),
                // 0x29/0x85 CHU_SW_SYSTEM_MODE_00 (通知のみ) [0x04, 0x08, 0x10 シャッターのモード]
                F(CommandId.CMDID_CHUSYSTEMMODE00, (c, a, com) => c.SendChuSystemMode00Com(a, CommandModifier.CM_REL, 0, 0, com), (c, cv, v) => SetBroadcastFormat(cv),
                    M(nameof(CnaValue.BcfPal), 0x01), M(nameof(CnaValue.BcfHd), 0x02), M(nameof(CnaValue.ShutterSSMode), 0x04), M(nameof(CnaValue.ShutterSlsMode), 0x08),
                    M(nameof(CnaValue.ShutterEcsMode), 0x10), M(nameof(CnaValue.BcfEcsSEvsNew), 0x40), M(nameof(CnaValue.ChuSaturationEnable), 0x80)),
                // 0x29/0x91 CHU_SW_BC_FORMAT_MODE
                F(CommandId.CMDID_CHUBCFORMATMODE, (c, a, com) => c.SendChuBcFormatModeCom(a, CommandModifier.CM_REL, 0, 0, com), (c, cv, v) => SetBroadcastFormat(cv),
                    M(nameof(CnaValue.BcfFrameFreq), 0x0F), M(nameof(CnaValue.BcfProgressive), 0x10), M(nameof(CnaValue.BcfH540), 0x20)),
                // 0x29/0x8d CHU_SW_SKIN_DETAIL_CH [0x10 ズームリンク]
                A(CommandId.CMDID_SKINDETAILCH, (c, a, com) => c.SendSkindetailChCom(a, CommandModifier.CM_REL, 0, 0, com),
                    M(nameof(CnaValue.Skindetail1SkinDetailChOn), 0x01), M(nameof(CnaValue.Skindetail2SkinDetailChOn), 0x02), M(nameof(CnaValue.Skindetail3SkinDetailChOn), 0x04), M(nameof(CnaValue.SkindetailNaturalSkinDetailOn), 0x08),
                    M(nameof(CnaValue.SkindetailZoomLinkOn), 0x10)),
                // [0x29/0x8e CHU_SW_SKIN_DETAIL_GATE_CH: 0x8d と同じ並び]
                A(CommandId.CMDID_SKINDETAILGATECH, (c, a, com) => c.SendSkindetailGateChCom(a, CommandModifier.CM_REL, 0, 0, com),
                    M(nameof(CnaValue.Skindetail1GateChOn), 0x01), M(nameof(CnaValue.Skindetail2GateChOn), 0x02), M(nameof(CnaValue.Skindetail3GateChOn), 0x04)),
                // 0x29/0x90 CHU_SW_MODE_SW_05 (送信がないのでコマンドで照合する)
                A(CommandId.CMDID_CHUMODE05, (c, a, com) => AskSwitch(c, a, (byte)CommandGroups.CHU_SWITCH_WITH_MASK, (byte)CHU_SW_Address.CHU_SW_MODE_SW_05, com),
                    M(nameof(CnaValue.SoftKneeOn), 0x80)),
                // 0x29/0x99 CHU_SW_FLICKER_REDUCE_SW [0x02, 0x04 コンバーターモード: 設定画面がこのバイトと 9D を照合する]
                A(CommandId.CMDID_CHUFLICKERREDUCE, (c, a, com) => c.SendChuFlickerReduceCom(a, CommandModifier.CM_REL, 0, 0, com),
                    M(nameof(CnaValue.FlickerReductionPowerFrequency), 0x01), M(nameof(CnaValue.AirMatchingOn), 0x02), M(nameof(CnaValue.ThroughModeOn), 0x04)),
                // 0x29/0xa0 CHU_SW_MODE_SW_00 [0x01..0x08 カメラ設定: 設定画面が MODE00, MODE02, ASSIGNABLE を照合する]
                A(CommandId.CMDID_CHUMODE00, (c, a, com) => c.SendChuMode00Com(a, CommandModifier.CM_REL, 0, 0, com),
                    M(nameof(CnaValue.WhiteSetupMode), 0x01), M(nameof(CnaValue.GammaRgbMode), 0x02), M(nameof(CnaValue.WhiteRgbMode), 0x04), M(nameof(CnaValue.AwsMode), 0x08),
                    M(nameof(CnaValue.MatrixAdaptiveMatrixOn), 0x80)),
                // [0x29/0xa1 CHU_SW_MODE_SW_01: レンズ, HDR ユーザーガンマ, 0x20..0x80 SR Live (仮想アイリスとバックフォーカスの間の送信、その順)]
                A(CommandId.CMDID_CHUMODE01, (c, a, com) => c.SendChuMode01Com(a, CommandModifier.CM_REL, 0, 0, com),
                    M(nameof(CnaValue.VirtualIrisOn), 0x01), M(nameof(CnaValue.ExtenderCompOn), 0x02), M(nameof(CnaValue.BackFocusActive), 0x04), M(nameof(CnaValue.ZoomFocusActive), 0x08),
                    M(nameof(CnaValue.HdrUserGammaOn), 0x10), M(nameof(CnaValue.SrLiveLockOn), 0x20), M(nameof(CnaValue.SRLiveMetadataContinuouslyOn), 0x40), M(nameof(CnaValue.SRLiveMetadataOnceOn), 0x80)),
                // [0x29/0xa2 CHU_SW_MODE_SW_02: カメラ設定]
                A(CommandId.CMDID_CHUMODE02, (c, a, com) => c.SendChuMode02Com(a, CommandModifier.CM_REL, 0, 0, com),
                    M(nameof(CnaValue.VDetailControlMode), 0x01), M(nameof(CnaValue.Test2Mode), 0x02)),
                // 0x29/0xa3 CHU_SW_MODE_SW_03
                A(CommandId.CMDID_CHUMODE03, (c, a, com) => c.SendChuMode03Com(a, CommandModifier.CM_REL, 0, 0, com),
                    M(nameof(CnaValue.NsOn), 0x10)),
                // 0x29/0xa4 CHU_SW_MODE_SW_04
                F(CommandId.CMDID_CHUMODE04, (c, a, com) => c.SendChuMode04Com(a, CommandModifier.CM_REL, 0, 0, com), (c, cv, v) => SetBroadcastFormat(cv),
                    M(nameof(CnaValue.BcfFreq1000), 0x01)),
                // [0x29/0x93 CHU_SW_ASSIGNABLE_SW: カメラ設定]
                A(CommandId.CMDID_CHUASSIGNABLE, (c, a, com) => c.SendChuAssignableCom(a, CommandModifier.CM_REL, 0, 0, com),
                    M(nameof(CnaValue.Vso720pMode), 0x01), M(nameof(CnaValue.VsoModeDisplayOn), 0x02)),
                // [0x29/0x86 CHU_SW_TEST_SIGNAL_SELECT: テスト信号 1..6, バー]
                A(CommandId.CMDID_CHUTESTSIGNAL, (c, a, com) => c.SendChuTestSignalCom(a, CommandModifier.CM_REL, 0, 0, com),
                    M(nameof(CnaValue.ModeTest1On), 0x01), M(nameof(CnaValue.ModeTest2On), 0x02), M(nameof(CnaValue.ModeBarsOn), 0x40)),
                // [0x29/0x9c: HD ディテールリダクション, HDR 変換 (列挙で 9C の前の値)]
                A(CommandId.CMDID_CHUSWITCH9C, (c, a, com) => send_chu_switch_9c_com((byte)a, (byte)CommandModifier.CM_REL, 0, 0, com),
                    M(nameof(CnaValue.HdDetailReductionOn), 0x01), M(nameof(CnaValue.HighlightCreationOn), 0x02), M(nameof(CnaValue.InputLevelAdjustmentOn), 0x04), M(nameof(CnaValue.MasterWhiteGainOff), 0x08),
                    M(nameof(CnaValue.AdditionalPaintOn), 0x10), M(nameof(CnaValue.WhiteBalanceOff), 0x20)),
                // [0x29/0x9d: HDR 操作 (列挙で 9D の前の値)]
                A(CommandId.CMDID_CHUSWITCH9D, (c, a, com) => c.SendChuSwitch9dCom(All(a), CommandModifier.CM_REL, 0, 0, com, Gall(a)),
                    M(nameof(CnaValue.HdrKneeOn), 0x01), M(nameof(CnaValue.HdrWhiteClipOn), 0x02), M(nameof(CnaValue.HdrBlackClipOn), 0x04), M(nameof(CnaValue.HdrBlackCompressionOn), 0x08)),
                // [0x29/0x9e: ライブトーン, F ドロップ, ARIA (列挙で 9E の前後の値)]
                A(CommandId.CMDID_CHUSWITCH9E, (c, a, com) => send_chu_switch_9e_com((byte)a, (byte)CommandModifier.CM_REL, 0, 0, com),
                    M(nameof(CnaValue.LiveToneControlOn), 0x01), M(nameof(CnaValue.LowRangeOn), 0x02), M(nameof(CnaValue.MiddleRangeOn), 0x04), M(nameof(CnaValue.FullRangeOn), 0x08),
                    M(nameof(CnaValue.FDropOn), 0x10), M(nameof(CnaValue.ARIAModeOn), 0x20), M(nameof(CnaValue.ARIAStatusOn), 0x40)),
                // [0x49/0x10 CCU_SW_FUNCTION_00: CCU 設定画面が照合する]
                A(CommandId.CMDID_CCUFUNC00, (c, a, com) => c.SendCcuFunc00Com(a, CommandModifier.CM_REL, 0, 0, com),
                    M(nameof(CnaValue.ChromaOn), 0x01), M(nameof(CnaValue.CcuSkinGateOn), 0x02)),
                // 0x49/0x12 CCU_SW_FUNCTION_01
                A(CommandId.CMDID_CCUFUNC01, (c, a, com) => c.SendCcuFunc01Com(a, CommandModifier.CM_REL, 0, 0, com),
                    M(nameof(CnaValue.SaturationCcuSatOn), 0x01), M(nameof(CnaValue.MonocolorOn), 0x04)),
                // 0x49/0xc1 CCU_SW_SD_FUNCTION_01
                A(CommandId.CMDID_CCUSDFUNC01, (c, a, com) => c.SendCcuSdFunc01Com(a, CommandModifier.CM_REL, 0, 0, com),
                    M(nameof(CnaValue.SD_GammaOn), 0x10)),
                // 0x49/0xc2 CCU_SW_SD_FUNCTION_02
                A(CommandId.CMDID_CCUSDFUNC02, (c, a, com) => c.SendCcuSdFunc02Com(a, CommandModifier.CM_REL, 0, 0, com),
                    M(nameof(CnaValue.SD_PresetMatrixOn), 0x10), M(nameof(CnaValue.SD_UserMatrixOn), 0x20), M(nameof(CnaValue.SD_DetailOn), 0x40)),
                // 0x49/0xc3 CCU_SW_SD_FUNCTION_03
                A(CommandId.CMDID_CCUSDFUNC03, (c, a, com) => c.SendCcuSdFunc03Com(a, CommandModifier.CM_REL, 0, 0, com),
                    M(nameof(CnaValue.SD_MatrixOn), 0x10), M(nameof(CnaValue.SD_MultiMatrixOn), 0x40)),
                // 0x49/0xcb CCU_SW_SD_FUNCTION_07
                A(CommandId.CMDID_CCUSDFUNC07, (c, a, com) => c.SendCcuSdFunc07Com(a, CommandModifier.CM_REL, 0, 0, com),
                    M(nameof(CnaValue.CrossColorReduceOn), 0x20)),
                // [0x49/0x80 CCU_SW_MODE_SW_00: ゲンロック 4 SD, 5 HD, 6 ネットワーク]
                A(CommandId.CMDID_CCUMODE00, (c, a, com) => c.SendCcuMode00Com(a, CommandModifier.CM_REL, 0, 0, com),
                    M(nameof(CnaValue.GenLockMode), 0x07)),
                // [0x49/0x19 CCU_SW_INCOM_CONTROL]
                A(CommandId.CMDID_CCUINCOMCTRL, (c, a, com) => c.SendCcuIncomCtrlCom(a, CommandModifier.CM_REL, 0, 0, com),
                    M(nameof(CnaValue.IncomMicrophone1On), 0x01), M(nameof(CnaValue.IncomMicrophone1), 0x02), M(nameof(CnaValue.IncomMicrophone2On), 0x04), M(nameof(CnaValue.IncomMicrophone2), 0x08)),
                // [0x49/0x1a CCU_SW_CHARACTER_CONTROL: バーキャラクタのヘッダーの走査が照合する]
                A(CommandId.CMDID_CCUCHARACTERCTRL, (c, a, com) => c.SendCharacterCtrlCom(a, CommandModifier.CM_REL, 0, 0, com),
                    M(nameof(CnaValue.BarsCharacterOn), 0x01)),
                // [オペパネ V.F 表示, インジケーター: 送信の順]
                A(CommandId.CMDID_OP_VFDISP00, (c, a, com) => c.SendChuOpVfDisp00Com(a, CommandModifier.CM_REL, 0, 0, com),
                    M(nameof(CnaValue.OpVfDispExtender), 0x01), M(nameof(CnaValue.OpVfDispZoom), 0x02), M(nameof(CnaValue.OpVfDispZoomDisp), 0x04), M(nameof(CnaValue.OpVfDispFocus), 0x08),
                    M(nameof(CnaValue.OpVfDispND), 0x10), M(nameof(CnaValue.OpVfDispCC), 0x20), M(nameof(CnaValue.OpVfDisp5600K), 0x40), M(nameof(CnaValue.OpVfDispIris), 0x80)),
                A(CommandId.CMDID_OP_VFDISP01, (c, a, com) => c.SendChuOpVfDisp01Com(a, CommandModifier.CM_REL, 0, 0, com),
                    M(nameof(CnaValue.OpVfDispWhite), 0x01), M(nameof(CnaValue.OpVfDispDigitalExtender), 0x02), M(nameof(CnaValue.OpVfDispGain), 0x04), M(nameof(CnaValue.OpVfDispShutter), 0x08),
                    M(nameof(CnaValue.OpVfDispBattery), 0x10), M(nameof(CnaValue.OpVfDispReturn), 0x20), M(nameof(CnaValue.OpVfDispTalk), 0x40)),
                A(CommandId.CMDID_OP_IND00, (c, a, com) => c.SendChuOpInd00Com(a, CommandModifier.CM_REL, 0, 0, com),
                    M(nameof(CnaValue.OpIndNd), 0x01), M(nameof(CnaValue.OpIndCc), 0x02), M(nameof(CnaValue.OpIndWhite), 0x04), M(nameof(CnaValue.OpInd5600K), 0x08),
                    M(nameof(CnaValue.OpIndGain), 0x10), M(nameof(CnaValue.OpIndShutter), 0x20), M(nameof(CnaValue.OpIndFan), 0x40), M(nameof(CnaValue.OpIndExtender), 0x80)),
                A(CommandId.CMDID_OP_IND01, (c, a, com) => c.SendChuOpInd01Com(a, CommandModifier.CM_REL, 0, 0, com),
                    M(nameof(CnaValue.OpIndFormat), 0x01)),
                A(CommandId.CMDID_OP_MESSAGE, (c, a, com) => c.SendChuOpMessageCom(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.OpVfDispMessage))),
                A(CommandId.CMDID_OP_INDNORM00, (c, a, com) => c.SendChuOpIndNorm00Com(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.OpIndNormNd))),
                A(CommandId.CMDID_OP_INDNORM01, (c, a, com) => c.SendChuOpIndNorm01Com(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.OpIndNormCc))),
                A(CommandId.CMDID_OP_INDNORM02, (c, a, com) => c.SendChuOpIndNorm02Com(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.OpIndNormWhite))),
                A(CommandId.CMDID_OP_INDNORM03, (c, a, com) => c.SendChuOpIndNorm03Com(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.OpIndNorm5600K))),
                A(CommandId.CMDID_OP_INDNORM04, (c, a, com) => c.SendChuOpIndNorm04Com(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.OpIndNormGain))),
                A(CommandId.CMDID_OP_INDNORM05, (c, a, com) => c.SendChuOpIndNorm05Com(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.OpIndNormShutter))),
                A(CommandId.CMDID_OP_INDNORM06, (c, a, com) => c.SendChuOpIndNorm06Com(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.OpIndNormFan))),
                A(CommandId.CMDID_OP_INDNORM07, (c, a, com) => c.SendChuOpIndNorm07Com(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.OpIndNormExtender))),
                A(CommandId.CMDID_OP_INDNORM08, (c, a, com) => c.SendChuOpIndNorm08Com(a, CommandModifier.CM_REL, 0, com), M(nameof(CnaValue.OpIndNormFormat))),
                // 0x49/0xe0 CCU_SW_CROP_CONTROL: 0x01 センターロック, 0x02/0x04/0x08 アスペクト 1..3 (SendAspectRatio...Com の値)
                F(CommandId.CMDID_CCUCROPCONTROL, (c, a, com) => c.SendCcuCropControlCom(a, CommandModifier.CM_REL, 0, 0, com),
                    (c, cv, v) => SetAnswer(cv, M(nameof(CnaValue.AspectratioAspect)), (v & 0x02) != 0 ? 1 : (v & 0x04) != 0 ? 2 : (v & 0x08) != 0 ? 3 : 0),
                    M(nameof(CnaValue.AspectratioCenterLock), 0x01)),
                // ---- カメラの接続と状態 ----
                // 0x49/0x11 CCU_SW_CAMERA_POWER_CONTROL: CHU の有無と合わせてカメラパワーの状態 (CheckCampw / CheckOriginCampw)
                F(CommandId.CMDID_CAMPWCTRL, (c, a, com) => c.SendCamPwCtrlCom(a, CommandModifier.CM_REL, 0, 0, com), (c, cv, v) => c.SetCameraPower(cv, (byte)v)),
                // [コール・パラレル: 送信の値。タリー: TallyIndicatorMultiValueConverter の R 1 / G 2 / Y 4。照合のコマンドはない]
                A(CommandId.CMDID_CALL, null, M(nameof(CnaValue.Call))),
                A(CommandId.CMDID_TALLY, null, M(nameof(CnaValue.TallyR), 0x01), M(nameof(CnaValue.TallyG), 0x02), M(nameof(CnaValue.TallyY), 0x04)),
                A(CommandId.CMDID_PARALLEL, null, M(nameof(CnaValue.Parallel))),
                // [操作権: SendActiveCom はパネルとアイリス・MB の両方 (Cnalib.RequestsAndPaintSends.cs)]
                A(CommandId.CMDID_ACTIVE, null, M(nameof(CnaValue.PanelActive), 0x01), M(nameof(CnaValue.IrisMbActive), 0x02)),
                // ---- システム管理 ----
                // 診断 (値: 基板 << 16 | 状態 << 8 | 詳細)、装置別の名前・シリアルNo.・版・稼働時間 (値: 装置 << 24 | 値)
                F(CommandId.CMDID_CHUDIAGNOSISREQ, (c, a, com) => c.SendChuDiagnosisReqCom(a, com), (c, cv, v) => SetChuDiagnosisAnswer(cv, v)),
                F(CommandId.CMDID_CCUDIAGNOSISREQ, (c, a, com) => c.SendCcuDiagnosisReqCom(a, com), (c, cv, v) => SetCcuDiagnosisAnswer(cv, v)),
                F(CommandId.CMDID_BPUDIAGNOSISREQ, (c, a, com) => c.SendBpuDiagnosisReqCom(a, com), (c, cv, v) => SetBpuDiagnosisAnswer(cv, v)),
                F(CommandId.CMDID_MODELNAMEREQ, (c, a, com) => c.SendModelNameReqCom(a, com), (c, cv, v) => SetUnitAnswer(cv, v, nameof(CnaValue.ChuName), nameof(CnaValue.CcuName), nameof(CnaValue.BpuName))),
                F(CommandId.CMDID_SYSTEMSERNOREQ, (c, a, com) => c.SendSystemSerNoReqCom(a, 0, com), (c, cv, v) => SetUnitAnswer(cv, v, nameof(CnaValue.ChuSystemSerialNo), nameof(CnaValue.CcuSystemSerialNo), nameof(CnaValue.BpuSystemSerialNo))),
                F(CommandId.CMDID_SYSTEMSOFTVERREQ, (c, a, com) => c.SendSystemSoftVerReqCom(a, 0, com), (c, cv, v) => SetSoftVersionAnswer(cv, v)),
                F(CommandId.CMDID_OPERATIONHOURSREQ, (c, a, com) => c.SendOperationHoursReqCom(a, 0, com), (c, cv, v) => SetUnitAnswer(cv, v, nameof(CnaValue.ChuOperaitonHours), nameof(CnaValue.CcuOperaitonHours), nameof(CnaValue.BpuOperaitonHours))),
                // 光レベル画面: 反射率レベル、ケーブルの状態 (反射率レベルを返す CCU は光回線)、カメラ切離し形式 (BPU があるカメラ)
                F(CommandId.CMDID_SEPARATECAMERAFORMREQ, (c, a, com) => c.SendSeparateCameraFormReqCom(a, com), (c, cv, v) => cv.BPUConnect = v != 0,
                    M(nameof(CnaValue.SeparateCameraForm))),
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
                // リターン設定 (バージョンの応答の前): マトリクス選択の SRC / STATUS の照合の応答で get_RSS_… を読み直す
                F(CommandId.CMDID_MATRIXSELECTSRCREQ, (c, a, com) => c.SendMatrixSelectSrcReqCom(a, com), (c, cv, v) => c.UpdateRssSrc(Array.IndexOf(c.CnaValueArray, cv))),
                F(CommandId.CMDID_MATRIXSELECTSTATREQ, (c, a, com) => c.SendMatrixSelectStatReqCom(a, com), (c, cv, v) => c.UpdateRssStat(Array.IndexOf(c.CnaValueArray, cv))),
                // リターン 1～4 のアスペクト・レターボックス (増減 0 で照合) とその最大 (MAX_COM_DATA の設定で照合: 設定画面の走査がレターボックスに送る)
                A(CommandId.CMDID_MATRIXSELECTRET1ASPECT, (c, a, com) => c.SendMatrixAspectCom(a, CommandModifier.CM_REL, ReturnSettingStatusType.RSS_RETURN1, 0, com), M(nameof(CnaValue.MatrixSelectRet1Aspect))),
                A(CommandId.CMDID_MATRIXSELECTRET2ASPECT, (c, a, com) => c.SendMatrixAspectCom(a, CommandModifier.CM_REL, ReturnSettingStatusType.RSS_RETURN2, 0, com), M(nameof(CnaValue.MatrixSelectRet2Aspect))),
                A(CommandId.CMDID_MATRIXSELECTRET3ASPECT, (c, a, com) => c.SendMatrixAspectCom(a, CommandModifier.CM_REL, ReturnSettingStatusType.RSS_RETURN3, 0, com), M(nameof(CnaValue.MatrixSelectRet3Aspect))),
                A(CommandId.CMDID_MATRIXSELECTRET4ASPECT, (c, a, com) => c.SendMatrixAspectCom(a, CommandModifier.CM_REL, ReturnSettingStatusType.RSS_RETURN4, 0, com), M(nameof(CnaValue.MatrixSelectRet4Aspect))),
                A(CommandId.CMDID_MATRIXSELECTRET1ASPECTMAX, (c, a, com) => c.SendMatrixAspectCom(a, CommandModifier.CM_ABS, ReturnSettingStatusType.RSS_RETURN1, (byte)CommandBitMask.MAX_COM_DATA, com), M(nameof(CnaValue.MatrixSelectRet1MaxAspect))),
                A(CommandId.CMDID_MATRIXSELECTRET2ASPECTMAX, (c, a, com) => c.SendMatrixAspectCom(a, CommandModifier.CM_ABS, ReturnSettingStatusType.RSS_RETURN2, (byte)CommandBitMask.MAX_COM_DATA, com), M(nameof(CnaValue.MatrixSelectRet2MaxAspect))),
                A(CommandId.CMDID_MATRIXSELECTRET3ASPECTMAX, (c, a, com) => c.SendMatrixAspectCom(a, CommandModifier.CM_ABS, ReturnSettingStatusType.RSS_RETURN3, (byte)CommandBitMask.MAX_COM_DATA, com), M(nameof(CnaValue.MatrixSelectRet3MaxAspect))),
                A(CommandId.CMDID_MATRIXSELECTRET4ASPECTMAX, (c, a, com) => c.SendMatrixAspectCom(a, CommandModifier.CM_ABS, ReturnSettingStatusType.RSS_RETURN4, (byte)CommandBitMask.MAX_COM_DATA, com), M(nameof(CnaValue.MatrixSelectRet4MaxAspect))),
                A(CommandId.CMDID_MATRIXSELECTRET1LB, (c, a, com) => c.SendMatrixLetterBoxCom(a, CommandModifier.CM_REL, ReturnSettingStatusType.RSS_RETURN1, 0, com), M(nameof(CnaValue.MatrixSelectRet1LetterBox))),
                A(CommandId.CMDID_MATRIXSELECTRET2LB, (c, a, com) => c.SendMatrixLetterBoxCom(a, CommandModifier.CM_REL, ReturnSettingStatusType.RSS_RETURN2, 0, com), M(nameof(CnaValue.MatrixSelectRet2LetterBox))),
                A(CommandId.CMDID_MATRIXSELECTRET3LB, (c, a, com) => c.SendMatrixLetterBoxCom(a, CommandModifier.CM_REL, ReturnSettingStatusType.RSS_RETURN3, 0, com), M(nameof(CnaValue.MatrixSelectRet3LetterBox))),
                A(CommandId.CMDID_MATRIXSELECTRET4LB, (c, a, com) => c.SendMatrixLetterBoxCom(a, CommandModifier.CM_REL, ReturnSettingStatusType.RSS_RETURN4, 0, com), M(nameof(CnaValue.MatrixSelectRet4LetterBox))),
                A(CommandId.CMDID_MATRIXSELECTRET1LBMAX, (c, a, com) => c.SendMatrixLetterBoxCom(a, CommandModifier.CM_ABS, ReturnSettingStatusType.RSS_RETURN1, (byte)CommandBitMask.MAX_COM_DATA, com), M(nameof(CnaValue.MatrixSelectRet1MaxLetterBox))),
                A(CommandId.CMDID_MATRIXSELECTRET2LBMAX, (c, a, com) => c.SendMatrixLetterBoxCom(a, CommandModifier.CM_ABS, ReturnSettingStatusType.RSS_RETURN2, (byte)CommandBitMask.MAX_COM_DATA, com), M(nameof(CnaValue.MatrixSelectRet2MaxLetterBox))),
                A(CommandId.CMDID_MATRIXSELECTRET3LBMAX, (c, a, com) => c.SendMatrixLetterBoxCom(a, CommandModifier.CM_ABS, ReturnSettingStatusType.RSS_RETURN3, (byte)CommandBitMask.MAX_COM_DATA, com), M(nameof(CnaValue.MatrixSelectRet3MaxLetterBox))),
                A(CommandId.CMDID_MATRIXSELECTRET4LBMAX, (c, a, com) => c.SendMatrixLetterBoxCom(a, CommandModifier.CM_ABS, ReturnSettingStatusType.RSS_RETURN4, (byte)CommandBitMask.MAX_COM_DATA, com), M(nameof(CnaValue.MatrixSelectRet4MaxLetterBox))),
                A(CommandId.CMDID_CAMHEADNUMINTERLOCK, null, M(nameof(CnaValue.CamHeadNumInterlockingOn))),
            };
        }
    }
}

/*
 * Holds a list of SnapData records whose m_command bytes are laid out as group, address and two
 * data bytes, and reads or writes single settings in place. Every accessor finds its record by a
 * linear scan on group and address through FindCommandData and returns the index it used. It
 * returns -1 when m_data is null, nothing matches or a bit number is outside 0..7. Switch values
 * are two raw bytes, bits live in byte 2 with byte 3 as a mask for the masked switch groups, and
 * analog values are 16-bit in bytes 2 and 3.
 */
using System;
using System.Linq;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Common.CameraFile
{
    /// <summary>
    /// スナップデータ(SnapData)の並びを持つ基底クラス (SceneCommand と同じ操作)
    /// </summary>
    [Serializable]
    public class SnapCommand
    {
        /// <summary>
        /// Public and may be null; every accessor checks it first.
        /// </summary>
        public SnapData[] m_data;                           // SnapDataファイル情報


        // デフォルトコンストラクタ
        public SnapCommand()
        {
        }


        /// <summary>
        /// Bytes 2 and 3 are copied raw; data0 and data1 are left untouched when no record matches.
        /// </summary>
        public virtual int GetSwCommandData(byte group, byte address, ref byte data0, ref byte data1)
        {
            if (m_data == null) { return -1; }
            int idx = FindCommandData(group, address, 0);
            if (idx >= 0)
            {
                data0 = m_data[idx].m_command[2];
                data1 = m_data[idx].m_command[3];
            }
            return idx;
        }


        public virtual int SetSwCommandData(byte group, byte address, byte data0, byte data1)
        {
            if (m_data == null) { return -1; }
            int idx = FindCommandData(group, address, 0);
            if (idx >= 0)
            {
                m_data[idx].m_command[2] = data0;
                m_data[idx].m_command[3] = data1;
            }
            return idx;
        }


        /// <summary>
        /// In masked switch groups byte 3 says which bits the record carries, so a record whose
        /// mask lacks the bit is skipped and the search continues from the next index. Example: bit
        /// 2 with a first record of mask 0x01 moves on, and a later record with mask 0x04 supplies
        /// the value.
        /// </summary>
        public virtual int GetBitCommandData(byte group, byte address, int bit, ref bool data)
        {
            if (m_data==null) { return -1; }
            if (bit < 0 || 7 < bit) { return -1; }
            int idx = 0;
            while ((idx = FindCommandData(group, address, idx)) >= 0)
            {
                if (m_data[idx].m_command[0] == (byte)CommandGroups.CHU_SWITCH_WITH_MASK ||
                    m_data[idx].m_command[0] == (byte)CommandGroups.CCU_SWITCH_WITH_MASK)
                {
                    if ((m_data[idx].m_command[3] & (1 << bit)) == 0) { idx++; continue; }
                }
                data = ((m_data[idx].m_command[2] & (1 << bit)) != 0);
                return idx;
            }
            return -1;
        }


        /// <summary>
        /// Only the first matching record is changed; for masked groups the mask bit is also set so
        /// GetBitCommandData will accept that record.
        /// </summary>
        public virtual int SetBitCommandData(byte group, byte address, int bit, bool data)
        {
            if (m_data == null) { return -1; }
            if (bit < 0 || 7 < bit) { return -1; }
            int idx = FindCommandData(group, address, 0);
            if (idx >= 0)
            {
                if (data) { m_data[idx].m_command[2] |= (byte)(1 << bit); }
                else { m_data[idx].m_command[2] &= (byte)~(1 << bit); }
                if (m_data[idx].m_command[0] == (byte)CommandGroups.CHU_SWITCH_WITH_MASK ||
                    m_data[idx].m_command[0] == (byte)CommandGroups.CCU_SWITCH_WITH_MASK)
                {
                    m_data[idx].m_command[3] |= (byte)(1 << bit);
                }
            }
            return idx;
        }


        /// <summary>
        /// Byte 2 is the high byte: 0x12 and 0x34 are reversed to {0x34, 0x12}, which BitConverter
        /// reads as 0x1234 on a little-endian CPU.
        /// </summary>
        public virtual int GetAnCommandData(byte group, byte address, ref short data)
        {
            if (m_data == null) { return -1; }
            int idx = FindCommandData(group, address, 0);
            if (idx >= 0)
            {
                byte[] tmp = new byte[2];
                tmp[0] = m_data[idx].m_command[2];
                tmp[1] = m_data[idx].m_command[3];
                Array.Reverse(tmp);
                // CPUバイトオーダー吸収
                data = BitConverter.ToInt16(tmp, 0);
            }
            return idx;
        }


        /// <summary>
        /// Inverse of GetAnCommandData: 0x1234 becomes {0x34, 0x12} on a little-endian CPU, is
        /// reversed, and stores 0x12 in byte 2 and 0x34 in byte 3.
        /// </summary>
        public virtual int SetAnCommandData(byte group, byte address, short data)
        {
            if (m_data == null) { return -1; }
            int idx = FindCommandData(group, address, 0);
            if (idx >= 0)
            {
                // CPUバイトオーダー吸収
                byte[] tmp = BitConverter.GetBytes(data);
                Array.Reverse(tmp);
                m_data[idx].m_command[2] = tmp[0];
                m_data[idx].m_command[3] = tmp[1];
            }
            return idx;
        }


        /// <summary>
        /// Returns whatever m_data holds at the index; data is unchanged when nothing matches.
        /// </summary>
        public virtual int GetCommandData(byte group, byte address, ref SnapData data)
        {
            if (m_data == null) { return -1; }
            int idx = FindCommandData(group, address, 0);
            if (idx >= 0) { data = m_data[idx]; }
            return idx;
        }


        /// <summary>
        /// A negative start is treated as 0; the first record at or after it with matching bytes 0
        /// and 1 wins.
        /// </summary>
        protected virtual int FindCommandData(byte group, byte address, int start_index)
        {
            if (m_data == null) { return -1; }
            if (start_index < 0){ start_index = 0; }
            for (int i = start_index; i < m_data.Count(); i++)
            {
                if (m_data[i].m_command[0] == group && m_data[i].m_command[1] == address) { return i; }
            }
            return -1;
        }
    }
}

/*
 * Refreshes one camera's 34 color-space enable-format slots from status lookups, and builds
 * multi-format value lists from signal-source status data. UpdateCcuMfEnableColorSpace walks a
 * fixed sequence of status types: system status, then camera transmit, then outputs 1 to 32. For
 * each one it either stores the returned array in the matching CnaValueArray[cam_no] slot and
 * marks it valid, or replaces the slot with its Valid(false) form. Slot numbers run two ahead of
 * output numbers, so output n feeds slot n + 2. GetCcuMfEnableSignalSource turns a status type
 * into an array of numbered, named entries, and returns null instead of an empty array.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Telririx.Common.CnaClassLibrary
{
	/// <summary>
	/// CnaClassInterface 用クラス
	/// </summary>
	public partial class Cnalib : INotifyPropertyChanged
    {
        #region "------- Callbacks -------"

        #region "--------------ここから、CNA用実装 ここまで----------------"

        /// <summary>
        /// cam_no is used directly as an index into CnaValueArray, so it must name an existing
        /// camera entry. When new_ver is false no lookup is made at all, and every one of the 34
        /// slots takes the Valid(false) branch. When new_ver is true, each slot depends only on
        /// whether its own lookup returns null, so one pass can leave some slots valid and others
        /// not. Slots are written strictly in order from 1 to 34, and the method returns nothing,
        /// so callers see results only through CnaValueArray.
        /// </summary>
        private void UpdateCcuMfEnableColorSpace ( int cam_no, bool new_ver )
        {

            // One variable is reused by every block. Each block assigns it before testing it, so a
            // result from an earlier status type can never reach a later slot.
            MultiFormatValue[] mfvalue = null;

            // Slot 1 takes the system status. When new_ver is false the conditional skips the
            // lookup and yields null, which forces the else branch below.
            mfvalue = new_ver ? GetCcuMfEnableColorSpace( MultiFormatNewStatusType.MFN_SYSTEM_STATUS ) : null;

            // Null is the only test for missing data. A non-null array is stored and marked valid
            // even if it has no elements.
            if ( null != mfvalue )
            {

                // The current slot value is read into a local, changed field by field, and then
                // written back as a whole. If CnaMultiFormatArrayValue is a value type, editing
                // the local alone would leave the stored slot unchanged.
                CnaMultiFormatArrayValue CamMfStatus1 =
                     CnaValueArray[cam_no].CcuMfColorSpace1EnableFormat;

                CamMfStatus1.m_value = mfvalue;
                // The flag is set in the same step as the new array, so a slot written by this
                // branch always pairs valid with the freshly returned data.
                CamMfStatus1.m_valid = true;
                // This assignment puts the edited local back in the slot. If the slot is a
                // property, this is the only point where its setter runs with the new array and
                // flag.
                CnaValueArray[cam_no].CcuMfColorSpace1EnableFormat = CamMfStatus1;

            }
            else
            {
                // The result of Valid(false), applied to the current slot value, replaces the
                // slot. This branch runs both when new_ver is false and when the lookup returned
                // null. What else the slot keeps depends only on what Valid returns.
                CnaValueArray[cam_no].CcuMfColorSpace1EnableFormat =
                     CnaValueArray[cam_no].CcuMfColorSpace1EnableFormat.Valid( false );
            }

            // Slot 2 takes the camera transmit status. Every block from here on repeats the same
            // steps: look up, test for null, then read, modify and write back, or apply
            // Valid(false).
            mfvalue = new_ver ? GetCcuMfEnableColorSpace( MultiFormatNewStatusType.MFN_CAMERA_TRANSMIT ) : null;

            // A null result for camera transmit affects only slot 2. Slot 1, already written
            // above, keeps whatever its own lookup produced.
            if ( null != mfvalue )
            {
                // The local is taken from slot 2, not from slot 1. Copying another block's line
                // without changing both slot names would write one slot's data into another.
                CnaMultiFormatArrayValue CamMfStatus =
                         CnaValueArray[cam_no].CcuMfColorSpace2EnableFormat;

                CamMfStatus.m_value = mfvalue;
                CamMfStatus.m_valid = true;

                // Slot 2 is written back here. The field read at the top of the block and the
                // field written here must stay the same.
                CnaValueArray[cam_no].CcuMfColorSpace2EnableFormat = CamMfStatus;
            }
            else
            {
                // The invalid path for slot 2 mirrors the one for slot 1. Only the slot name and
                // the status type differ between blocks.
                CnaValueArray[cam_no].CcuMfColorSpace2EnableFormat =
                     CnaValueArray[cam_no].CcuMfColorSpace2EnableFormat.Valid( false );
            }


            // Outputs start here, offset by two. OUTPUT1 feeds slot 3 because slots 1 and 2 hold
            // the system and camera transmit statuses.
            mfvalue = new_ver ? GetCcuMfEnableColorSpace( MultiFormatNewStatusType.MFN_OUTPUT1_STATUS ) : null;

            if ( null != mfvalue )
            {
                CnaMultiFormatArrayValue out1 =
                         CnaValueArray[cam_no].CcuMfColorSpace3EnableFormat;

                out1.m_value = mfvalue;
                out1.m_valid = true;

                CnaValueArray[cam_no].CcuMfColorSpace3EnableFormat = out1;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfColorSpace3EnableFormat =
                     CnaValueArray[cam_no].CcuMfColorSpace3EnableFormat.Valid( false );
            }
            // OUTPUT2 feeds slot 4, following n + 2.
            mfvalue = new_ver ? GetCcuMfEnableColorSpace( MultiFormatNewStatusType.MFN_OUTPUT2_STATUS ) : null;

            if ( null != mfvalue )
            {
                CnaMultiFormatArrayValue out2 =
                         CnaValueArray[cam_no].CcuMfColorSpace4EnableFormat;

                out2.m_value = mfvalue;
                out2.m_valid = true;

                CnaValueArray[cam_no].CcuMfColorSpace4EnableFormat = out2;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfColorSpace4EnableFormat =
                     CnaValueArray[cam_no].CcuMfColorSpace4EnableFormat.Valid( false );
            }
            // OUTPUT3 feeds slot 5. If OUTPUT3's lookup returns null while OUTPUT2's did not, slot
            // 4 stays valid and slot 5 does not.
            mfvalue = new_ver ? GetCcuMfEnableColorSpace( MultiFormatNewStatusType.MFN_OUTPUT3_STATUS ) : null;

            if ( null != mfvalue )
            {
                CnaMultiFormatArrayValue out3 =
                        CnaValueArray[cam_no].CcuMfColorSpace5EnableFormat;

                out3.m_value = mfvalue;
                out3.m_valid = true;

                CnaValueArray[cam_no].CcuMfColorSpace5EnableFormat = out3;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfColorSpace5EnableFormat =
                    CnaValueArray[cam_no].CcuMfColorSpace5EnableFormat.Valid( false );
            }
            // OUTPUT4 feeds slot 6.
            mfvalue = new_ver ? GetCcuMfEnableColorSpace( MultiFormatNewStatusType.MFN_OUTPUT4_STATUS ) : null;

            if ( null != mfvalue )
            {
                CnaMultiFormatArrayValue out4 =
                         CnaValueArray[cam_no].CcuMfColorSpace6EnableFormat;

                out4.m_value = mfvalue;
                out4.m_valid = true;

                CnaValueArray[cam_no].CcuMfColorSpace6EnableFormat = out4;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfColorSpace6EnableFormat =
                    CnaValueArray[cam_no].CcuMfColorSpace6EnableFormat.Valid( false );
            }
            mfvalue = new_ver ? GetCcuMfEnableColorSpace( MultiFormatNewStatusType.MFN_OUTPUT5_STATUS ) : null;

            if ( null != mfvalue )
            {
                CnaMultiFormatArrayValue out5 =
                         CnaValueArray[cam_no].CcuMfColorSpace7EnableFormat;

                out5.m_value = mfvalue;
                out5.m_valid = true;

                CnaValueArray[cam_no].CcuMfColorSpace7EnableFormat = out5;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfColorSpace7EnableFormat =
                     CnaValueArray[cam_no].CcuMfColorSpace7EnableFormat.Valid( false );
            }
            // OUTPUT6 feeds slot 8. The local names count outputs (out6) while the fields count
            // slots (8), so the two numbers in each block always differ by two.
            mfvalue = new_ver ? GetCcuMfEnableColorSpace( MultiFormatNewStatusType.MFN_OUTPUT6_STATUS ) : null;

            if ( null != mfvalue )
            {
                CnaMultiFormatArrayValue out6 =
                          CnaValueArray[cam_no].CcuMfColorSpace8EnableFormat;

                out6.m_value = mfvalue;
                out6.m_valid = true;

                CnaValueArray[cam_no].CcuMfColorSpace8EnableFormat = out6;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfColorSpace8EnableFormat =
                    CnaValueArray[cam_no].CcuMfColorSpace8EnableFormat.Valid( false );
            }
            mfvalue = new_ver ? GetCcuMfEnableColorSpace( MultiFormatNewStatusType.MFN_OUTPUT7_STATUS ) : null;

            if ( null != mfvalue )
            {
                CnaMultiFormatArrayValue out7 =
                          CnaValueArray[cam_no].CcuMfColorSpace9EnableFormat;

                out7.m_value = mfvalue;
                out7.m_valid = true;

                CnaValueArray[cam_no].CcuMfColorSpace9EnableFormat = out7;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfColorSpace9EnableFormat =
                     CnaValueArray[cam_no].CcuMfColorSpace9EnableFormat.Valid( false );
            }
            // As a worked check of the offset, OUTPUT8 gives 8 + 2 = 10, so it lands in slot 10.
            mfvalue = new_ver ? GetCcuMfEnableColorSpace( MultiFormatNewStatusType.MFN_OUTPUT8_STATUS ) : null;

            if ( null != mfvalue )
            {
                CnaMultiFormatArrayValue out8 =
                        CnaValueArray[cam_no].CcuMfColorSpace10EnableFormat;

                out8.m_value = mfvalue;
                out8.m_valid = true;

                CnaValueArray[cam_no].CcuMfColorSpace10EnableFormat = out8;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfColorSpace10EnableFormat =
                     CnaValueArray[cam_no].CcuMfColorSpace10EnableFormat.Valid( false );
            }
            mfvalue = new_ver ? GetCcuMfEnableColorSpace( MultiFormatNewStatusType.MFN_OUTPUT9_STATUS ) : null;

            if ( null != mfvalue )
            {
                CnaMultiFormatArrayValue out9 =
                        CnaValueArray[cam_no].CcuMfColorSpace11EnableFormat;

                out9.m_value = mfvalue;
                out9.m_valid = true;

                CnaValueArray[cam_no].CcuMfColorSpace11EnableFormat = out9;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfColorSpace11EnableFormat =
                     CnaValueArray[cam_no].CcuMfColorSpace11EnableFormat.Valid( false );
            }
            // OUTPUT10 maps to slot 12, not slot 10. Reordering or adding blocks must keep output
            // and slot numbers exactly two apart.
            mfvalue = new_ver ? GetCcuMfEnableColorSpace( MultiFormatNewStatusType.MFN_OUTPUT10_STATUS ) : null;

            if ( null != mfvalue )
            {
                CnaMultiFormatArrayValue out10 =
                         CnaValueArray[cam_no].CcuMfColorSpace12EnableFormat;

                out10.m_value = mfvalue;
                out10.m_valid = true;

                CnaValueArray[cam_no].CcuMfColorSpace12EnableFormat = out10;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfColorSpace12EnableFormat =
                     CnaValueArray[cam_no].CcuMfColorSpace12EnableFormat.Valid( false );
            }
            mfvalue = new_ver ? GetCcuMfEnableColorSpace( MultiFormatNewStatusType.MFN_OUTPUT11_STATUS ) : null;

            if ( null != mfvalue )
            {
                CnaMultiFormatArrayValue out11 =
                         CnaValueArray[cam_no].CcuMfColorSpace13EnableFormat;

                out11.m_value = mfvalue;
                out11.m_valid = true;

                CnaValueArray[cam_no].CcuMfColorSpace13EnableFormat = out11;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfColorSpace13EnableFormat =
                    CnaValueArray[cam_no].CcuMfColorSpace13EnableFormat.Valid( false );
            }
            // OUTPUT12 feeds slot 14.
            mfvalue = new_ver ? GetCcuMfEnableColorSpace( MultiFormatNewStatusType.MFN_OUTPUT12_STATUS ) : null;

            if ( null != mfvalue )
            {
                CnaMultiFormatArrayValue out12 =
                         CnaValueArray[cam_no].CcuMfColorSpace14EnableFormat;

                out12.m_value = mfvalue;
                out12.m_valid = true;

                CnaValueArray[cam_no].CcuMfColorSpace14EnableFormat = out12;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfColorSpace14EnableFormat =
                     CnaValueArray[cam_no].CcuMfColorSpace14EnableFormat.Valid( false );
            }
            mfvalue = new_ver ? GetCcuMfEnableColorSpace( MultiFormatNewStatusType.MFN_OUTPUT13_STATUS ) : null;

            if ( null != mfvalue )
            {
                CnaMultiFormatArrayValue out13 =
                          CnaValueArray[cam_no].CcuMfColorSpace15EnableFormat;

                out13.m_value = mfvalue;
                out13.m_valid = true;

                CnaValueArray[cam_no].CcuMfColorSpace15EnableFormat = out13;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfColorSpace15EnableFormat =
                     CnaValueArray[cam_no].CcuMfColorSpace15EnableFormat.Valid( false );
            }
            // OUTPUT14 feeds slot 16.
            mfvalue = new_ver ? GetCcuMfEnableColorSpace( MultiFormatNewStatusType.MFN_OUTPUT14_STATUS ) : null;

            if ( null != mfvalue )
            {
                CnaMultiFormatArrayValue out14 =
                         CnaValueArray[cam_no].CcuMfColorSpace16EnableFormat;

                out14.m_value = mfvalue;
                out14.m_valid = true;

                CnaValueArray[cam_no].CcuMfColorSpace16EnableFormat = out14;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfColorSpace16EnableFormat =
                    CnaValueArray[cam_no].CcuMfColorSpace16EnableFormat.Valid( false );
            }
            mfvalue = new_ver ? GetCcuMfEnableColorSpace( MultiFormatNewStatusType.MFN_OUTPUT15_STATUS ) : null;

            if ( null != mfvalue )
            {
                CnaMultiFormatArrayValue out15 =
                         CnaValueArray[cam_no].CcuMfColorSpace17EnableFormat;

                out15.m_value = mfvalue;
                out15.m_valid = true;

                CnaValueArray[cam_no].CcuMfColorSpace17EnableFormat = out15;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfColorSpace17EnableFormat =
                    CnaValueArray[cam_no].CcuMfColorSpace17EnableFormat.Valid( false );
            }


            // OUTPUT16 feeds slot 18. The blank lines above do not change the pattern.
            mfvalue = new_ver ? GetCcuMfEnableColorSpace( MultiFormatNewStatusType.MFN_OUTPUT16_STATUS ) : null;

            if ( null != mfvalue )
            {
                CnaMultiFormatArrayValue out16 =
                          CnaValueArray[cam_no].CcuMfColorSpace18EnableFormat;

                out16.m_value = mfvalue;
                out16.m_valid = true;

                CnaValueArray[cam_no].CcuMfColorSpace18EnableFormat = out16;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfColorSpace18EnableFormat =
                     CnaValueArray[cam_no].CcuMfColorSpace18EnableFormat.Valid( false );
            }
            mfvalue = new_ver ? GetCcuMfEnableColorSpace( MultiFormatNewStatusType.MFN_OUTPUT17_STATUS ) : null;

            if ( null != mfvalue )
            {
                CnaMultiFormatArrayValue out17 =
                        CnaValueArray[cam_no].CcuMfColorSpace19EnableFormat;

                out17.m_value = mfvalue;
                out17.m_valid = true;

                CnaValueArray[cam_no].CcuMfColorSpace19EnableFormat = out17;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfColorSpace19EnableFormat =
                    CnaValueArray[cam_no].CcuMfColorSpace19EnableFormat.Valid( false );
            }
            // OUTPUT18 feeds slot 20.
            mfvalue = new_ver ? GetCcuMfEnableColorSpace( MultiFormatNewStatusType.MFN_OUTPUT18_STATUS ) : null;

            if ( null != mfvalue )
            {
                CnaMultiFormatArrayValue out18 =
                        CnaValueArray[cam_no].CcuMfColorSpace20EnableFormat;

                out18.m_value = mfvalue;
                out18.m_valid = true;

                CnaValueArray[cam_no].CcuMfColorSpace20EnableFormat = out18;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfColorSpace20EnableFormat =
                    CnaValueArray[cam_no].CcuMfColorSpace20EnableFormat.Valid( false );
            }
            mfvalue = new_ver ? GetCcuMfEnableColorSpace( MultiFormatNewStatusType.MFN_OUTPUT19_STATUS ) : null;

            if ( null != mfvalue )
            {
                CnaMultiFormatArrayValue out19 =
                        CnaValueArray[cam_no].CcuMfColorSpace21EnableFormat;

                out19.m_value = mfvalue;
                out19.m_valid = true;

                CnaValueArray[cam_no].CcuMfColorSpace21EnableFormat = out19;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfColorSpace21EnableFormat =
                    CnaValueArray[cam_no].CcuMfColorSpace21EnableFormat.Valid( false );
            }
            // OUTPUT20 feeds slot 22.
            mfvalue = new_ver ? GetCcuMfEnableColorSpace( MultiFormatNewStatusType.MFN_OUTPUT20_STATUS ) : null;

            if ( null != mfvalue )
            {
                CnaMultiFormatArrayValue out20 =
                         CnaValueArray[cam_no].CcuMfColorSpace22EnableFormat;

                out20.m_value = mfvalue;
                out20.m_valid = true;

                CnaValueArray[cam_no].CcuMfColorSpace22EnableFormat = out20;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfColorSpace22EnableFormat =
                    CnaValueArray[cam_no].CcuMfColorSpace22EnableFormat.Valid( false );
            }
            mfvalue = new_ver ? GetCcuMfEnableColorSpace( MultiFormatNewStatusType.MFN_OUTPUT21_STATUS ) : null;

            if ( null != mfvalue )
            {
                CnaMultiFormatArrayValue out21 =
                        CnaValueArray[cam_no].CcuMfColorSpace23EnableFormat;

                out21.m_value = mfvalue;
                out21.m_valid = true;

                CnaValueArray[cam_no].CcuMfColorSpace23EnableFormat = out21;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfColorSpace23EnableFormat =
                    CnaValueArray[cam_no].CcuMfColorSpace23EnableFormat.Valid( false );
            }
            // OUTPUT22 feeds slot 24.
            mfvalue = new_ver ? GetCcuMfEnableColorSpace( MultiFormatNewStatusType.MFN_OUTPUT22_STATUS ) : null;

            if ( null != mfvalue )
            {
                CnaMultiFormatArrayValue out22 =
                        CnaValueArray[cam_no].CcuMfColorSpace24EnableFormat;

                out22.m_value = mfvalue;
                out22.m_valid = true;

                CnaValueArray[cam_no].CcuMfColorSpace24EnableFormat = out22;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfColorSpace24EnableFormat =
                    CnaValueArray[cam_no].CcuMfColorSpace24EnableFormat.Valid( false );
            }
            mfvalue = new_ver ? GetCcuMfEnableColorSpace( MultiFormatNewStatusType.MFN_OUTPUT23_STATUS ) : null;

            if ( null != mfvalue )
            {
                CnaMultiFormatArrayValue out23 =
                        CnaValueArray[cam_no].CcuMfColorSpace25EnableFormat;

                out23.m_value = mfvalue;
                out23.m_valid = true;

                CnaValueArray[cam_no].CcuMfColorSpace25EnableFormat = out23;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfColorSpace25EnableFormat =
                    CnaValueArray[cam_no].CcuMfColorSpace25EnableFormat.Valid( false );
            }
            // OUTPUT24 feeds slot 26.
            mfvalue = new_ver ? GetCcuMfEnableColorSpace( MultiFormatNewStatusType.MFN_OUTPUT24_STATUS ) : null;

            if ( null != mfvalue )
            {
                CnaMultiFormatArrayValue out24 =
                         CnaValueArray[cam_no].CcuMfColorSpace26EnableFormat;

                out24.m_value = mfvalue;
                out24.m_valid = true;

                CnaValueArray[cam_no].CcuMfColorSpace26EnableFormat = out24;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfColorSpace26EnableFormat =
                     CnaValueArray[cam_no].CcuMfColorSpace26EnableFormat.Valid( false );
            }
            mfvalue = new_ver ? GetCcuMfEnableColorSpace( MultiFormatNewStatusType.MFN_OUTPUT25_STATUS ) : null;

            if ( null != mfvalue )
            {
                CnaMultiFormatArrayValue out25 =
                         CnaValueArray[cam_no].CcuMfColorSpace27EnableFormat;

                out25.m_value = mfvalue;
                out25.m_valid = true;

                CnaValueArray[cam_no].CcuMfColorSpace27EnableFormat = out25;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfColorSpace27EnableFormat =
                    CnaValueArray[cam_no].CcuMfColorSpace27EnableFormat.Valid( false );
            }
            // OUTPUT26 feeds slot 28.
            mfvalue = new_ver ? GetCcuMfEnableColorSpace( MultiFormatNewStatusType.MFN_OUTPUT26_STATUS ) : null;

            if ( null != mfvalue )
            {
                CnaMultiFormatArrayValue out26 =
                          CnaValueArray[cam_no].CcuMfColorSpace28EnableFormat;

                out26.m_value = mfvalue;
                out26.m_valid = true;

                CnaValueArray[cam_no].CcuMfColorSpace28EnableFormat = out26;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfColorSpace28EnableFormat =
                     CnaValueArray[cam_no].CcuMfColorSpace28EnableFormat.Valid( false );
            }
            mfvalue = new_ver ? GetCcuMfEnableColorSpace( MultiFormatNewStatusType.MFN_OUTPUT27_STATUS ) : null;

            if ( null != mfvalue )
            {
                CnaMultiFormatArrayValue out27 =
                        CnaValueArray[cam_no].CcuMfColorSpace29EnableFormat;

                out27.m_value = mfvalue;
                out27.m_valid = true;

                CnaValueArray[cam_no].CcuMfColorSpace29EnableFormat = out27;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfColorSpace29EnableFormat =
                     CnaValueArray[cam_no].CcuMfColorSpace29EnableFormat.Valid( false );
            }
            // OUTPUT28 feeds slot 30.
            mfvalue = new_ver ? GetCcuMfEnableColorSpace( MultiFormatNewStatusType.MFN_OUTPUT28_STATUS ) : null;

            if ( null != mfvalue )
            {
                CnaMultiFormatArrayValue out28 =
                         CnaValueArray[cam_no].CcuMfColorSpace30EnableFormat;

                out28.m_value = mfvalue;
                out28.m_valid = true;

                CnaValueArray[cam_no].CcuMfColorSpace30EnableFormat = out28;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfColorSpace30EnableFormat =
                     CnaValueArray[cam_no].CcuMfColorSpace30EnableFormat.Valid( false );
            }
            mfvalue = new_ver ? GetCcuMfEnableColorSpace( MultiFormatNewStatusType.MFN_OUTPUT29_STATUS ) : null;

            if ( null != mfvalue )
            {
                CnaMultiFormatArrayValue out29 =
                         CnaValueArray[cam_no].CcuMfColorSpace31EnableFormat;

                out29.m_value = mfvalue;
                out29.m_valid = true;

                CnaValueArray[cam_no].CcuMfColorSpace31EnableFormat = out29;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfColorSpace31EnableFormat =
                    CnaValueArray[cam_no].CcuMfColorSpace31EnableFormat.Valid( false );
            }
            // OUTPUT30 feeds slot 32.
            mfvalue = new_ver ? GetCcuMfEnableColorSpace( MultiFormatNewStatusType.MFN_OUTPUT30_STATUS ) : null;

            if ( null != mfvalue )
            {
                CnaMultiFormatArrayValue out30 =
                         CnaValueArray[cam_no].CcuMfColorSpace32EnableFormat;

                out30.m_value = mfvalue;
                out30.m_valid = true;

                CnaValueArray[cam_no].CcuMfColorSpace32EnableFormat = out30;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfColorSpace32EnableFormat =
                     CnaValueArray[cam_no].CcuMfColorSpace32EnableFormat.Valid( false );
            }
            mfvalue = new_ver ? GetCcuMfEnableColorSpace( MultiFormatNewStatusType.MFN_OUTPUT31_STATUS ) : null;

            if ( null != mfvalue )
            {
                CnaMultiFormatArrayValue out31 =
                          CnaValueArray[cam_no].CcuMfColorSpace33EnableFormat;

                out31.m_value = mfvalue;
                out31.m_valid = true;

                CnaValueArray[cam_no].CcuMfColorSpace33EnableFormat = out31;
            }
            else
            {
                CnaValueArray[cam_no].CcuMfColorSpace33EnableFormat =
                     CnaValueArray[cam_no].CcuMfColorSpace33EnableFormat.Valid( false );
            }
            // This is the last block: OUTPUT32 feeds slot 34, the highest slot this method
            // updates. Any field of the camera entry beyond these 34 slots is not touched.
            mfvalue = new_ver ? GetCcuMfEnableColorSpace( MultiFormatNewStatusType.MFN_OUTPUT32_STATUS ) : null;

            if ( null != mfvalue )
            {
                CnaMultiFormatArrayValue out32 =
                         CnaValueArray[cam_no].CcuMfColorSpace34EnableFormat;

                out32.m_value = mfvalue;
                out32.m_valid = true;

                CnaValueArray[cam_no].CcuMfColorSpace34EnableFormat = out32;
            }
            else
            {
                // Slot 34's invalid branch is the final possible write of the method.
                CnaValueArray[cam_no].CcuMfColorSpace34EnableFormat =
                     CnaValueArray[cam_no].CcuMfColorSpace34EnableFormat.Valid( false );
            }

        }
        /// <summary>
        /// Builds one entry per signal-source status of the given type and returns them as an
        /// array, or null when there are none. The parameter is typed as object, so the runtime
        /// type test below decides whether anything is built at all.
        /// </summary>
        private MultiFormatValue[] GetCcuMfEnableSignalSource(
              object    type
        )
        {
            // --- Local work area  ---//
            List<MultiFormatValue> mfvalue = new List<MultiFormatValue>();

            // Only a boxed MultiFormatNewStatusType passes this exact type comparison. A boxed int
            // with the same numeric value, or any other object, skips the loop and ends in the
            // null return. A null argument throws NullReferenceException here, because GetType is
            // called on it.
            if ( type.GetType() == typeof( MultiFormatNewStatusType ) )
            {
                // The status count bounds the loop. A count of zero or less builds nothing and
                // leads to the null return.
                Int32 status_num =
                      GetNumOfCcuSignalSourceStatus( (MultiFormatNewStatusType)type );
                // Entry numbers follow the loop index. For a count of 3, the entries are numbered
                // 0, 1 and 2, in that order.
                for ( Int32 idx = 0; idx < status_num; idx++ )
                {
                    // MultiFormatValue is a struct: the local is filled field by field without
                    // construction. The compiler requires every field to be assigned before the
                    // value is passed to Add, so a new field would need an assignment here.
                    MultiFormatValue mfv;

                    mfv.m_num = idx;
                    // The name is looked up with the same status type and index as the number, so
                    // each entry's number and name refer to the same position.
                    mfv.m_name =
                          GetCcuSignalSourceStatusName( (MultiFormatNewStatusType)type, idx );
                    // Permission is not looked up. Every entry starts at MF_PL_UNKNOWN, and any
                    // real level must be set elsewhere.
                    mfv.m_permission = MultiFormatPermissionLevel.MF_PL_UNKNOWN;

                    // Add stores a copy of the struct value, so the next pass's local cannot alter
                    // entries already in the list.
                    mfvalue.Add( mfv );
                }
            }

            // An empty list is reported as null rather than as an empty array. This matches the
            // null test UpdateCcuMfEnableColorSpace applies to its own lookup results.
            if ( mfvalue.Count() > 0 )
            {
                // ToArray copies the list into a new array, so the returned array does not depend
                // on the local list.
                return mfvalue.ToArray();
            }
            else
            {
                return null;
            }
        }

        #endregion
        #endregion
    }
}

/*
 * Shows a camera number label and the number of the CCU assigned to that camera, both coloured by
 * the camera's connection and diagnosis state. The constructor fills lblCamNo, sets a first CCU
 * number from Cna.CcuaAssign, and binds the colours. It then binds the CcuaAssign dependency
 * property to Cna.CcuaAssign, so each later change runs OnCcuaAssignChanged, which searches the
 * assignment array again and rewrites lblCcuNo.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuDiagnosis
{
    /// <summary>
    /// MsuDiagnosisCameraNoControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuDiagnosisCameraNoControl : UserControl
    {

        /// <summary>
        /// Mirrors Cna.CcuaAssign through a one-way binding; it is set only to trigger
        /// OnCcuaAssignChanged.
        /// </summary>
        public static readonly DependencyProperty CcuaAssignProperty
                   = DependencyProperty.Register("CcuaAssign", typeof(CnaByteArrayValue), typeof(MsuDiagnosisCameraNoControl), new PropertyMetadata(new PropertyChangedCallback(OnCcuaAssignChanged)));

        private static void OnCcuaAssignChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuDiagnosisCameraNoControl obj_this = (MsuDiagnosisCameraNoControl)obj;

            // Reads the new value from the property, not from args, and writes the result into the
            // instance that raised the change.
            CnaByteArrayValue ccua = (CnaByteArrayValue)( obj.GetValue(CcuaAssignProperty));
            if( ccua.m_valid == true )
            {
                // The position in the array is the CCU index: with m_value {3, 1, 2} and camera 2,
                // the match is at i = 2 and the label reads "CCU 3". The first match wins, so if a
                // camera appears twice the lower CCU number is shown.
                for( int i = 0; i < ccua.m_value.Length; i++ )
                {
                    if( ccua.m_value[i] == obj_this.PanelCameraNo )
                    {
                        obj_this.lblCcuNo.Content = string.Format("CCU {0}", (i+1));
                        return;
                    }
                }
            }
            // Reached when the value is not valid or no entry equals this camera, so a stale CCU
            // number is cleared.
            obj_this.lblCcuNo.Content = string.Empty;
        }

        public Cnalib Cna
        {
            get;
            internal set;
        }

        public int PanelCameraNo
        {
            get;
            internal set;
        }

        public MsuDiagnosisCameraNoControl( Cnalib cna, int cameraNo )
            :base()
        {
            InitializeComponent();

            Cna = cna;
            PanelCameraNo = cameraNo;


            // Camera 0 has no fixed number: its text comes from CcuCameraNo and ChuCameraNo of
            // entry 0, combined by the multi-value converter with "Camera" as the parameter.
            if( PanelCameraNo == 0 )
            {
                if( BindingOperations.IsDataBound(lblCamNo, ContentProperty) == true )
                {
                    BindingOperations.ClearBinding( lblCamNo, ContentProperty );
                }

                MultiBinding bridge_cam_no = new MultiBinding();
                bridge_cam_no.Bindings.Add(new Binding("CcuCameraNo") { Source = Cna.CnaValueArray[0], Mode = BindingMode.OneWay});
                bridge_cam_no.Bindings.Add(new Binding("ChuCameraNo") { Source = Cna.CnaValueArray[0], Mode = BindingMode.OneWay});
                bridge_cam_no.Converter = new BridgeCameraNoStringMultiValueConverter();
                bridge_cam_no.Mode = BindingMode.OneWay;
                bridge_cam_no.ConverterParameter = "Camera";
                BindingOperations.SetBinding(lblCamNo, ContentProperty, bridge_cam_no );
            }
            else if( PanelCameraNo > 0 )
            {
                // Cameras above zero get a fixed "Camera N" text. The CCU number is found once
                // here with the same search as OnCcuaAssignChanged, so the label has text before
                // any change arrives.
                lblCamNo.Content = string.Format("Camera {0}", PanelCameraNo);

                if( Cna.CcuaAssign.m_valid == true )
                {
                    for( int i = 0; i < Cna.CcuaAssign.m_value.Length; i++ )
                    {
                        if( Cna.CcuaAssign.m_value[i] == PanelCameraNo )
                        {
                            lblCcuNo.Content = string.Format("CCU {0}", (i+1));
                            break;
                        }
                    }
                }
            }

            // Any camera number of zero or more must be a valid index into Cna.CnaValueArray;
            // negative numbers get no colours and no CCU updates.
            if( PanelCameraNo >= 0 )
            {
                if( BindingOperations.IsDataBound(lblCamNo, ForegroundProperty) == true )
                {
                    BindingOperations.ClearBinding( lblCamNo, ForegroundProperty );
                }

                if( BindingOperations.IsDataBound(lblCcuNo, ForegroundProperty) == true )
                {
                    BindingOperations.ClearBinding( lblCcuNo, ForegroundProperty );
                }

                // One MultiBinding over Connect, ChuDiagnosisStatus and CcuDiagnosisStatus drives
                // the colour of both labels, so they always share the same foreground.
                MultiBinding camDiagStatus = new MultiBinding();
                camDiagStatus.Bindings.Add( new Binding("Connect") { Source = Cna.CnaValueArray[PanelCameraNo], Mode = BindingMode.OneWay } );
                camDiagStatus.Bindings.Add( new Binding("ChuDiagnosisStatus") { Source = Cna.CnaValueArray[PanelCameraNo], Mode = BindingMode.OneWay } );
                camDiagStatus.Bindings.Add( new Binding("CcuDiagnosisStatus") { Source = Cna.CnaValueArray[PanelCameraNo], Mode = BindingMode.OneWay } );
                camDiagStatus.Converter = new DiagnosisCamNoForegroundMultiValueConverter();
                camDiagStatus.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(lblCamNo, ForegroundProperty, camDiagStatus); 
                BindingOperations.SetBinding(lblCcuNo, ForegroundProperty, camDiagStatus); 


                // Bound after the labels exist, because every change of CcuaAssign writes to
                // lblCcuNo; the callback also runs for camera 0, matching entries equal to 0.
                Binding binding = new Binding("CcuaAssign");
                binding.Source = Cna;
                binding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, CcuaAssignProperty, binding);
            }



        }
    }
}

/*
 * Shows the camera's model name in the CameraName label and colours it by the camera's diagnosis
 * status. The constructor stores the Cnalib and camera number and clears any binding already on
 * the label's Content and Foreground. For a camera number of zero or more, it then binds both
 * properties one-way to that camera's entry in Cna.CnaValueArray, so the label follows later
 * changes there.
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
    /// MsuDiagnosisCameraHeadHeaderControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuDiagnosisCameraHeadHeaderControl : UserControl
    {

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

        public string CameraNameData
        {
            get
            {
                // Returns the text shown at the moment, so it reflects the latest bound model
                // name; Content must not be null, since ToString is called on it.
                return CameraName.Content.ToString();
            }
        }

        public MsuDiagnosisCameraHeadHeaderControl( Cnalib cna, int cameraNo )
            :base()
        {
            InitializeComponent();

            Cna = cna;
            PanelCameraNo = cameraNo;

            // The old bindings are removed first so that the bindings made below are the only ones
            // on the label; for a negative camera number the label is left unbound.
            if( BindingOperations.IsDataBound(CameraName, ContentProperty) == true )
            {
                BindingOperations.ClearBinding( CameraName, ContentProperty );
            }

            if( BindingOperations.IsDataBound(CameraName, ForegroundProperty) == true )
            {
                BindingOperations.ClearBinding( CameraName, ForegroundProperty );
            }
            
            // カメラ背面モデル名
            if( PanelCameraNo >= 0 )
            {
                // PanelCameraNo indexes Cna.CnaValueArray, so it must be below that array's
                // length; the converter turns the ChuName value into the model name text.
                Binding bind = new Binding("ChuName");
                bind.Source = Cna.CnaValueArray[PanelCameraNo];
                bind.Mode = BindingMode.OneWay;
                bind.Converter = new CnaUShortValueToChuModelNameConverter();
                BindingOperations.SetBinding(CameraName, ContentControl.ContentProperty, bind);
            
                // ChuDiagnosisStatus passes through DiagnosisStatusToBrushConverter, so the name
                // changes colour whenever that status changes.
                Binding chuDiagnosisStatusBind = new Binding("ChuDiagnosisStatus");
                chuDiagnosisStatusBind.Source = Cna.CnaValueArray[PanelCameraNo];
                chuDiagnosisStatusBind.Mode = BindingMode.OneWay;
                chuDiagnosisStatusBind.Converter = new DiagnosisStatusToBrushConverter();
                BindingOperations.SetBinding(CameraName, Control.ForegroundProperty, chuDiagnosisStatusBind);
            }
        }
    }
}

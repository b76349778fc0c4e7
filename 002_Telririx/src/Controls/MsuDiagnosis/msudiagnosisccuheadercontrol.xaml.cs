/*
 * Shows the CCU model name in the CcuName label, coloured by the CCU diagnosis status. The
 * constructor stores the Cnalib and camera number and clears any binding on the label's Content
 * and Foreground. For a camera number of zero or more, it then binds both properties one-way to
 * that camera's entry in Cna.CnaValueArray, so later changes there update the label.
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
    /// MsuDiagnosisCCUHeaderControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuDiagnosisCCUHeaderControl : UserControl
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

        public string CcuNameData
        {
            get
            {
                // Returns the text shown at the moment; Content must not be null, as ToString is
                // called on it.
                return CcuName.Content.ToString();
            }
        }

        public MsuDiagnosisCCUHeaderControl( Cnalib cna, int cameraNo )
            :base()
        {
            InitializeComponent();

            Cna = cna;
            PanelCameraNo = cameraNo;

            // Clearing first leaves only the bindings made below; a negative camera number leaves
            // the label unbound.
            if( BindingOperations.IsDataBound(CcuName, ContentProperty) == true )
            {
                BindingOperations.ClearBinding( CcuName, ContentProperty );
            }

            if( BindingOperations.IsDataBound(CcuName, ForegroundProperty) == true )
            {
                BindingOperations.ClearBinding( CcuName, ForegroundProperty );
            }
            
            if( PanelCameraNo >= 0 )
            {
                // PanelCameraNo must be a valid index into Cna.CnaValueArray; the CcuName value is
                // turned into a model name by CnaUShortValueToCcuModelNameConverter.
                Binding bind = new Binding("CcuName");
                bind.Source = Cna.CnaValueArray[PanelCameraNo];
                bind.Mode = BindingMode.OneWay;
                bind.Converter = new CnaUShortValueToCcuModelNameConverter();
                BindingOperations.SetBinding(CcuName, ContentControl.ContentProperty, bind);
            
                // The colour follows CcuDiagnosisStatus through DiagnosisStatusToBrushConverter
                // and changes each time that status changes.
                Binding ccuNameDiagnosisStatusBind = new Binding("CcuDiagnosisStatus");
                ccuNameDiagnosisStatusBind.Source = Cna.CnaValueArray[PanelCameraNo];
                ccuNameDiagnosisStatusBind.Mode = BindingMode.OneWay;
                ccuNameDiagnosisStatusBind.Converter = new DiagnosisStatusToBrushConverter();
                BindingOperations.SetBinding(CcuName, Control.ForegroundProperty, ccuNameDiagnosisStatusBind);
            }
        }
    }
}

/*
 * Shows the model name of one camera's BPU. The constructor clears any existing binding on the
 * BpuName label and, when the camera number is not negative, binds it one-way to the BpuName value
 * of that camera's Cna.CnaValueArray entry through CnaUShortValueToBpuModelNameConverter.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;

using System.Windows.Data;

namespace Telririx.Controls.MsuDiagnosis
{
    /// <summary>
    /// MsuDiagnosisBPUHeaderControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuDiagnosisBPUHeaderControl : UserControl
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

        //---------------------
        // 機種名
        //---------------------
        public string BpuNameData
        {
            // Returns the converted model name as currently displayed, not the raw number.
            get { return BpuName.Content.ToString(); }
        }


        public MsuDiagnosisBPUHeaderControl(Cnalib cna, int cameraNo)
        {
            InitializeComponent();

            Cna = cna;
            PanelCameraNo = cameraNo;

            if (BindingOperations.IsDataBound(BpuName, ContentControl.ContentProperty))
                BindingOperations.ClearBinding(BpuName, ContentControl.ContentProperty);

            // With a negative camera number the label is left unbound.
            if (PanelCameraNo >= 0)
            {
                Binding bnd_BpuName = new Binding("BpuName");
                bnd_BpuName.Source = Cna.CnaValueArray[PanelCameraNo];
                bnd_BpuName.Mode = BindingMode.OneWay;
                bnd_BpuName.Converter = new CnaUShortValueToBpuModelNameConverter();
                BindingOperations.SetBinding(BpuName, ContentControl.ContentProperty, bnd_BpuName);
            }
        }
    }
}

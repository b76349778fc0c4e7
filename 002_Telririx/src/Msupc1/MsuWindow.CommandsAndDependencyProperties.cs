/*
 * Declares the routed commands, dependency properties and fixed lookup tables that the rest of the
 * MsuWindow partial class uses. The commands are identity tokens only: each static field holds one
 * RoutedCommand, and what it does comes from whichever command binding handles that instance. The
 * dependency properties register camera and connection state with WPF, each with a change callback
 * defined elsewhere in the class. The three static SpecialBoardStatusData arrays and the DiagType
 * enum group board status entries under three names: Chu, Bpu and Ccu.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

using Telririx.Common.MsuConverter;
using Telririx.Common.CnaClassLibrary;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Telririx.Msupc1
{
    /// <summary>
    /// MsuWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Private to MsuWindow, so only code inside this class can name these five members.
        /// </summary>
        private enum PanelType { PT_NONE, PT_CONTENT, PT_HEADER, PT_BOTH ,PT_AUTO };


        /// <summary>
        /// Bundles a tab name with four integer indices, one for each tab group (main, control
        /// panel, file manage, system manage). The fields are public and can be changed after
        /// construction.
        /// </summary>
        public class TabIndexInfo
        {
            public string m_tabName;
            public int m_mainTab;
            public int m_controlPanelTab;
            public int m_fileManageTab;
            public int m_systemManageTab;

            /// <summary>
            /// Arguments map by position: new TabIndexInfo("x", 0, 1, 2, 3) gives m_mainTab 0,
            /// m_controlPanelTab 1, m_fileManageTab 2 and m_systemManageTab 3, so swapping two ints
            /// at a call site silently points to the wrong tab.
            /// </summary>
            public TabIndexInfo(string name, int main, int ct, int fm, int sm)
            {
                m_tabName = name; m_mainTab = main; m_controlPanelTab = ct; m_fileManageTab = fm; m_systemManageTab = sm;
            }
        }

        #region Dependency Propaty Field
        /// <summary>
        /// Every field here is static, so one RoutedCommand instance is shared by all MsuWindow
        /// objects. WPF matches bindings and input gestures by instance, so assigning a new
        /// RoutedCommand to a field after bindings exist would detach it from them.
        /// </summary>
        public static RoutedCommand NopCommand = new RoutedCommand();
        public static RoutedCommand ExitCommand = new RoutedCommand();
        public static RoutedCommand ZoomCommand = new RoutedCommand();
        public static RoutedCommand ShowPropertyCommand = new RoutedCommand();
        public static RoutedCommand ShowConfigCommand = new RoutedCommand();
        public static RoutedCommand ShowAboutCommand = new RoutedCommand();
        public static RoutedCommand ShowHelpCommand = new RoutedCommand();
        public static RoutedCommand ExpandAllOperationCommand = new RoutedCommand();
        public static RoutedCommand CollapseAllOperationCommand = new RoutedCommand();
        public static RoutedCommand ExpandAllPaintCommand = new RoutedCommand();
        public static RoutedCommand CollapseAllPaintCommand = new RoutedCommand();
        public static RoutedCommand ExpandAllMaintenanceCommand = new RoutedCommand();
        public static RoutedCommand CollapseAllMaintenanceCommand = new RoutedCommand();
        public static RoutedCommand ExpandAllConfigCommand = new RoutedCommand();
        public static RoutedCommand CollapseAllConfigCommand = new RoutedCommand();

        //File Control
        public static RoutedCommand CopySnapFileCommand = new RoutedCommand();
        /// <summary>
        /// Snap file editing commands; together with CopySnapFileCommand just above, they mirror
        /// the scene file set further down, name for name.
        /// </summary>
        public static RoutedCommand PasteSnapFileCommand = new RoutedCommand();
        public static RoutedCommand UndoSnapFileCommand = new RoutedCommand();
        public static RoutedCommand SelectAllSnapFileCommand = new RoutedCommand();
        public static RoutedCommand ExportSnapFileCommand = new RoutedCommand();
        public static RoutedCommand ExpandAllSnapFileCommand = new RoutedCommand();
        public static RoutedCommand CollapseAllSnapFileCommand = new RoutedCommand();

        /// <summary>
        /// Snap file load and save commands, including transfer to and from the camera; the scene
        /// group below repeats this set and adds StoreSceneFileCommand.
        /// </summary>
        public static RoutedCommand LoadSnapFileCommand = new RoutedCommand();
        public static RoutedCommand SaveSnapFileCommand = new RoutedCommand();
        public static RoutedCommand SaveAsSnapFileCommand = new RoutedCommand();
        public static RoutedCommand SaveToCameraSnapFileCommand = new RoutedCommand();
        public static RoutedCommand LoadFromCameraSnapFileCommand = new RoutedCommand();
        public static RoutedCommand CloseSnapFileCommand = new RoutedCommand();

        //File Control
        public static RoutedCommand CopySceneFileCommand = new RoutedCommand();
        /// <summary>
        /// Scene file editing commands, following CopySceneFileCommand just above in the same order
        /// as the snap file group.
        /// </summary>
        public static RoutedCommand PasteSceneFileCommand = new RoutedCommand();
        public static RoutedCommand UndoSceneFileCommand = new RoutedCommand();
        public static RoutedCommand SelectAllSceneFileCommand = new RoutedCommand();
        public static RoutedCommand ExportSceneFileCommand = new RoutedCommand();
        public static RoutedCommand ExpandAllSceneFileCommand = new RoutedCommand();
        public static RoutedCommand CollapseAllSceneFileCommand = new RoutedCommand();

        /// <summary>
        /// StoreSceneFileCommand has no snap file counterpart; the other six match the snap load
        /// and save group.
        /// </summary>
        public static RoutedCommand StoreSceneFileCommand = new RoutedCommand();
        public static RoutedCommand LoadSceneFileCommand = new RoutedCommand();
        public static RoutedCommand SaveSceneFileCommand = new RoutedCommand();
        public static RoutedCommand SaveAsSceneFileCommand = new RoutedCommand();
        public static RoutedCommand SaveToCameraSceneFileCommand = new RoutedCommand();
        public static RoutedCommand LoadFromCameraSceneFileCommand = new RoutedCommand();
        public static RoutedCommand CloseSceneFileCommand = new RoutedCommand();

        //Other File
        public static RoutedCommand ExpandAllOtherFileCommand = new RoutedCommand();
        /// <summary>
        /// Pairs with ExpandAllOtherFileCommand above; like every Expand and Collapse pair in this
        /// file, each direction is its own command instance.
        /// </summary>
        public static RoutedCommand CollapseAllOtherFileCommand = new RoutedCommand();

        //System
        public static RoutedCommand ExportOverviewCommand = new RoutedCommand();
        /// <summary>
        /// Overview and absolute overview each get their own export, expand and collapse commands,
        /// so a binding for one view does not fire for the other.
        /// </summary>
        public static RoutedCommand ExpandAllOverviewCommand = new RoutedCommand();
        public static RoutedCommand CollapseAllOverviewCommand = new RoutedCommand();
        public static RoutedCommand ExportOverviewAbsoluteCommand = new RoutedCommand();
        public static RoutedCommand ExpandAllOverviewAbsoluteCommand = new RoutedCommand();
        public static RoutedCommand CollapseAllOverviewAbsoluteCommand = new RoutedCommand();
        public static RoutedCommand DistributeCurrentSettingsCommand = new RoutedCommand();
   

        /// <summary>
        /// Separate reset and load commands for Rcpa and for Ccua, kept as their own instances.
        /// </summary>
        public static RoutedCommand RcpaResetCommand = new RoutedCommand();
        public static RoutedCommand RcpaLoadCommand = new RoutedCommand();
        public static RoutedCommand CcuaResetCommand = new RoutedCommand();
        public static RoutedCommand CcuaLoadCommand = new RoutedCommand();

        /// <summary>
        /// Diagnosis and system config commands end the list; the diagnosis tables below belong to
        /// the same diagnosis area by name.
        /// </summary>
        public static RoutedCommand ExportDiagnosisCommand =new RoutedCommand();
        public static RoutedCommand ExpandAllDiagnosisCommand =new RoutedCommand();
        public static RoutedCommand CollapseAllDiagnosisCommand =new RoutedCommand();
        public static RoutedCommand ExpandAllSystemConfigCommand = new RoutedCommand();
        public static RoutedCommand CollapseAllSystemConfigCommand = new RoutedCommand();

        // Dependency Property
        public static readonly DependencyProperty CameraNoProperty
            = DependencyProperty.Register("CameraNo",
                typeof(CnaIntValue), typeof(MsuWindow), new PropertyMetadata(OnCameraNoChanged));
        /// <summary>
        /// FrameworkPropertyMetadata(true, callback) makes true the default. WPF calls
        /// OnConnectChanged only when the effective value changes, so setting true on a fresh
        /// window raises no callback. CameraNo above has no default, and as a reference type it
        /// starts as null.
        /// </summary>
        public static readonly DependencyProperty ConnectProperty
            = DependencyProperty.Register("Connect",
                typeof(bool), typeof(MsuWindow), new FrameworkPropertyMetadata(true, OnConnectChanged));
        /// <summary>
        /// An int that starts at 0. OnAnyoneConnectChanged runs only when a different value is
        /// assigned.
        /// </summary>
        public static readonly DependencyProperty AnyoneConnectProperty
            = DependencyProperty.Register("AnyoneConnect",
                typeof(int), typeof(MsuWindow), new FrameworkPropertyMetadata(0, OnAnyoneConnectChanged));
        /// <summary>
        /// No default is given, so this reference-typed property starts as null, and its change
        /// callback must accept a null old value.
        /// </summary>
        public static readonly DependencyProperty CameraPowerProperty
            = DependencyProperty.Register("CameraPower",
                typeof(CnaCameraPowerStatusValue), typeof(MsuWindow), new PropertyMetadata(OnCameraPowerChanged));
        /// <summary>
        /// PanelActive, IrisMbActive and Parallel all default to false, so their callbacks first
        /// run when one is set to true.
        /// </summary>
        public static readonly DependencyProperty PanelActiveProperty
            = DependencyProperty.Register("PanelActive",
                typeof(bool), typeof(MsuWindow), new FrameworkPropertyMetadata(false, OnPanelActiveChanged));
        public static readonly DependencyProperty IrisMbActiveProperty
            = DependencyProperty.Register("IrisMbActive",
                typeof(bool), typeof(MsuWindow), new FrameworkPropertyMetadata(false, OnIrisMbActiveChanged));
        public static readonly DependencyProperty ParallelProperty
            = DependencyProperty.Register("Parallel",
                typeof(bool), typeof(MsuWindow), new FrameworkPropertyMetadata(false, OnParallelChanged));
        /// <summary>
        /// The registered name is "Call", not "AnyoneCall", so XAML bindings and property paths
        /// must use "Call" to reach this property.
        /// </summary>
        public static readonly DependencyProperty AnyoneCallProperty
            = DependencyProperty.Register("Call",
                typeof(bool), typeof(MsuWindow), new FrameworkPropertyMetadata(false, OnAnyoneCallChanged));
        /// <summary>
        /// Byte is a value type, so with no default given, WPF uses 0 and OnTallyChanged fires only
        /// on a nonzero assignment.
        /// </summary>
        public static readonly DependencyProperty TallyProperty
            = DependencyProperty.Register("Tally",
                 typeof(Byte), typeof(MsuWindow), new PropertyMetadata(OnTallyChanged));
        /// <summary>
        /// Like CameraNo, this CnaIntValue property starts as null.
        /// </summary>
        public static readonly DependencyProperty ScenefileStoredCamNoProperty = DependencyProperty.Register("ScenefileStoredCamNo",
                typeof(CnaIntValue), typeof(MsuWindow), new PropertyMetadata(OnScenefileStoredCamNoChanged));

        /// <summary>
        /// Has three members, whose names match the three tables below: m_chu_diag, m_bpu_diag and
        /// m_ccu_diag.
        /// </summary>
        public enum DiagType
        {
            Chu_Diag,
            Bpu_Diag,
            Ccu_Diag
        }

        /// <summary>
        /// Each entry pairs an m_value with an m_mask, an m_status flag and a display label. Three
        /// entries share m_value 76 but use masks 252, 2 and 1, whose bits do not overlap. Entries
        /// with m_status true have labels ending in a space; the two false ones do not.
        /// </summary>
        public static SpecialBoardStatusData[] m_chu_diag ={
                                           new SpecialBoardStatusData(){ m_value=72, m_status=true, m_mask=16, m_label="RX Level "},
                                           new SpecialBoardStatusData(){ m_value=76, m_status=true, m_mask=252, m_label="Lens "},
                                           new SpecialBoardStatusData(){ m_value=76, m_status=false, m_mask=2, m_label="Zoom/Focus Control Active"},
                                           new SpecialBoardStatusData(){ m_value=76, m_status=false, m_mask=1, m_label="Back Focus Control Active"},                                    
                                           new SpecialBoardStatusData(){ m_value=77, m_status=true, m_mask=16, m_label="RX Reflection "},

        };
        /// <summary>
        /// Four entries, each with a distinct m_value from 1 to 4, all with mask 16 and m_status
        /// true, labelled by side (CAM or CCU).
        /// </summary>
        public static SpecialBoardStatusData[] m_bpu_diag ={
                                           new SpecialBoardStatusData(){ m_value=1, m_status=true, m_mask=16, m_label="RX Level(CAM) "},
                                           new SpecialBoardStatusData(){ m_value=2, m_status=true, m_mask=16, m_label="RX Level(CCU) "},
                                           new SpecialBoardStatusData(){ m_value=3, m_status=true, m_mask=16, m_label="RX Reflection(CAM) "},
                                           new SpecialBoardStatusData(){ m_value=4, m_status=true, m_mask=16, m_label="RX Reflection(CCU) "},
                                                                   
        };
        /// <summary>
        /// Labels are not unique here: the first two entries share m_value 12 and the label "RX
        /// Level " and differ only in mask (0 and 1). Array position, not label, tells them apart.
        /// These arrays are static and public, so every window shares the same entry objects.
        /// </summary>
        public static SpecialBoardStatusData[] m_ccu_diag ={
                                           new SpecialBoardStatusData(){ m_value=12, m_status=true, m_mask=0, m_label="RX Level "},
                                           new SpecialBoardStatusData(){ m_value=12, m_status=true, m_mask=1, m_label="RX Level "},
                                           new SpecialBoardStatusData(){ m_value=12, m_status=true, m_mask=40, m_label="SDI "},                 
                                           new SpecialBoardStatusData(){ m_value=47, m_status=true, m_mask=16, m_label="RX Reflection "}                             
        };


        #endregion
    }
}

/*
 * Sets up the multi-format panel by giving one shared Cnalib and msu object to 34 format panels
 * and 33 BPU format panels, each with its own index. It also builds this panel's scan queries.
 * CreateScanCommand fills a caller-owned command buffer through two send calls on the
 * application's Cna. Whenever a call fails while the buffer already holds data, it stores that
 * buffer in the list and carries on in a fresh 61-byte one. The caller gets the last buffer, which
 * may be partly filled, back through the ref parameter.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuControls
{
    /// <summary>
    /// マルチフォーマット統合パネルコントロール
    /// </summary>
    public partial class MsuMultiFormatUnifyPanelControl : UserControl
    {
        /// <summary>
        /// マルチフォーマット統合パネルコントロールのコンストラクタです
        /// </summary>
        public MsuMultiFormatUnifyPanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初期化します
        /// </summary>
        /// <param name="cna"></param>
        /// <param name="msu"></param>
        public void Initialize(Cnalib cna, object msu)
        {
            // The format panels take indices 0 through 33: 0 for the system, 1 for camera
            // transmission, then the outputs shifted by one, so MFOutput1 gets 2 and MFOutput32
            // gets 33. Reordering these calls or changing the numbers changes which setting each
            // panel addresses.
            MFSystem                 .Initialize(cna, msu, 0);
            MFCameraTransmit         .Initialize(cna, msu, 1);
            MFOutput1                .Initialize(cna, msu, 2);
            MFOutput2                .Initialize(cna, msu, 3);
            MFOutput3                .Initialize(cna, msu, 4);
            MFOutput4                .Initialize(cna, msu, 5);
            MFOutput5                .Initialize(cna, msu, 6);
            MFOutput6                .Initialize(cna, msu, 7);
            MFOutput7                .Initialize(cna, msu, 8);
            MFOutput8                .Initialize(cna, msu, 9);
            MFOutput9                .Initialize(cna, msu, 10);
            MFOutput10               .Initialize(cna, msu, 11);
            MFOutput11               .Initialize(cna, msu, 12);
            MFOutput12               .Initialize(cna, msu, 13);
            MFOutput13               .Initialize(cna, msu, 14);
            MFOutput14               .Initialize(cna, msu, 15);
            MFOutput15               .Initialize(cna, msu, 16);
            MFOutput16               .Initialize(cna, msu, 17);
            MFOutput17               .Initialize(cna, msu, 18);
            MFOutput18               .Initialize(cna, msu, 19);
            MFOutput19               .Initialize(cna, msu, 20);
            MFOutput20               .Initialize(cna, msu, 21);
            MFOutput21               .Initialize(cna, msu, 22);
            MFOutput22               .Initialize(cna, msu, 23);
            MFOutput23               .Initialize(cna, msu, 24);
            MFOutput24               .Initialize(cna, msu, 25);
            MFOutput25               .Initialize(cna, msu, 26);
            MFOutput26               .Initialize(cna, msu, 27);
            MFOutput27               .Initialize(cna, msu, 28);
            MFOutput28               .Initialize(cna, msu, 29);
            MFOutput29               .Initialize(cna, msu, 30);
            MFOutput30               .Initialize(cna, msu, 31);
            MFOutput31               .Initialize(cna, msu, 32);
            MFOutput32               .Initialize(cna, msu, 33);

            // The BPU panels have no system entry, so their indices start one lower than the
            // format panels: camera transmission is 0 and BPU output n gets n. For example,
            // BpuMFOutput32 gets 32 while MFOutput32 gets 33.
            BpuMFCameraTransmit      .Initialize(cna, msu, 0);
            BpuMFOutput1             .Initialize(cna, msu, 1);
            BpuMFOutput2             .Initialize(cna, msu, 2);
            BpuMFOutput3             .Initialize(cna, msu, 3);
            BpuMFOutput4             .Initialize(cna, msu, 4);
            BpuMFOutput5             .Initialize(cna, msu, 5);
            BpuMFOutput6             .Initialize(cna, msu, 6);
            BpuMFOutput7             .Initialize(cna, msu, 7);
            BpuMFOutput8             .Initialize(cna, msu, 8);
            BpuMFOutput9             .Initialize(cna, msu, 9);
            BpuMFOutput10            .Initialize(cna, msu, 10);
            BpuMFOutput11            .Initialize(cna, msu, 11);
            BpuMFOutput12            .Initialize(cna, msu, 12);
            BpuMFOutput13            .Initialize(cna, msu, 13);
            BpuMFOutput14            .Initialize(cna, msu, 14);
            BpuMFOutput15            .Initialize(cna, msu, 15);
            BpuMFOutput16            .Initialize(cna, msu, 16);
            BpuMFOutput17            .Initialize(cna, msu, 17);
            BpuMFOutput18            .Initialize(cna, msu, 18);
            BpuMFOutput19            .Initialize(cna, msu, 19);
            BpuMFOutput20            .Initialize(cna, msu, 20);
            BpuMFOutput21            .Initialize(cna, msu, 21);
            BpuMFOutput22            .Initialize(cna, msu, 22);
            BpuMFOutput23            .Initialize(cna, msu, 23);
            BpuMFOutput24            .Initialize(cna, msu, 24);
            BpuMFOutput25            .Initialize(cna, msu, 25);
            BpuMFOutput26            .Initialize(cna, msu, 26);
            BpuMFOutput27            .Initialize(cna, msu, 27);
            BpuMFOutput28            .Initialize(cna, msu, 28);
            BpuMFOutput29            .Initialize(cna, msu, 29);
            BpuMFOutput30            .Initialize(cna, msu, 30);
            BpuMFOutput31            .Initialize(cna, msu, 31);
            BpuMFOutput32            .Initialize(cna, msu, 32);
        }

        /// <summary>
        /// Both queries go into one stream, the mode query first and the version query second.
        /// Filled buffers are appended to coms and the current buffer stays in com.
        /// </summary>
        public void CreateScanCommand(List<byte[]> coms, ref byte[] com)
        {
            // Commands come from the application-wide Cna, not from the one passed to Initialize;
            // the cast throws if the running application is not Msupc1.App.
            Msupc1.App app = (Msupc1.App)Application.Current;

            // A retry happens only while com[0] is above zero. A new buffer starts with com[0] at
            // zero, so a call that still fails on a fresh buffer ends the loop instead of
            // repeating forever. For example, false with com[0]=5 stores the buffer and retries,
            // while false with com[0]=0 stops.
            while (!app.Cna.SendCcuBcSystemModeCom(false, CommandModifier.CM_REL, 0, 0, com, true) && com[0] > 0)
            {
                AddComsAndNewCom(coms, ref com);
            }
            // Runs after the mode query, so the version query goes into whatever buffer the first
            // loop left, which may already be partly filled.
            while (!app.Cna.SendCcuMfVersionReqCom(false, com, true) && com[0] > 0)
            {
                AddComsAndNewCom(coms, ref com);
            }
        }

        /// <summary>
        /// The list keeps the array itself, so a new array must be allocated rather than the old
        /// one cleared; clearing would also wipe the entry just added.
        /// </summary>
        private void AddComsAndNewCom(List<byte[]> coms, ref byte[] com)
        {
            coms.Add(com);
            com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            // Marks the new buffer as empty for the loop conditions in CreateScanCommand.
            com[0] = 0;
        }
    }
}

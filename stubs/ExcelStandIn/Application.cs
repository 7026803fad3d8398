/*
 * Stands in for the spreadsheet program (Excel.Application) on machines that have none. The
 * program creates it by its ProgID through Interaction.CreateObject and drives it by name through
 * Type.InvokeMember, so only the members the program calls are here, under the names it calls them.
 * The work is done by NPOI.
 */
using System.Runtime.InteropServices;

namespace ExcelStandIn
{
    /// <summary>
    /// 表計算ソフト (Excel.Application) の代役
    /// </summary>
    [ProgId("Excel.Application")]
    public class Application
    {
        /// <summary>
        /// バージョン (Office2007 として答える)
        /// </summary>
        public string Version
        {
            get { return "12.0"; }
        }

        /// <summary>
        /// 確認ダイアログを表示するか (代役はダイアログを出さない)
        /// </summary>
        public bool DisplayAlerts { get; set; }

        /// <summary>
        /// 画面を更新するか (代役は画面を持たない)
        /// </summary>
        public bool ScreenUpdating { get; set; }

        /// <summary>
        /// 他のアプリケーションからの要求を無視するか
        /// </summary>
        public bool IgnoreRemoteRequests { get; set; }

        /// <summary>
        /// イベントを発生させるか
        /// </summary>
        public bool EnableEvents { get; set; }

        /// <summary>
        /// 計算モード (代役は計算しない)
        /// </summary>
        public int Calculation { get; set; }

        /// <summary>
        /// ブックコレクション
        /// </summary>
        public Workbooks WorkBooks { get; } = new Workbooks();

        /// <summary>
        /// 終了する
        /// </summary>
        public void Quit()
        {
        }
    }
}

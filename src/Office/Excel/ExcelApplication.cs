/*
 * Detects once per process whether the spreadsheet program can be automated and which version it
 * is, by starting it through its ProgID, reading Version and quitting. The result is kept in
 * static fields, and IsInstalled, Version and IsSupportXlsx all read from them.
 * CreateExcelApplication is also public for callers that drive the program directly.
 */
using System;

namespace LansaNo.AldaVik.Office.Excel
{
    /// <summary>
    /// Excelホスト基底
    /// </summary>
    public class ExcelApplication : ExcelObjectBase
    {
        /** Excelバージョン(Office2000) */
        public const float Ver2000 = 9;

        /** Excelバージョン(Office XP) */
        public const float VerXP = 10;

        /** Excelバージョン(Office2003) */
        public const float Ver2003 = 11;

        /** Excelバージョン(Office2007) */
        public const float Ver2007 = 12;



        /// <summary> 初期化実行フラグ </summary>
        private static bool initialized = false;

        /// <summary> Excelインストール済み確認フラグ </summary>
        private static bool isInstalled = false;

        /// <summary> Excelバージョン </summary>
        private static float version = 0;


        /// <summary>
        /// Excelアプリケーションが使用可能かを確認し、使用可能であれば初期化を行う。
        /// </summary>
        private static void Initialize()
        {
            // A check starts and quits a whole process, so it runs only once; IsInstalled and
            // Version both go through this guard.
            if (initialized)
            {
                return;
            }

            try
            {
                // Excelバージョンの取得
                using (ExcelApplication excel = CreateExcelApplication())
                {
                    using (ExcelObjectBase res = excel.GetProperty("Version", null))
                    {
                        // For example, "12.0" is parsed to 12 and "11.0" to 11, whatever the
                        // culture's decimal separator.
                        version = float.Parse(res.GetValue(), System.Globalization.CultureInfo.InvariantCulture);
                    }

                    //ダイアログ表示をしない
                    excel.SetProperty("DisplayAlerts", false, null);

                    excel.InvokeMethod("Quit", null);
                    isInstalled = true;
                }
            }
            catch
            {
                isInstalled = false;
                version = 0;
            }

            // Set on failure as well, so a failed detection is not retried.
            initialized = true;
        }

        /// <summary>
        /// Excelがインストール済みかを参照します。
        /// （取得に失敗しても例外スローしません）
        /// </summary>
        public static bool IsInstalled
        {
            get
            {
                Initialize();
                return isInstalled;
            }
        }

        /// <summary>
        /// Excelバージョンを参照します。
        /// （取得に失敗しても例外スローしません）
        /// </summary>
        public static float Version
        {
            get
            {
                Initialize();
                return version;
            }
        }

        /// <summary>
        /// Excelが拡張子.xlsxをサポートしているかを参照します。
        /// </summary>
        public static bool IsSupportXlsx
        {
            get
            {
                // For example, version 11 gives false, 12 gives true, and 0 (not installed) gives
                // false.
                if (Version >= Ver2007)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="name">オブジェクト名</param>
        /// <param name="obj">COMオブジェクト</param>
        private ExcelApplication(string name, Object obj)
            : base(name, obj)
        {
        }

        /// <summary>
        /// ExcelApplicationオブジェクトを生成し、返します。
        /// </summary>
        /// <returns>ExcelApplicationインスタンス</returns>
        public static ExcelApplication CreateExcelApplication()
        {
            // Each call starts a new instance; the caller has to Quit it and Dispose the wrapper.
            // CreateObject starts it through COM on Windows; under Mono it creates the class with
            // this ProgId found in the program's folder (stubs/ExcelStandIn).
            Object obj = Microsoft.VisualBasic.Interaction.CreateObject("Excel.Application");
            ExcelApplication app = new ExcelApplication("Excel.Application", obj);
            return app;
        }

    }
}

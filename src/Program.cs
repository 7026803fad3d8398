/*
 * Entry point: it turns on visual styles and GDI-based text rendering for controls, then runs the
 * main form on a single-threaded apartment thread until that form closes.
 */
using System;
using System.Windows.Forms;
using LansaNo.AldaVik.Forms;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Drawing;

namespace LansaNo.AldaVik
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new UI01_MainForm());
        }

    }

}

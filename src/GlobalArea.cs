/*
 * Holds one IME mode shared by the whole application, starting at NoControl. ImeModeChanged is
 * raised only when a new value differs from the stored one, so subscribers can follow the change.
 */
using System;
using System.Windows.Forms;

namespace LansaNo.AldaVik
{
    /// <summary>
    /// アプリケーション全体で共有する状態を保持するクラスです。
    /// </summary>
    public static class GlobalArea
    {
        /// <summary>
        /// 日本語入力モードです。
        /// </summary>
        private static ImeMode imeMode = ImeMode.NoControl;

        /// <summary>
        /// 日本語入力モードが変わったときに発生します。
        /// </summary>
        public static event EventHandler ImeModeChanged;

        /// <summary>
        /// アプリケーション全体で共有する日本語入力モードを取得または設定します。
        /// </summary>
        public static ImeMode ImeMode
        {
            get { return imeMode; }
            set
            {
                // Setting the same value again raises no event.
                if (imeMode != value)
                {
                    imeMode = value;

                    if (ImeModeChanged != null)
                    {
                        // The sender is null because the class is static and has no instance to
                        // pass.
                        ImeModeChanged(null, EventArgs.Empty);
                    }
                }
            }
        }
    }
}

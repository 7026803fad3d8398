namespace LansaNo.AldaVik.Properties
{
    /// <summary>
    /// アプリケーション設定クラスです。
    /// </summary>
    internal sealed partial class Settings
    {
        /// <summary>
        /// 設定値を保存します。
        /// </summary>
        public override void Save()
        {
            // 既定値のまま直接変更したコレクションも保存されるように設定し直す (Mono)
            this.RecentFolders = this.RecentFolders;
            base.Save();
        }
    }
}

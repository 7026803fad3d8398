namespace LansaNo.AldaVik.Forms
{
    /// <summary>
    /// バックアップファイルを開く際の種類
    /// </summary>
    public enum FolderOpenType
    {
        /// <summary>
        /// 一時保存展開先を開く
        /// </summary>
        Card,
        /// <summary>
        /// 画像保存場所を開く
        /// </summary>
        Image
    }

    /// <summary>
    /// 保存場所を問い合わせる種類
    /// </summary>
    public enum SaveFolderKind
    {
        /// <summary>
        /// 名前を付けてバックアップ
        /// </summary>
        SaveAsOtherName,
        /// <summary>
        /// バックアップファイルを展開
        /// </summary>
        ExpandBackupData,
        /// <summary>
        /// エクスポート
        /// </summary>
        ExportData
    }

    /// <summary>
    /// 名刺を検索する対象
    /// </summary>
    public enum SearchTarget
    {
        /// <summary>
        /// すべて
        /// </summary>
        All,
        /// <summary>
        /// 会社名・カナ・部署名
        /// </summary>
        Company,
        /// <summary>
        /// 氏名・カナ
        /// </summary>
        Name,
        /// <summary>
        /// メモ
        /// </summary>
        Memo        
    }
}

#region Imports


#endregion

namespace LansaNo.AldaVik.Function
{
    /// <summary>
    /// 処理結果
    /// </summary>
    public enum FunctionResult
    {
        /// <summary>
        /// 不明
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// 処理に成功
        /// </summary>
        Success = 0,

        /// <summary>
        /// 処理に失敗
        /// </summary>
        Fail = 1,

        /// <summary>
        /// 処理をキャンセル
        /// </summary>
        Cancel = 2
    }
}

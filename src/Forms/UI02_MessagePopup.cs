/*
 * Shows the application's fixed Japanese message dialogs, with one static method per message,
 * grouped into information (MI), question (MQ), warning (MW) and error (ME) sets. Each method
 * builds its text. Where the text has a {0} slot, it fills that slot through string.Format with a
 * folder name, file name or other text from the caller. It then passes the result to
 * MessageBox.Show with the application name as the caption. The dialog is modal to the owner
 * window, so each call blocks until the user closes it, and the pressed button comes back as a
 * DialogResult. The methods share no state and can be called in any order.
 */
using System.Windows.Forms;
using LansaNo.AldaVik.Data.Constants;

namespace LansaNo.AldaVik.Forms
{
    /// <summary>
    /// ユーザーインターフェースにおけるメッセージダイアログの表示を担います。
    /// </summary>
    public static class UI02_MessagePopup
    {
        #region メッセージダイアログの表示通知

        /// <summary>
        /// 「MI01 名刺データの保存に成功しました。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMI01_SaveNameCardComplete(IWin32Window owner)
        {
            // Information dialogs in this group offer only an OK button, so the returned
            // DialogResult carries no decision and callers can discard it.
            string message = "保存しました。";

            // Passing owner makes the box modal to that window, so the caller stops at this call
            // until the user presses OK.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }

        /// <summary>
        /// 「MI02 バックアップデータの作成に成功しました。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMI02_MakeBackupComplete(IWin32Window owner)
        {
            // Fixed text with no placeholder, so the message is identical on every call regardless
            // of which backup was made.
            string message = "バックアップデータを作成しました。";

            // With only an OK button the result is OK, so the code after this call can continue
            // without checking the user's choice.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }

        /// <summary>
        /// 「MI03 データ書き出しが完了しました。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMI03_ExportDataComplete(IWin32Window owner)
        {
            // Text only, with no argument. It names neither the exported file nor the target
            // folder, so callers that want those shown need a different message.
            string message = "データ書き出しが完了しました。";

            // Information icon and OK button, matching the other completion notices in this
            // region.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }

        /// <summary>
        /// 「MI04 検索が完了しました。検索項目が見つかりませんでした。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMI04_SearchComplete(IWin32Window owner)
        {
            // The double \r\n puts a blank line between the two sentences, so "search finished"
            // and "no matching item" show as separate paragraphs.
            string message = "検索が完了しました。\r\n\r\n検索項目が見つかりませんでした。";

            // The Information icon is used rather than Warning, so a search with no hit is shown
            // as a normal outcome rather than a problem.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }

        /// <summary>
        /// 「MI05 取り込みたいデータにチェックを入れてください。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMI05_ImportDataNotSelect(IWin32Window owner)
        {
            // Only a prompt: this method does not check whether any import row is selected. That
            // check belongs to the caller before it decides to show this.
            string message = "取り込みたいデータにチェックを入れてください。";

            // OK-only, so after the user closes it the caller is back at its selection screen with
            // nothing changed.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }

        /// <summary>
        /// 「MI06 名刺画像の取り込みに成功しました。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMI06_ImageLoadSuccess(IWin32Window owner)
        {
            // Fixed success text for a finished image import; no count or file name is inserted.
            string message = "名刺画像の取り込みに成功しました。";

            // Same OK/Information pattern as the rest of the MI group; the return value is always
            // OK here.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }

        #endregion

        #region ユーザー選択を要求するボックスの表示

        /// <summary>
        /// 「MQ01 “（フォルダ名）”フォルダに変更を保存しますか？」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMQ01_SaveOnClosing(IWin32Window owner, string folderName)
        {
            // The {0} slot sits between full-width quotation marks with a space on each side.
            // string.Format fills it with folderName, and a null folderName leaves the slot empty
            // instead of throwing.
            string message = "“ {0} ”フォルダに変更を保存しますか？";

            // This is the only question box here with three buttons. Cancel is a separate result
            // from No, so a closing flow can be abandoned entirely instead of merely skipping the
            // save. Pressing Esc also returns Cancel.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                string.Format(message, folderName),
                CommonConstants.ApplicationName,
                MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question);
        }

        /// <summary>
        /// 「MQ02 同一名刺データを統合しました。名刺データの保存を続行しますか？」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMQ02_ContinueDataSave(IWin32Window owner)
        {
            // The first paragraph reports a merge that has already happened; only the second asks
            // a question, so a No answer does not undo the merge.
            string message = "同一名刺データを統合しました。\r\n\r\n名刺データの保存を続行しますか？";

            // YesNo boxes have no Cancel button, so the result is DialogResult.Yes or
            // DialogResult.No and callers need only those two branches.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
        }

        /// <summary>
        /// 「MQ03 同一名刺データを統合しました。バックアップデータの作成を続行しますか？」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMQ03_ContinueDataBackup(IWin32Window owner)
        {
            // Same wording as the save variant above except the last clause, which names backup
            // creation as the step being continued.
            string message = "同一名刺データを統合しました。\r\n\r\nバックアップデータの作成を続行しますか？";

            // Yes means carry on with the backup and No means stop. No other value is expected
            // from this button set.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
        }

        /// <summary>
        /// 「MQ04 バックアップデータにパスワードを設定しますか？」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMQ04_SetPasswordForBackup(IWin32Window owner)
        {
            // Short single-sentence question with no placeholder; the password itself is not asked
            // for here.
            string message = "バックアップデータにパスワードを設定しますか？";

            // The caller decides from Yes or No whether to go on to password entry. This method
            // only returns the choice.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
        }

        /// <summary>
        /// 「MQ05 “（フォルダ名）”フォルダには、すでに名刺データファイルが存在します。
        /// 既存の名刺データファイルを上書きしますか？」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMQ05_OverwriteAtSave(IWin32Window owner, string folderName)
        {
            // Two paragraphs: the existence notice with the folder name in {0}, then the overwrite
            // question. Only the first literal line holds a format item.
            string message = "“ {0} ”フォルダには、すでに名刺データファイルが存在します。\r\n\r\n既存の名刺データファイルを上書きしますか？";

            // string.Format runs on the whole two-paragraph text, so any literal brace added to
            // either part would have to be doubled.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                string.Format(message, folderName),
                CommonConstants.ApplicationName,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
        }

        /// <summary>
        /// 「MQ06 最後まで検索しました。先頭から検索を続けますか？」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMQ06_ContinueSearchByTop(IWin32Window owner)
        {
            // Asked when a forward search reaches the end; a Yes answer means the search should
            // wrap to the first entry.
            string message = "最後まで検索しました。\r\n\r\n先頭から検索を続けますか？";

            // YesNo with the Question icon; No leaves the search stopped at the end.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
        }

        /// <summary>
        /// 「MQ07 先頭まで検索しました。最後から検索を続けますか？」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMQ07_ContinueSearchByBottom(IWin32Window owner)
        {
            // Mirror of the previous message for a backward search, offering to wrap from the last
            // entry instead of the first.
            string message = "先頭まで検索しました。\r\n\r\n最後から検索を続けますか？";

            // Returns Yes or No, which the caller uses to decide whether to wrap the backward
            // search.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
        }

        /// <summary>
        /// 「MQ08 裏面画像を削除すると、本体で再撮影する以外に取り込むことはできません。削除しますか？」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMQ08_DeleteBackImage(IWin32Window owner)
        {
            // The first paragraph warns that the back image can only be restored by capturing it
            // again on the device, so the deletion question follows only after a blank line.
            string message = "裏面画像を削除すると、本体で再撮影する以外に取り込むことはできません。\r\n\r\n削除しますか？";

            // The method deletes nothing itself; it only returns whether the user agreed.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
        }

        /// <summary>
        /// 「MQ09 選択したフォルダには、すでに“（定められたファイル名）”が存在します。上書きしますか？」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMQ09_OverwriteAtExport(IWin32Window owner, string fileName)
        {
            // Here the {0} slot takes a file name rather than a folder name, still framed by
            // full-width quotes and spaces.
            string message = "選択したフォルダには、すでに“ {0} ”が存在します。\r\n\r\n上書きしますか？";

            // fileName is inserted as-is; a name containing braces is safe because it is an
            // argument, not part of the format string.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                string.Format(message, fileName),
                CommonConstants.ApplicationName,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
        }

        /// <summary>
        /// 「MQ10 しおりを削除しますか？」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMQ10_DeleteBookmark(IWin32Window owner)
        {
            // One-line confirmation with no placeholder, so the bookmark being deleted is not
            // named in the dialog.
            string message = "しおりを削除しますか？";

            // YesNo; only Yes should lead to deleting the bookmark.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
        }

        /// <summary>
        /// 「MQ11 マイリストを削除しますか？」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMQ11_DeleteMyList(IWin32Window owner)
        {
            // Same shape as the bookmark deletion question, worded for a my-list entry.
            string message = "マイリストを削除しますか？";

            // Returns Yes or No; the list is not touched by this method.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
        }

        /// <summary>
        /// 「MQ12 選択した名刺を削除しますか？」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMQ12_DeleteNameCardData(IWin32Window owner)
        {
            // Refers to the current selection in general terms, so one wording covers deleting one
            // card or several.
            string message = "選択した名刺を削除しますか？";

            // Question icon with Yes and No, as in the other confirmations in this region.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
        }

        /// <summary>
        /// 「MQ13 ピットレックでは、シリアル番号が一致しない名刺は使用できません。
        /// 展開した名刺データをピットレックで使用するためには、ご使用中のピットレックのシリアル番号に書き換える必要があります。
        /// シリアル番号を書き換えますか？」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMQ13_ChangeSerialNumber(IWin32Window owner)
        {
            // Built from three concatenated literals. The first two end with a single \r\n, so the
            // explanation stays one block, and the extra blank line sets the final question apart.
            string message = "ピットレックでは、シリアル番号が一致しない名刺は使用できません。\r\n"
                           + "展開した名刺データをピットレックで使用するためには、ご使用中のピットレックのシリアル番号に書き換える必要があります。\r\n\r\n"
                           + "シリアル番号を書き換えますか？";

            // The concatenated text is passed without string.Format, so no placeholder handling
            // applies to it.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
        }

        #endregion

        #region 警告を通知するメッセージダイアログ

        /// <summary>
        /// 「MW01 “（フォルダ名）”フォルダに名刺データファイルが見つかりません。（注意事項）」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW01_NameCardFileNotFound(IWin32Window owner, string folderName)
        {
            string message = "“ {0} ”フォルダに名刺データファイルが見つかりません。\r\n\r\n"
                           + "\u3000＜注意事項＞\r\n"
                           + "・名刺データファイル（.ncファイル）が保存されているフォルダを選択してください。\r\n"
                           + "・シリアル番号が異なる名刺データファイルは開けません。";

            // Formatting happens here after concatenation, so braces added to any note line would
            // be read as format items. The result is OK only.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                string.Format(message, folderName),
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW02 “（フォルダ名）”フォルダにパスワードファイルが見つかりません。（注意事項）」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW02_PasswordFileNotFound(IWin32Window owner, string folderName)
        {
            // The notes section lists two bullet lines after the header; the folder name goes only
            // into the opening sentence.
            string message = "“ {0} ”フォルダにパスワードファイルが見つかりません。\r\n\r\n"
                           + "\u3000＜注意事項＞\r\n"
                           + "・本ソフトウェアを使用するためには、PITREC本体のバージョンを『 1.10 』以降にアップデートする必要があります。\r\n"
                           + "・誤ってパスワードファイルを削除した場合は、編集したいPITRECフォルダをMicroSDカードに保存した状態で、PITREC本体にMicroSDカードを差し込んで、電源を入れてください。自動で再作成されます。";

            // Warning icon with OK. The text gives recovery steps but the dialog offers no action
            // beyond acknowledging.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                string.Format(message, folderName),
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW03 名刺の表示可能数を超えました。不要な名刺を削除してください。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW03_NameCardDisplayLimitOver(IWin32Window owner)
        {
            // Display-limit message with no count inserted; the actual limit is not part of the
            // text.
            string message = "名刺の表示可能数を超えました。\r\n\r\n不要な名刺を削除してください。";

            // OK-only warning; the return value is always OK.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW04 しおりの表示可能数を超えました。不要なしおりを削除してください。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW04_BookmarkDisplayLimitOver(IWin32Window owner)
        {
            // Same pattern as the card display-limit text, for bookmarks.
            string message = "しおりの表示可能数を超えました。\r\n\r\n不要なしおりを削除してください。";

            // OK-only warning for the bookmark display limit.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW05 マイリストの表示可能数を超えました。不要なマイリストを削除してください。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW05_MyListDisplayLimitOver(IWin32Window owner)
        {
            // Same pattern again, for my-list entries.
            string message = "マイリストの表示可能数を超えました。\r\n\r\n不要なマイリストを削除してください。";

            // OK-only warning; nothing is formatted into the text.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW06 名刺の保存可能数を超えました。不要な名刺を削除してから再度保存を実行してください。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW06_NameCardSaveLimitOver(IWin32Window owner)
        {
            // Save-limit message. Unlike the display-limit texts above, its second paragraph asks
            // the user to run the save again after deleting.
            string message = "名刺の保存可能数を超えました。\r\n\r\n不要な名刺を削除してから再度保存を実行してください。";

            // The method does not cancel the save. Stopping the save is up to the caller once the
            // user presses OK.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW07 しおりの保存可能数を超えました。不要なしおりを削除してから再度保存を実行してください。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW07_BookmarkSaveLimitOver(IWin32Window owner)
        {
            // Bookmark counterpart of the save-limit text above, with the same two-paragraph
            // layout.
            string message = "しおりの保存可能数を超えました。\r\n\r\n不要なしおりを削除してから再度保存を実行してください。";

            // OK-only warning; the result is always OK.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW08 マイリストの保存可能数を超えました。不要なマイリストを削除してから再度保存を実行してください。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW08_MyListSaveLimitOver(IWin32Window owner)
        {
            // My-list counterpart of the save-limit text.
            string message = "マイリストの保存可能数を超えました。\r\n\r\n不要なマイリストを削除してから再度保存を実行してください。";

            // OK-only warning after a save was refused for exceeding the my-list count.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW09 名刺の保存可能数を超えました。
        /// 不要な名刺を削除してから再度バックアップデータの作成を実行してください。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW09_NameCardBackupLimitOver(IWin32Window owner)
        {
            // Backup variant of the card limit text; the second paragraph names backup creation
            // instead of saving as the step to retry.
            string message = "名刺の保存可能数を超えました。\r\n\r\n不要な名刺を削除してから再度バックアップデータの作成を実行してください。";

            // OK-only; the caller stops the backup flow itself.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW10 しおりの保存可能数を超えました。
        /// 不要なしおりを削除してから再度バックアップデータの作成を実行してください。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW10_BookmarkBackupLimitOver(IWin32Window owner)
        {
            // Bookmark variant of the backup-limit text.
            string message = "しおりの保存可能数を超えました。\r\n\r\n不要なしおりを削除してから再度バックアップデータの作成を実行してください。";

            // Same OK/Warning pattern as the other backup-limit messages.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW11 マイリストの保存可能数を超えました。
        /// 不要なマイリストを削除してから再度バックアップデータの作成を実行してください。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW11_MyListBackupLimitOver(IWin32Window owner)
        {
            // My-list variant of the backup-limit text.
            string message = "マイリストの保存可能数を超えました。\r\n\r\n不要なマイリストを削除してから再度バックアップデータの作成を実行してください。";

            // OK-only warning; nothing from the caller is inserted.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW12 パスワードが一致しません。もう一度パスワードを入力してください。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW12_ConfirmPasswordIncorrect(IWin32Window owner)
        {
            // Used when two entered passwords differ, as opposed to the next message, which
            // reports a password that does not match the stored one.
            string message = "パスワードが一致しません。\r\n\r\nもう一度パスワードを入力してください。";

            // After OK the caller is expected to ask for the password again; this method does not
            // re-prompt.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW13 パスワードが違います。パスワードを再入力してください。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW13_PasswordIncorrect(IWin32Window owner)
        {
            // Reports a wrong password as opposed to a mismatched confirmation; the two texts
            // differ only in wording.
            string message = "パスワードが違います。\r\n\r\nパスワードを再入力してください。";

            // OK-only warning; re-entry is left to the caller.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW14 そのコマンドは複数の選択範囲に対して実行できません。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW14_DisableCopyMultiRange(IWin32Window owner)
        {
            // Refusal for multi-range selections; the text does not say which command was
            // attempted.
            string message = "そのコマンドは複数の選択範囲に対して実行できません。";

            // OK-only warning; the command is simply not carried out by the caller.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW15 「会社名」は切り取りできません。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW15_DisableCutCompanyName(IWin32Window owner)
        {
            // One of several fixed "cannot cut" messages, each naming its column in 「」 brackets
            // inside the literal.
            string message = "「会社名」は切り取りできません。";

            // OK-only warning; no column name is passed in, so each column needs its own method.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW16 「会社名読み」は切り取りできません。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW16_DisableCutCompanyNameKana(IWin32Window owner)
        {
            // Cut refusal for the company-name reading column.
            string message = "「会社名読み」は切り取りできません。";

            // Same Warning/OK call as the other cut refusals.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW17 「氏名」は切り取りできません。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW17_DisableCutName(IWin32Window owner)
        {
            // Cut refusal for the person-name column.
            string message = "「氏名」は切り取りできません。";

            // OK-only warning.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW18 「氏名読み」は切り取りできません。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW18_DisableCutNameKana(IWin32Window owner)
        {
            // Cut refusal for the person-name reading column.
            string message = "「氏名読み」は切り取りできません。";

            // OK-only warning.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW19 「登録日」は切り取りできません。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW19_DisableCutBookingDate(IWin32Window owner)
        {
            // Cut refusal for the registration-date column.
            string message = "「登録日」は切り取りできません。";

            // OK-only warning.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW20 「裏面画像」はコピーできません。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW20_DisableCopyBackImage(IWin32Window owner)
        {
            // Copy refusal (not cut) for the back-image column; the cut refusal for the same
            // column is a separate method further down.
            string message = "「裏面画像」はコピーできません。";

            // OK-only warning.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW21 「閲覧履歴」はコピーできません。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW21_DisableCopyViewHistory(IWin32Window owner)
        {
            // Copy refusal for the view-history column; its cut counterpart is separate as well.
            string message = "「閲覧履歴」はコピーできません。";

            // OK-only warning.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW22 貼付位置が異なるため、貼り付けできません。
        /// コピーしたセルと同じ項目を選択して、もう一度貼付を実行してください。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW22_DisablePasteIncorrectPosition(IWin32Window owner)
        {
            // Two paragraphs: the reason the paste failed, then how to retry by selecting the same
            // item as the copied cell.
            string message = "貼付位置が異なるため、貼り付けできません。\r\n\r\nコピーしたセルと同じ項目を選択して、もう一度貼付を実行してください。";

            // OK-only; the paste is not attempted by this method.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW23 入力が許可されていない文字を含むため、貼り付けできません。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW23_DisablePasteUnsupportedCharacter(IWin32Window owner)
        {
            // Names the reason only and does not list the offending characters. The
            // PITREC-specific message further down takes that list as an argument.
            string message = "入力が許可されていない文字を含むため、貼り付けできません。";

            // OK-only warning.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW24 会社名は空白にできません。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW24_DisableEmptyCompanyName(IWin32Window owner)
        {
            // Empty-value refusal for the company name; the wording has no quoting brackets,
            // unlike the cut refusals.
            string message = "会社名は空白にできません。";

            // OK-only warning; after it the caller decides how to restore the field.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW25 会社名読みは空白にできません。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW25_DisableEmptyCompanyNameKana(IWin32Window owner)
        {
            // Empty-value refusal for the company-name reading.
            string message = "会社名読みは空白にできません。";

            // OK-only warning.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW26 氏名は空白にできません。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW26_DisableEmptyName(IWin32Window owner)
        {
            // Empty-value refusal for the person name.
            string message = "氏名は空白にできません。";

            // OK-only warning.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW27 氏名読みは空白にできません。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW27_DisableEmptyNameKana(IWin32Window owner)
        {
            // Empty-value refusal for the person-name reading.
            string message = "氏名読みは空白にできません。";

            // OK-only warning.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW28 入力されたしおり名称はすでに登録されています。異なるしおり名称に変更してください。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW28_DuplicateBookmarkName(IWin32Window owner)
        {
            // Duplicate bookmark name: the first paragraph states the clash and the second asks
            // for a different name.
            string message = "入力されたしおり名称はすでに登録されています。\r\n\r\n異なるしおり名称に変更してください。";

            // OK-only; the rename is not performed or reverted here.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW29 しおりの空きが不足しているため、しおりの登録はできません。
        /// 不要なしおりを削除してください。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW29_BookmarkMakeLimitOver(IWin32Window owner)
        {
            // The blank line is added as a separate "\r\n\r\n" literal between the two sentences,
            // giving the same layout as an embedded pair.
            string message = "しおりの空きが不足しているため、しおりの登録はできません。" + "\r\n\r\n"
                           + "不要なしおりを削除してください。";

            // OK-only warning for a full bookmark store.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW30 入力されたマイリスト名称はすでに登録されています。異なるマイリスト名称に変更してください。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW30_DuplicateMyListName(IWin32Window owner)
        {
            // Duplicate my-list name, same two-paragraph layout as the bookmark version.
            string message = "入力されたマイリスト名称はすでに登録されています。\r\n\r\n異なるマイリスト名称に変更してください。";

            // OK-only warning.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW31 マイリストの空きが不足しているため、マイリストの登録はできません。
        /// 不要なマイリストを削除してください。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW31_MyListMakeLimitOver(IWin32Window owner)
        {
            // My-list counterpart of the full-store message, with the blank line at the end of the
            // first literal.
            string message = "マイリストの空きが不足しているため、マイリストの登録はできません。\r\n\r\n"
                           + "不要なマイリストを削除してください。";

            // OK-only warning.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW32 しおりが登録されていません。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW32_BookmarkNoEntry(IWin32Window owner)
        {
            // Shown when there is no bookmark at all to act on.
            string message = "しおりが登録されていません。";

            // OK-only warning.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW33 マイリストが登録されていません。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW33_MyListNoEntry(IWin32Window owner)
        {
            // My-list counterpart of the empty message above.
            string message = "マイリストが登録されていません。";

            // OK-only warning.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW34 コピー領域と貼付領域の形が違うため、貼り付けることができません。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW34_DisablePasteDifferentAreaForm(IWin32Window owner)
        {
            // Paste refusal when the copied and target ranges differ in shape, distinct from the
            // wrong-position refusal above.
            string message = "コピー領域と貼付領域の形が違うため、貼り付けることができません。";

            // OK-only warning.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW35 ファイル名は全角で入力してください。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW35_FileNameIncorrect(IWin32Window owner)
        {
            // Asks for full-width characters in a file name; the rule is only stated here, not
            // checked.
            string message = "ファイル名は全角で入力してください。";

            // OK-only warning.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW36 このフォルダには保存できません。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW36_FolderNotSave(IWin32Window owner)
        {
            // Fixed refusal text that names no folder.
            string message = "このフォルダには保存できません。";

            // OK-only warning.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW37 「裏面画像」は切り取りできません。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW37_DisableCutBackImageMark(IWin32Window owner)
        {
            // Cut refusal for the back-image column, the counterpart of its copy refusal above.
            string message = "「裏面画像」は切り取りできません。";

            // OK-only warning.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW38 「閲覧履歴」は切り取りできません。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW38_DisableCutViewHistoryDate(IWin32Window owner)
        {
            // Cut refusal for the view-history column, the counterpart of its copy refusal above.
            string message = "「閲覧履歴」は切り取りできません。";

            // OK-only warning.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW39 「倉庫設定」は切り取りできません。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW39_DisableCutWarehouseMark(IWin32Window owner)
        {
            // Cut refusal for the warehouse-setting column.
            string message = "「倉庫設定」は切り取りできません。";

            // OK-only warning.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW40 入力されたシリアル番号は無効です。シリアル番号を確認し、再入力してください。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW40_InputSerialNumberIncorrect(IWin32Window owner)
        {
            // Invalid serial number: the second paragraph asks the user to check it and enter it
            // again.
            string message = "入力されたシリアル番号は無効です。\r\n\r\nシリアル番号を確認し、再入力してください。";

            // OK-only; the caller handles re-entry.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW40 ファイル名が長すぎます。#～#文字以内で入力してください。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW40_FileNameMaxLengthOver(IWin32Window owner)
        {
            // The {0} slot is filled below with the literal 62, so the limit the user reads comes
            // only from that number. The text becomes "...62 文字以内で入力してください。"
            string message = "ファイル名が長すぎます。\r\n\r\n{0} 文字以内で入力してください。";

            // string.Format is given an int, which is formatted with the current culture; for 62
            // that is plainly "62".
            return System.Windows.Forms.MessageBox.Show(
                owner,
                string.Format(message, 62),
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW41 この文字はPITRECでは表示できません。（禁則文字リスト）」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW41_PitrecUnsupportedChars(IWin32Window owner, string unsupportedChars)
        {
            // {0} receives the caller's unsupportedChars text verbatim after a blank line. An
            // empty or null argument leaves that paragraph blank.
            string message = "この文字はPITRECでは表示できません。\r\n\r\n{0}";

            // OK-only warning; the list shown is whatever the caller built.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                string.Format(message, unsupportedChars),
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW42 取り込み必須項目が指定されていません。
        /// 会社名、会社名読み、氏名、氏名読みは必須項目です。
        /// 切り出し欄、取り除き欄の右にある、指定欄にそれぞれの項目名の入ったCSVカラム名を指定してください。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW42_Assignment(IWin32Window owner, string unsupportedChars)
        {
            // Despite the parameter name, this slot carries whatever explanatory text the caller
            // supplies, shown after a blank line below the fixed first sentence.
            string message = "取り込み必須項目が指定されていません。\r\n\r\n{0}";

            // Same formatting call as the PITREC character message, with OK and the Warning icon.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                string.Format(message, unsupportedChars),
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW43 エラーデータがあるため、取り込めません。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW43_ImportDataHasError(IWin32Window owner)
        {
            // Fixed refusal text that does not say which rows hold errors.
            string message = "エラーデータがあるため、取り込めません。";

            // OK-only warning; the import is not started by this method.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW44 取り込み可能なインポートデータ件数の上限は9,999件までです。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW44_ImportDataLimitOver(IWin32Window owner)
        {
            // The 9,999 limit appears only as text here; the method takes no count and does not
            // compare anything.
            string message = "取り込み可能なインポートデータ件数の上限は9,999件までです。";

            // OK-only warning.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 「MW45 指定されたフォルダ”＊”内に画像イメージファイルが見つかりませんでした。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowMW45_ImageFileNotFound(IWin32Window owner, string folderName)
        {
            // Unlike most folder messages here, {0} is wrapped in closing-style quotes ” on both
            // sides with no spaces around the name.
            string message = "指定されたフォルダ”{0}”内に画像イメージファイルが見つかりませんでした。";

            // string.Format inserts folderName; null gives an empty name between the quotes.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                string.Format(message, folderName),
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        #endregion

        #region エラーを通知するメッセージダイアログ

        /// <summary>
        /// 「ME01 名刺データの展開に失敗しました。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowME01_ExpandNameCardFailed(IWin32Window owner)
        {
            // First of the error messages, which all use the Error icon; this one has fixed text
            // with no file or folder named.
            string message = "名刺データの展開に失敗しました。";

            // OK-only error dialog; the failure itself is handled by the caller.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        /// <summary>
        /// 「ME02 名刺データの保存に失敗しました。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowME02_SaveNameCardFailed(IWin32Window owner)
        {
            // Save failure text with no cause or path included.
            string message = "名刺データの保存に失敗しました。";

            // OK-only error dialog.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        /// <summary>
        /// 「ME03 バックアップデータの作成に失敗しました。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowME03_MakeBackupFailed(IWin32Window owner)
        {
            // Backup creation failure text.
            string message = "バックアップデータの作成に失敗しました。";

            // OK-only error dialog.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        /// <summary>
        /// 「ME04 バックアップデータの展開に失敗しました。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowME04_ExpandBackupFailed(IWin32Window owner)
        {
            // Backup expansion failure, the counterpart of the name-card expansion failure above.
            string message = "バックアップデータの展開に失敗しました。";

            // OK-only error dialog.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        /// <summary>
        /// 「ME05 データ書き出しに失敗しました。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowME05_ExportDataFailed(IWin32Window owner)
        {
            // Export failure, the counterpart of the export-complete notice in the information
            // group.
            string message = "データ書き出しに失敗しました。";

            // OK-only error dialog.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        /// <summary>
        /// 「ME06 一時フォルダが削除できません。
        /// 本ソフトウェア終了後、手動にて削除してください。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowME06_DeleteTransactionFolderFailed(IWin32Window owner)
        {
            // The second paragraph tells the user to delete the temporary folder by hand after
            // exiting, since it could not be removed.
            string message = "一時フォルダが削除できません。\r\n\r\n本ソフトウェア終了後、手動にて削除してください。";

            // OK-only error dialog; no path is shown, so the user is not told where the folder is.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        /// <summary>
        /// 「ME07 “ファイル名”が開けません。（次処理選択肢説明）」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowME07_OpenNameCardFileFailed(IWin32Window owner, string fileName)
        {
            // After the file name, three instruction lines tie one action to each button of the
            // AbortRetryIgnore box: stop expansion, reopen the file, or skip it.
            string message = "“ {0} ”が開けません。\r\n\r\n"
                           + "名刺データの展開を中止する場合は「中止」を選択してください。\r\n"
                           + "このファイルをもう一度開く場合は「再試行」を選択してください。\r\n"
                           + "このファイルを無視する場合は「無視」を選択してください。";

            // The result is Abort, Retry or Ignore, and the text gives each its meaning, so a
            // caller's branches should follow that mapping. The close button is not offered for
            // this button set.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                string.Format(message, fileName),
                CommonConstants.ApplicationName,
                MessageBoxButtons.AbortRetryIgnore,
                MessageBoxIcon.Error);
        }

        /// <summary>
        /// 「ME08 名刺画像の取得に失敗しました。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowME08_ExtractNameCardImageFailed(IWin32Window owner)
        {
            // Fixed failure text for obtaining a card image.
            string message = "名刺画像の取得に失敗しました。";

            // OK-only error dialog.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        /// <summary>
        /// 「ME09 “# #”フォルダが見つからないため、保存できません。 （フォルダの表示から移動先のフォルダが作成した場合の対応）」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowME09_DirectoryNotFound(IWin32Window owner, string folderName)
        {
            // Three paragraphs: the missing folder name in {0}, a note that it may have been moved
            // or deleted, and a hint to choose the moved folder.
            string message = "“ {0} ”フォルダが見つからないため、保存できません。\r\n\r\n"
                           + "フォルダが移動・削除された可能性があります。\r\n\r\n"
                           + "フォルダを移動した場合、移動後のフォルダを選択してください。";

            // Formatting is applied to the whole concatenated text, so only the first literal's
            // {0} is filled.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                string.Format(message, folderName),
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        /// <summary>
        /// 「ME10 データ取り込みに失敗しました。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowME10_ImportFileFailed(IWin32Window owner)
        {
            // Import failure text with no file name, unlike the two file-specific import errors
            // below.
            string message = "データ取り込みに失敗しました。";

            // OK-only error dialog.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        /// <summary>
        /// 「ME11 名刺画像の変更に失敗しました。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowME11_SwapImageFailed(IWin32Window owner)
        {
            // Failure text for replacing a card image.
            string message = "名刺画像の変更に失敗しました。";

            // OK-only error dialog.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        /// <summary>
        /// 「ME12 表面画像の作成に失敗しました。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowME12_CreateSurfaceImageFailed(IWin32Window owner)
        {
            // Failure text for creating the front image.
            string message = "表面画像の作成に失敗しました。";

            // OK-only error dialog.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        /// <summary>
        /// 「ME13 裏面画像の作成に失敗しました。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowME13_CreateBackImageFailed(IWin32Window owner)
        {
            // Failure text for creating the back image.
            string message = "裏面画像の作成に失敗しました。";

            // OK-only error dialog.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                message,
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        /// <summary>
        /// 「ME14 “# #”フォルダが見つからないため、開くことができません。 （フォルダの表示から移動先のフォルダが作成した場合の対応）」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowME14_RecentDirectoryNotFound(IWin32Window owner, string folderName)
        {
            // Same three-paragraph text as the save-time missing-folder error, except the first
            // sentence says the folder cannot be opened.
            string message = "“ {0} ”フォルダが見つからないため、開くことができません。\r\n\r\n"
                           + "フォルダが移動・削除された可能性があります。\r\n\r\n"
                           + "フォルダを移動した場合、移動後のフォルダを選択してください。";

            // OK-only error dialog with the folder name inserted.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                string.Format(message, folderName),
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        /// <summary>
        /// 「ME16 取り込みファイル“（ファイル名）．csv”が開けません。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowME16_OpenImportFileFailed(IWin32Window owner, string fileName)
        {
            // {0} takes the import file name between full-width quotes and spaces; the extension
            // is whatever the caller includes.
            string message = "取り込みファイル“ {0} ”が開けません。";

            // OK-only error dialog.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                string.Format(message, fileName),
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        /// <summary>
        /// 「ME17 取り込みファイル“（ファイル名）．csv”に取り込み可能なデータがありません。」
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ユーザーが押下したメッセージボックスのボタン</returns>
        public static DialogResult ShowME17_NoDataInImportFileFailed(IWin32Window owner, string fileName)
        {
            // Reports an import file that opened but held no importable data, as distinct from the
            // open failure above.
            string message = "取り込みファイル“ {0} ”に取り込み可能なデータがありません。";

            // OK-only error dialog with the file name inserted.
            return System.Windows.Forms.MessageBox.Show(
                owner,
                string.Format(message, fileName),
                CommonConstants.ApplicationName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }
        /// <summary>
        /// 「原因不明のエラーが発生しました。」
        /// </summary>
        /// <param name="owner">所有者</param>
        public static DialogResult ShowMEXX_UnknownError(IWin32Window owner)
        {
            // The text is passed inline rather than through a local, but the caption, OK button
            // and Error icon match the other error dialogs.
            return System.Windows.Forms.MessageBox.Show(owner, "原因不明のエラーが発生しました。", CommonConstants.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        #endregion
    }
}

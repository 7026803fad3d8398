/*
 * Holds one name card record: the fields of a name card data file, values derived from them for
 * display, and state that is never saved. Each date is kept as six separate integers, with the
 * year stored relative to CommonConstants.BaseYear. ToDateTime rebuilds a DateTime from these
 * parts and turns any invalid combination into DateTime.MinValue, which the view history string
 * treats as no date. My list and bookmark entries are stored including deleted ones, and the Using
 * and String properties filter them by IsDeleted. CompareTo supplies the key used for duplicate
 * checks and sorting, Equals compares every file field, and Clone and CopyFrom copy records for
 * editing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using LansaNo.AldaVik.Data.Constants;

namespace LansaNo.AldaVik.Data
{
    /// <summary>
    /// 名刺データクラス
    /// </summary>
    public class NameCardData : EditDataBase
    {
        #region 公開プロパティの定義(名刺データファイルの項目)

        /// <summary>
        /// シリアル番号
        /// </summary>
        public string SerialNumber { get { return this.serialNumber; } set { this.serialNumber = value; } }

        /// <summary>
        /// メモ管理番号
        /// </summary>
        public int MemoNumber { get { return this.memoNumber; } set { this.memoNumber = value; } }

        /// <summary>
        /// スターマーク(1:有り 0:無し)
        /// </summary>
        public int StarMark { get { return this.starMark; } set { this.starMark = value; } }

        /// <summary>
        /// 倉庫フラグ(1:倉庫 0:活用)
        /// </summary>
        public int WarehouseMark { get { return this.warehouseMark; } set { this.warehouseMark = value; } }

        /// <summary>
        /// 前回閲覧情報 年(西暦-1900)
        /// </summary>
        public int ViewHistoryYear { get { return this.viewHistoryYear; } set { this.viewHistoryYear = value; } }

        /// <summary>
        /// 前回閲覧情報 月
        /// </summary>
        public int ViewHistoryMonth { get { return this.viewHistoryMonth; } set { this.viewHistoryMonth = value; } }

        /// <summary>
        /// 前回閲覧情報 日
        /// </summary>
        public int ViewHistoryDay { get { return this.viewHistoryDay; } set { this.viewHistoryDay = value; } }

        /// <summary>
        /// 前回閲覧情報 時
        /// </summary>
        public int ViewHistoryHour { get { return this.viewHistoryHour; } set { this.viewHistoryHour = value; } }

        /// <summary>
        /// 前回閲覧情報 分
        /// </summary>
        public int ViewHistoryMinute { get { return this.viewHistoryMinute; } set { this.viewHistoryMinute = value; } }

        /// <summary>
        /// 前回閲覧情報 秒
        /// </summary>
        public int ViewHistorySecond { get { return this.viewHistorySecond; } set { this.viewHistorySecond = value; } }

        /// <summary>
        /// 登録日情報 年(西暦-1900)
        /// </summary>
        public int BookingYear { get { return this.bookingYear; } set { this.bookingYear = value; } }

        /// <summary>
        /// 登録日情報 月
        /// </summary>
        public int BookingMonth { get { return this.bookingMonth; } set { this.bookingMonth = value; } }

        /// <summary>
        /// 登録日情報 日
        /// </summary>
        public int BookingDay { get { return this.bookingDay; } set { this.bookingDay = value; } }

        /// <summary>
        /// 登録日情報 時
        /// </summary>
        public int BookingHour { get { return this.bookingHour; } set { this.bookingHour = value; } }

        /// <summary>
        /// 登録日情報 分
        /// </summary>
        public int BookingMinute { get { return this.bookingMinute; } set { this.bookingMinute = value; } }

        /// <summary>
        /// 登録日情報 秒
        /// </summary>
        public int BookingSecond { get { return this.bookingSecond; } set { this.bookingSecond = value; } }

        /// <summary>
        /// 会社名
        /// </summary>
        public string CompanyName { get { return this.companyName; } set { this.companyName = value; } }

        /// <summary>
        /// 会社名読み
        /// </summary>
        public string CompanyNameKana { get { return this.companyNameKana; } set { this.companyNameKana = value; } }

        /// <summary>
        /// 氏名
        /// </summary>
        public string Name { get { return this.name; } set { this.name = value; } }

        /// <summary>
        /// 氏名読み
        /// </summary>
        public string NameKana { get { return this.nameKana; } set { this.nameKana = value; } }

        /// <summary>
        /// 小画像有無フラグ
        /// </summary>
        public int SmallImageMark { get { return this.smallImageMark; } set { this.smallImageMark = value; } }

        /// <summary>
        /// 中画像有無フラグ
        /// </summary>
        public int MiddleImageMark { get { return this.middleImageMark; } set { this.middleImageMark = value; } }

        /// <summary>
        /// 裏面画像有無フラグ(1:有り 0:無し)
        /// </summary>
        public int BackImageMark { get { return this.backImageMark; } set { this.backImageMark = value; } }

        /// <summary>
        /// 大画像有無フラグ
        /// </summary>
        public int LargeImageMark { get { return this.largeImageMark; } set { this.largeImageMark = value; } }

        /// <summary>
        /// マイリスト(削除済みを含む)
        /// </summary>
        public List<MyListData> MyList { get { return this.myList; } set { this.myList = value; } }

        /// <summary>
        /// しおり(削除済みを含む)
        /// </summary>
        public List<BookmarkData> Bookmark { get { return this.bookmark; } set { this.bookmark = value; } }

        /// <summary>
        /// メモ
        /// </summary>
        public string Memo { get { return this.memo; } set { this.memo = value; } }

        #endregion

        #region 公開プロパティの定義(派生項目)

        /// <summary>
        /// 使用中(未削除)のマイリスト
        /// </summary>
        public List<MyListData> UsingMyList
        {
            // Builds a new list on every call, so adding to or removing from the result leaves
            // myList unchanged; the entries themselves are the card's own instances, so editing
            // one edits the card.
            get
            {
                List<MyListData> usingList = new List<MyListData>();
                foreach (MyListData data in this.myList)
                {
                    if (!data.IsDeleted) { usingList.Add(data); }
                }
                return usingList;
            }
        }

        /// <summary>
        /// 使用中(未削除)のしおり
        /// </summary>
        public List<BookmarkData> UsingBookmark
        {
            // Filters the same way as UsingMyList: entries with IsDeleted set are skipped and the
            // stored order is kept.
            get
            {
                List<BookmarkData> usingList = new List<BookmarkData>();
                foreach (BookmarkData data in this.bookmark)
                {
                    if (!data.IsDeleted) { usingList.Add(data); }
                }
                return usingList;
            }
        }

        /// <summary>
        /// 登録日時(日付として正しくない場合はDateTime.MinValue)
        /// </summary>
        public DateTime BookingDate
        {
            // Invalid stored parts, such as month 0 or day 31 in a 30-day month, give
            // DateTime.MinValue here instead of an exception.
            get
            {
                return ToDateTime(this.bookingYear, this.bookingMonth, this.bookingDay,
                    this.bookingHour, this.bookingMinute, this.bookingSecond);
            }
            set
            {
                // Reverses the addition in ToDateTime, so a value set here reads back unchanged to
                // the second; milliseconds are dropped, and setting this does not raise
                // DataChanged.
                this.bookingYear = value.Year - CommonConstants.BaseYear;
                this.bookingMonth = value.Month;
                this.bookingDay = value.Day;
                this.bookingHour = value.Hour;
                this.bookingMinute = value.Minute;
                this.bookingSecond = value.Second;
            }
        }

        /// <summary>
        /// 登録日時の表示文字列
        /// </summary>
        public string BookingDateString
        {
            // An invalid booking date is not blanked out: DateTime.MinValue itself is formatted
            // with CommonConstants.DateFormat, unlike ViewHistoryDateString.
            get { return this.BookingDate.ToString(CommonConstants.DateFormat); }
        }

        /// <summary>
        /// 前回閲覧日時の表示文字列(閲覧日時がない場合は空文字列)
        /// </summary>
        public string ViewHistoryDateString
        {
            get
            {
                DateTime viewHistoryDate = ToDateTime(this.viewHistoryYear, this.viewHistoryMonth, this.viewHistoryDay,
                    this.viewHistoryHour, this.viewHistoryMinute, this.viewHistorySecond);
                // MinValue stands for both an unset and an invalid view history. A newly
                // constructed card has all six parts at 0, and month 0 fails the range check, so
                // the card shows an empty string.
                if (viewHistoryDate == DateTime.MinValue) { return string.Empty; }
                return viewHistoryDate.ToString(CommonConstants.DateFormat);
            }
        }

        /// <summary>
        /// しおり文字列(使用中のしおり名を':'で連結)
        /// 取得時にしおり文字列キャッシュを更新する。
        /// </summary>
        public string BookmarkString
        {
            // Joins the names of non-deleted bookmarks in list order. For example, names A and B
            // give "A:B", and no entries give an empty string.
            get
            {
                List<string> names = new List<string>();
                foreach (BookmarkData data in this.UsingBookmark) { names.Add(data.Name); }
                // Reading this property is the only code path shown that refreshes the cache. The
                // cache keeps its last value until the next read or a direct set, even if the
                // bookmarks change in between.
                this.bookmarkStringCache = string.Join(":", names.ToArray());
                return this.bookmarkStringCache;
            }
        }

        /// <summary>
        /// マイリスト文字列(使用中のマイリスト名を':'で連結)
        /// 取得時にマイリスト文字列キャッシュを更新する。
        /// </summary>
        public string MyListString
        {
            get
            {
                List<string> names = new List<string>();
                foreach (MyListData data in this.UsingMyList) { names.Add(data.Name); }
                // As with BookmarkString, the cache is only as current as the last read of this
                // property or the last direct set of MyListStringCache.
                this.myListStringCache = string.Join(":", names.ToArray());
                return this.myListStringCache;
            }
        }

        /// <summary>
        /// しおり文字列キャッシュ(並び替え用)
        /// </summary>
        public string BookmarkStringCache { get { return this.bookmarkStringCache; } set { this.bookmarkStringCache = value; } }

        /// <summary>
        /// マイリスト文字列キャッシュ(並び替え用)
        /// </summary>
        public string MyListStringCache { get { return this.myListStringCache; } set { this.myListStringCache = value; } }

        /// <summary>
        /// スターマークの表示文字列
        /// </summary>
        public string StarMarkString
        {
            // Only a value equal to CommonConstants.OnMark counts as on; any other stored value,
            // not just 0, shows the off string.
            get { return (this.starMark == CommonConstants.OnMark) ? CommonConstants.StarMarkOnString : CommonConstants.StarMarkOffString; }
        }

        /// <summary>
        /// 倉庫フラグの表示文字列
        /// </summary>
        public string WarehouseMarkString
        {
            // Same rule as StarMarkString: only OnMark shows as on.
            get { return (this.warehouseMark == CommonConstants.OnMark) ? CommonConstants.WarehouseMarkOnString : CommonConstants.WarehouseMarkOffString; }
        }

        /// <summary>
        /// 裏面画像有無フラグの表示文字列
        /// </summary>
        public string BackImageMarkString
        {
            // Same rule again: any value other than OnMark shows the off string.
            get { return (this.backImageMark == CommonConstants.OnMark) ? CommonConstants.BackImageMarkOnString : CommonConstants.BackImageMarkOffString; }
        }

        /// <summary>
        /// スターマークの表示画像
        /// </summary>
        public Image StarMarkImage
        {
            get
            {
                // Returns project resource images; as in StarMarkString, any value other than
                // OnMark selects the no-star image.
                if (this.starMark == CommonConstants.OnMark)
                {
                    return global::LansaNo.AldaVik.Properties.Resources.starMarkImage;
                }
                return global::LansaNo.AldaVik.Properties.Resources.noStarMarkImage;
            }
        }

        #endregion

        #region 公開プロパティの定義(ファイルに保存しない項目)

        /// <summary>
        /// 表示上の連番
        /// </summary>
        public int Number { get { return this.number; } set { this.number = value; } }

        /// <summary>
        /// 選択状態
        /// </summary>
        public bool Checked { get { return this.@checked; } set { this.@checked = value; } }

        /// <summary>
        /// 表示状態(抽出結果)
        /// </summary>
        public bool Visible { get { return this.visible; } set { this.visible = value; } }

        /// <summary>
        /// 名刺データファイル名
        /// </summary>
        public string FileName { get { return this.fileName; } set { this.fileName = value; } }

        /// <summary>
        /// 表面画像ファイル名(取込・出力用)
        /// </summary>
        public string FrontImageFileName { get { return this.frontImageFileName; } set { this.frontImageFileName = value; } }

        /// <summary>
        /// 裏面画像ファイル名(取込・出力用)
        /// </summary>
        public string BackImageFileName { get { return this.backImageFileName; } set { this.backImageFileName = value; } }

        #endregion

        #region フィールド

        private string serialNumber;
        private int memoNumber;
        private int starMark;
        private int warehouseMark;
        /// <summary>
        /// The six view history and six booking fields hold date parts as they appear in the file.
        /// Years are stored relative to CommonConstants.BaseYear, and BookingDate,
        /// ViewHistoryDateString and Equals read these fields directly.
        /// </summary>
        private int viewHistoryYear;
        private int viewHistoryMonth;
        private int viewHistoryDay;
        private int viewHistoryHour;
        private int viewHistoryMinute;
        private int viewHistorySecond;
        private int bookingYear;
        private int bookingMonth;
        private int bookingDay;
        private int bookingHour;
        private int bookingMinute;
        private int bookingSecond;
        private string companyName;
        private string companyNameKana;
        private string name;
        private string nameKana;
        private int smallImageMark;
        private int middleImageMark;
        private int backImageMark;
        private int largeImageMark;
        private List<MyListData> myList;
        private List<BookmarkData> bookmark;
        private string memo;
        /// <summary>
        /// These caches are written only by the BookmarkString and MyListString getters and by
        /// their own setters; Equals does not compare them and CopyFrom does not copy them.
        /// </summary>
        private string bookmarkStringCache;
        private string myListStringCache;
        /// <summary>
        /// The fields from here down are display and import/export state. Equals sees only
        /// fileName, through CompareTo, and CopyFrom copies only fileName.
        /// </summary>
        private int number;
        private bool @checked;
        private bool visible;
        private string fileName;
        private string frontImageFileName;
        private string backImageFileName;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NameCardData()
        {
            // Strings and both lists start empty rather than null, so the Using, String and
            // comparison members work on a new instance; integer marks and date parts stay at 0.
            this.serialNumber = string.Empty;
            this.companyName = string.Empty;
            this.companyNameKana = string.Empty;
            this.name = string.Empty;
            this.nameKana = string.Empty;
            this.myList = new List<MyListData>();
            this.bookmark = new List<BookmarkData>();
            this.memo = string.Empty;
            this.bookmarkStringCache = string.Empty;
            this.myListStringCache = string.Empty;
            // New data starts visible until a filter sets Visible to false; Checked starts false
            // and Number starts at 0.
            this.visible = true;
            this.fileName = string.Empty;
            this.frontImageFileName = string.Empty;
            this.backImageFileName = string.Empty;
        }

        #endregion

        #region 公開メソッドの定義

        /// <summary>
        /// データの比較を行なう(管理番号順：メモ管理番号、シリアル番号、ファイル名)
        /// </summary>
        public override int CompareTo(object obj)
        {
            // Orders by MemoNumber, then SerialNumber, then FileName, comparing strings ordinally
            // by character code rather than by culture. EditTableBase.Contains uses a zero result
            // to treat two cards as the same record.
            NameCardData data = obj as NameCardData;
            // Anything that is not a NameCardData, null included, gives -1, so this instance is
            // reported as ordering before it.
            if (data == null) { return -1; }

            int compareResult = this.MemoNumber.CompareTo(data.MemoNumber);
            if (compareResult != 0) { return compareResult; }

            // Example: both cards have MemoNumber 5 and serials "A10" and "A9". The first
            // difference is '1' against '9', which is negative, so "A10" sorts first.
            compareResult = string.CompareOrdinal(this.SerialNumber, data.SerialNumber);
            if (compareResult != 0) { return compareResult; }

            // FileName is the last tie-breaker, so cards with equal memo number and serial but
            // different files stay distinct; only all three equal gives 0.
            compareResult = string.CompareOrdinal(this.FileName, data.FileName);
            if (compareResult != 0) { return compareResult; }

            return 0;
        }

        /// <summary>
        /// データの比較を行なう
        /// </summary>
        public bool Equals(NameCardData obj)
        {
            // Compares every field that belongs to the file, but none of the display state. Text
            // fields are compared with != as exact, case-sensitive string values.
            if (obj == null) { return false; }
            if (this.CompareTo(obj) != 0) { return false; }
            // A copy that differs only in IsDeleted or InternalId counts as unequal.
            if (this.IsDeleted != obj.IsDeleted) { return false; }
            if (this.InternalId != obj.InternalId) { return false; }
            if (this.StarMark != obj.StarMark) { return false; }
            if (this.WarehouseMark != obj.WarehouseMark) { return false; }
            if (this.ViewHistoryYear != obj.ViewHistoryYear) { return false; }
            if (this.ViewHistoryMonth != obj.ViewHistoryMonth) { return false; }
            if (this.ViewHistoryDay != obj.ViewHistoryDay) { return false; }
            if (this.ViewHistoryHour != obj.ViewHistoryHour) { return false; }
            if (this.ViewHistoryMinute != obj.ViewHistoryMinute) { return false; }
            if (this.ViewHistorySecond != obj.ViewHistorySecond) { return false; }
            if (this.BookingYear != obj.BookingYear) { return false; }
            if (this.BookingMonth != obj.BookingMonth) { return false; }
            if (this.BookingDay != obj.BookingDay) { return false; }
            if (this.BookingHour != obj.BookingHour) { return false; }
            if (this.BookingMinute != obj.BookingMinute) { return false; }
            if (this.BookingSecond != obj.BookingSecond) { return false; }
            if (this.CompanyName != obj.CompanyName) { return false; }
            if (this.CompanyNameKana != obj.CompanyNameKana) { return false; }
            if (this.Name != obj.Name) { return false; }
            if (this.NameKana != obj.NameKana) { return false; }
            if (this.SmallImageMark != obj.SmallImageMark) { return false; }
            if (this.MiddleImageMark != obj.MiddleImageMark) { return false; }
            if (this.BackImageMark != obj.BackImageMark) { return false; }
            if (this.LargeImageMark != obj.LargeImageMark) { return false; }
            if (this.Memo != obj.Memo) { return false; }
            // Entries are compared pairwise by position with their own CompareTo, deleted ones
            // included. The same entries in a different order, or one extra deleted entry, make
            // the records unequal.
            if (this.MyList.Count != obj.MyList.Count) { return false; }
            for (int i = 0; i < this.MyList.Count; i++)
            {
                if (this.MyList[i].CompareTo(obj.MyList[i]) != 0) { return false; }
            }
            if (this.Bookmark.Count != obj.Bookmark.Count) { return false; }
            for (int i = 0; i < this.Bookmark.Count; i++)
            {
                if (this.Bookmark[i].CompareTo(obj.Bookmark[i]) != 0) { return false; }
            }
            return true;
        }

        /// <summary>
        /// ディープコピーを行なう(マイリスト・しおりのリストは複製し、要素は共有する)
        /// </summary>
        public override object Clone()
        {
            // MemberwiseClone copies every field, including display state, caches and InternalId,
            // so the clone compares equal to the original under both CompareTo and Equals.
            NameCardData data = this.MemberwiseClone() as NameCardData;
            // Adding, removing or reordering entries in the clone's lists leaves the original's
            // lists unaffected. Changing a field of a shared entry, such as its IsDeleted flag,
            // shows in both.
            data.myList = new List<MyListData>(this.myList);
            data.bookmark = new List<BookmarkData>(this.bookmark);
            return data;
        }

        /// <summary>
        /// 指定したデータのデータベース項目をコピーする
        /// </summary>
        /// <param name="data">コピー元データ</param>
        public override void CopyFrom(EditDataBase data)
        {
            NameCardData nameCardData = data as NameCardData;
            // Null or any other EditDataBase type throws ArgumentException before any field is
            // written, so a failed call leaves this instance untouched.
            if (nameCardData == null) { throw new ArgumentException(); }

            this.SerialNumber = nameCardData.SerialNumber;
            this.MemoNumber = nameCardData.MemoNumber;
            this.StarMark = nameCardData.StarMark;
            this.WarehouseMark = nameCardData.WarehouseMark;
            this.ViewHistoryYear = nameCardData.ViewHistoryYear;
            this.ViewHistoryMonth = nameCardData.ViewHistoryMonth;
            this.ViewHistoryDay = nameCardData.ViewHistoryDay;
            this.ViewHistoryHour = nameCardData.ViewHistoryHour;
            this.ViewHistoryMinute = nameCardData.ViewHistoryMinute;
            this.ViewHistorySecond = nameCardData.ViewHistorySecond;
            this.BookingYear = nameCardData.BookingYear;
            this.BookingMonth = nameCardData.BookingMonth;
            this.BookingDay = nameCardData.BookingDay;
            this.BookingHour = nameCardData.BookingHour;
            this.BookingMinute = nameCardData.BookingMinute;
            this.BookingSecond = nameCardData.BookingSecond;
            this.CompanyName = nameCardData.CompanyName;
            this.CompanyNameKana = nameCardData.CompanyNameKana;
            this.Name = nameCardData.Name;
            this.NameKana = nameCardData.NameKana;
            this.SmallImageMark = nameCardData.SmallImageMark;
            this.MiddleImageMark = nameCardData.MiddleImageMark;
            this.BackImageMark = nameCardData.BackImageMark;
            this.LargeImageMark = nameCardData.LargeImageMark;
            // The lists are copied the same way as in Clone: new list objects holding the source's
            // entry instances.
            this.MyList = new List<MyListData>(nameCardData.MyList);
            this.Bookmark = new List<BookmarkData>(nameCardData.Bookmark);
            this.Memo = nameCardData.Memo;
            // Number, Checked, Visible, the string caches and the image file names are not copied,
            // so the target keeps its own display and import/export state.
            this.FileName = nameCardData.FileName;
            this.IsDeleted = nameCardData.IsDeleted;
            // InternalId is copied too, so afterwards this instance carries the source's identity
            // and Equals reports the two as equal.
            this.InternalId = nameCardData.InternalId;
        }

        #endregion

        #region 内部メソッドの定義

        /// <summary>
        /// 年(西暦-1900)・月・日・時・分・秒から日時を作成する
        /// </summary>
        /// <returns>日時(日付として正しくない場合はDateTime.MinValue)</returns>
        private static DateTime ToDateTime(int year, int month, int day, int hour, int minute, int second)
        {
            // Order matters here. Year and month are checked before DateTime.DaysInMonth, which
            // throws for a month outside 1 to 12 or a year outside 1 to 9999. Every part is
            // checked before the DateTime constructor runs, so no input makes this method throw.
            year += CommonConstants.BaseYear;
            if ((year < 1) || (9999 < year) || (month < 1) || (12 < month)) { return DateTime.MinValue; }
            // Example: month 2 with day 30 fails because DaysInMonth returns at most 29, and month
            // 4 with day 31 fails against 30.
            if ((day < 1) || (DateTime.DaysInMonth(year, month) < day)) { return DateTime.MinValue; }
            // A second value of 60 is rejected as well, so it also yields MinValue.
            if ((hour < 0) || (23 < hour) || (minute < 0) || (59 < minute) || (second < 0) || (59 < second)) { return DateTime.MinValue; }
            return new DateTime(year, month, day, hour, minute, second);
        }

        #endregion
    }
}

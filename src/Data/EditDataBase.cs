/*
 * Abstract editable record base that adds an internal id (starts at 0), a deleted flag (starts
 * false) and an abstract CopyFrom that each subclass implements.
 */
namespace LansaNo.AldaVik.Data {
	public abstract class EditDataBase : DataBase {
		private long internalId;
		private bool isDeleted;

		public EditDataBase() {
			this.internalId = 0;
			this.isDeleted = false;
		}

		public long InternalId {
			get {
				return this.internalId;
			}
			set {
				this.internalId = value;
			}
		}

		public bool IsDeleted {
			get {
				return this.isDeleted;
			}
			set {
				this.isDeleted = value;
			}
		}

		public abstract void CopyFrom(EditDataBase data);
	}
}

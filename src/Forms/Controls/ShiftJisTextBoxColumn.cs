/*
 * Defines a DataGridView column whose cells must be ShiftJisTextBoxCell. It carries the editing
 * settings: accepted key kind, Shift-JIS length limit, number of visible lines and scroll-bar
 * visibility. The constructor assigns defaults that match the DefaultValue attributes. Clone
 * copies all four settings to the new column.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace LansaNo.AldaVik.Forms.Controls
{
	public class ShiftJisTextBoxColumn : DataGridViewColumn
	{
		private IContainer components;

		private int shiftJisMaxLength;

		private AcceptKeys acceptKeys;

		private int displayLineCount;

		private bool showScrollBar;

		public override DataGridViewCell CellTemplate
		{
			get
			{
				return base.CellTemplate;
			}
			set
			{
				// Null is let through, and any other cell type throws.
				if (value != null && !(value is ShiftJisTextBoxCell))
				{
					throw new InvalidCastException("ShiftJisTextBoxCellを指定してください。");
				}
				base.CellTemplate = value;
			}
		}

		[DefaultValue(LansaNo.AldaVik.Forms.Controls.AcceptKeys.NumberOnly)]
		[Category("動作")]
		[Description("入力を許可するキーの種類です。")]
		public AcceptKeys AcceptKeys
		{
			get
			{
				return this.acceptKeys;
			}
			set
			{
				this.acceptKeys = value;
			}
		}

		[DefaultValue(2)]
		[Category("表示")]
		[Description("編集時に表示する行数を指定します。")]
		public int DisplayLineCount
		{
			get
			{
				return this.displayLineCount;
			}
			// Clamps the value into the range 1 to 10: for example, 0 or -3 is stored as 1, 15 as
			// 10, and 4 stays 4.
			set
			{
				if (value < 1)
				{
					this.displayLineCount = 1;
					return;
				}
				if (value > 10)
				{
					this.displayLineCount = 10;
					return;
				}
				this.displayLineCount = value;
			}
		}

		[Category("表示")]
		[DefaultValue(false)]
		[Description("スクロールバーを表示するかどうかを指定します。")]
		public bool ShowScrollBar
		{
			get
			{
				return this.showScrollBar;
			}
			set
			{
				this.showScrollBar = value;
			}
		}

		[DefaultValue(65535)]
		[Category("動作")]
		[Description("ShiftJISエンコーディングで入力できる最大文字数を指定します。")]
		public virtual int ShiftJisMaxLength
		{
			get
			{
				return this.shiftJisMaxLength;
			}
			set
			{
				this.shiftJisMaxLength = value;
			}
		}

		public ShiftJisTextBoxColumn() : base(new ShiftJisTextBoxCell())
		{
			this.InitializeComponent();
			// These values match the DefaultValue attributes. ShowScrollBar keeps the field
			// default false, which matches its attribute.
			this.ShiftJisMaxLength = 65535;
			this.AcceptKeys = LansaNo.AldaVik.Forms.Controls.AcceptKeys.NumberOnly;
			// The value goes through the clamping setter.
			this.DisplayLineCount = 2;
		}

		public override object Clone()
		{
			ShiftJisTextBoxColumn shiftJisTextBoxColumn = (ShiftJisTextBoxColumn)base.Clone();
			// Properties are copied through their setters, so DisplayLineCount is clamped again,
			// which leaves a value already in range unchanged.
			shiftJisTextBoxColumn.ShiftJisMaxLength = this.ShiftJisMaxLength;
			shiftJisTextBoxColumn.AcceptKeys = this.AcceptKeys;
			shiftJisTextBoxColumn.DisplayLineCount = this.DisplayLineCount;
			shiftJisTextBoxColumn.ShowScrollBar = this.ShowScrollBar;
			return shiftJisTextBoxColumn;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}

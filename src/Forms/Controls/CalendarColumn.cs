/*
 * Defines a DataGridView column that accepts only CalendarCell templates and stores a minimum and
 * a maximum selectable date. Clone copies both bounds, and Dispose releases the component
 * container created in InitializeComponent.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace LansaNo.AldaVik.Forms.Controls
{
	public class CalendarColumn : DataGridViewColumn
	{
		private DateTime maxDate;

		private DateTime minDate;

		private IContainer components;

		public override DataGridViewCell CellTemplate
		{
			get
			{
				return base.CellTemplate;
			}
			set
			{
				// A null template is allowed, but any other cell type is rejected.
				if (value != null && !(value is CalendarCell))
				{
					throw new InvalidCastException("CalendarCellを指定してください。");
				}
				base.CellTemplate = value;
			}
		}

		[Category("動作")]
		[Description("選択可能な日付の最大値。")]
		public DateTime MaxDate
		{
			get
			{
				return this.maxDate;
			}
			set
			{
				this.maxDate = value;
			}
		}

		[Category("動作")]
		[Description("選択可能な日付の最小値。")]
		public DateTime MinDate
		{
			get
			{
				return this.minDate;
			}
			set
			{
				this.minDate = value;
			}
		}

		/// <summary>
		/// MaxDate and MinDate are not set here, so both start at the default DateTime value.
		/// </summary>
		public CalendarColumn() : base(new CalendarCell())
		{
			this.InitializeComponent();
		}

		public override object Clone()
		{
			CalendarColumn calendarColumn = (CalendarColumn)base.Clone();
			// The cast base.Clone result is a new CalendarColumn, and these bounds are copied onto
			// it explicitly.
			calendarColumn.MaxDate = this.MaxDate;
			calendarColumn.MinDate = this.MinDate;
			return calendarColumn;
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

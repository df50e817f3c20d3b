using System.Collections.Generic;
using System.Windows.Forms;

namespace ChargerStudio
{
	/// <summary>
	/// The form's grids. The code writes into the new-row placeholder (Rows[n] after n added
	/// rows) and reads it back, but a DataGridView cell of the new row gives DefaultNewRowValue
	/// instead of what was written, and the placeholder is made anew when the grid is bound or
	/// shown. Here the grid keeps what was written into its placeholder until Rows.Clear.
	/// </summary>
	public class NewRowGrid : DataGridView
	{
		private Dictionary<int, object> newRow = new Dictionary<int, object>();

		protected override DataGridViewRowCollection CreateRowsInstance()
		{
			return new ClearingRows(this);
		}

		protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
		{
			if (!(e.Column.CellTemplate is KeptCell)) e.Column.CellTemplate = new KeptCell();
			base.OnColumnAdded(e);
		}

		private class ClearingRows : DataGridViewRowCollection
		{
			private NewRowGrid grid;

			public ClearingRows(NewRowGrid grid) : base(grid)
			{
				this.grid = grid;
			}

			public override void Clear()
			{
				grid.newRow.Clear();
				base.Clear();
			}
		}

		private class KeptCell : DataGridViewTextBoxCell
		{
			public override object DefaultNewRowValue
			{
				get
				{
					object value = null;
					NewRowGrid grid = DataGridView as NewRowGrid;
					if (grid != null) grid.newRow.TryGetValue(ColumnIndex, out value);
					return value;
				}
			}

			protected override bool SetValue(int rowIndex, object value)
			{
				NewRowGrid grid = DataGridView as NewRowGrid;
				if (grid != null && rowIndex == grid.NewRowIndex)
				{
					grid.newRow[ColumnIndex] = value;
					grid.InvalidateCell(ColumnIndex, rowIndex);
				}
				return base.SetValue(rowIndex, value);
			}
		}
	}
}

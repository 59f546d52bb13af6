namespace wallstat1
{
	public partial class contents
	{
		/// <summary>State of the Excel report writer: the sheet and its row counters.</summary>
		public struct excel_writer
		{
			public Microsoft.Office.Interop.Excel.Worksheet xlSheet;
			public int currentRow;
			public int pageRow;
		}
	}
}

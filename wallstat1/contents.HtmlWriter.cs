using System.IO;
namespace wallstat1
{
	public partial class contents
	{
		/// <summary>State of the HTML report writers: the open file and the table being filled.</summary>
		public struct html_writer
		{
			public StreamWriter writer;
			public string[,] dataset;
		}
	}
}

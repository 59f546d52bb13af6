using System.Windows.Forms;
namespace wallstat1 {
	/// <summary>The window calc's button1 shows; calc uses nothing of it but Show.</summary>
	public partial class file_name : Form {
	}
}

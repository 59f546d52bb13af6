// Stand-in for the Office core interop assembly (office.dll), written from its callers in this
// repository: only the tri-state flags that Shapes.AddPicture takes.
namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0,
        msoCTrue = 1,
    }
}

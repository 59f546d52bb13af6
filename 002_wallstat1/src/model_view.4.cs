using System.Drawing;
using GLSharp;
namespace wallstat1
{
	public partial class model_view : GLSharp.Scene
	{
		float[] mat_diffuse, mat_diffuse_line, mat_diffuse_red, mat_diffuse_trans, mat_diffuse_yellow, mat_shininess, mat_specular;
		double lx, mx, nx, ly, my, ny, lz, mz, nz, b, h, aspectRatio, norm;
		BitmapGlyphFont LabelFont;
		BitmapTextLabel bitmapTextLabel;
		Mesh quad;
		Material[] testMaterial;
		Point lastPos;
	}
}

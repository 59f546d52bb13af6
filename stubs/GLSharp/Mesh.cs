// Stand-in for the GLSharp library (meshes and materials), written from model_view's calls
// (wallstat1/model_view.OverlayShapesAndMouse.cs Draw2D badges).
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using OpenTK.Graphics.OpenGL;

namespace GLSharp
{
	/// <summary>One polygon of a Mesh: indices into Mesh.Vertexes, per-corner uv, index into Mesh.Materials.</summary>
	public class Primitive
	{
		public int material;
		public int[] vertexIndex;
		public float[][] uv;
	}

	public class Material
	{
		// GL texture per image, shared by all Materials: model_view creates a Material every frame.
		static readonly Dictionary<Image, int> textures = new Dictionary<Image, int>();

		public readonly string Name;
		public readonly Color Color;
		public readonly float Opacity;
		public readonly Image Texture;

		public Material(string name, Color color, float opacity, Image texture)
		{
			Name = name;
			Color = color;
			Opacity = opacity;
			Texture = texture;
		}

		/// <summary>Sets colour and texture state; the texture is uploaded on first use.</summary>
		internal void Apply()
		{
			float[] rgba = { Color.R / 255f, Color.G / 255f, Color.B / 255f, Opacity };
			GL.Color4(rgba);
			GL.Material(MaterialFace.FrontAndBack, MaterialParameter.AmbientAndDiffuse, rgba);
			if (Texture == null) { GL.Disable(EnableCap.Texture2D); return; }
			int id;
			if (!textures.TryGetValue(Texture, out id))
			{
				id = GL.GenTexture();
				GL.BindTexture(TextureTarget.Texture2D, id);
				using (Bitmap bmp = new Bitmap(Texture))
				{
					BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
					GL.PixelStore(PixelStoreParameter.UnpackAlignment, 4);
					GL.TexImage2D(TextureTarget.Texture2D, 0, PixelInternalFormat.Rgba, bmp.Width, bmp.Height, 0, OpenTK.Graphics.OpenGL.PixelFormat.Bgra, PixelType.UnsignedByte, data.Scan0);
					bmp.UnlockBits(data);
				}
				GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (int)TextureMinFilter.Linear);
				GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (int)TextureMagFilter.Linear);
				textures[Texture] = id;
			}
			GL.Enable(EnableCap.Texture2D);
			GL.BindTexture(TextureTarget.Texture2D, id);
			GL.TexEnv(TextureEnvTarget.TextureEnv, TextureEnvParameter.TextureEnvMode, (int)TextureEnvMode.Replace);
		}
	}

	public class Mesh
	{
		public List<float[]> Vertexes = new List<float[]>();
		public List<Material> Materials = new List<Material>();
		public List<Primitive> Primitives = new List<Primitive>();
		List<float[]> normals;  // one face normal per primitive

		/// <summary>Computes a face normal for every primitive (Newell's method).</summary>
		public void GenNormals()
		{
			normals = new List<float[]>();
			foreach (Primitive p in Primitives)
			{
				float[] n = new float[3];
				for (int i = 0; i < p.vertexIndex.Length; i++)
				{
					float[] a = Vertexes[p.vertexIndex[i]], b = Vertexes[p.vertexIndex[(i + 1) % p.vertexIndex.Length]];
					n[0] += (a[1] - b[1]) * (a[2] + b[2]);
					n[1] += (a[2] - b[2]) * (a[0] + b[0]);
					n[2] += (a[0] - b[0]) * (a[1] + b[1]);
				}
				float len = (float)System.Math.Sqrt(n[0] * n[0] + n[1] * n[1] + n[2] * n[2]);
				if (len > 0) { n[0] /= len; n[1] /= len; n[2] /= len; }
				normals.Add(n);
			}
		}

		/// <summary>Draws every primitive as a polygon with its material; GL state is restored afterwards.</summary>
		public void Draw(RenderingParams renderingParams)
		{
			GL.PushAttrib(AttribMask.EnableBit | AttribMask.LightingBit | AttribMask.TextureBit | AttribMask.CurrentBit);
			for (int k = 0; k < Primitives.Count; k++)
			{
				Primitive p = Primitives[k];
				if (p.material >= 0 && p.material < Materials.Count) Materials[p.material].Apply();
				GL.Begin(PrimitiveType.Polygon);
				if (normals != null && k < normals.Count) GL.Normal3(normals[k]);
				for (int i = 0; i < p.vertexIndex.Length; i++)
				{
					// Image rows are uploaded top-down, so v is flipped to keep uv (0,0) at the image's bottom left.
					if (p.uv != null) GL.TexCoord2(p.uv[i][0], 1 - p.uv[i][1]);
					GL.Vertex3(Vertexes[p.vertexIndex[i]]);
				}
				GL.End();
			}
			GL.PopAttrib();
		}
	}
}

// Stand-in for the GLSharp library (bitmap text labels), written from model_view's calls
// (wallstat1/model_view.OverlayShapesAndMouse.cs Draw2D/Text2D).
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using OpenTK.Graphics.OpenGL;

namespace GLSharp
{
	public enum AntiAliasFormat { ClearType, WindowsGDI }

	/// <summary>Which corner of the label sits at the raster position.</summary>
	public enum TextLayout { BottomLeft }

	public class BitmapGlyphFont
	{
		public readonly Font Font;
		public readonly AntiAliasFormat AntiAlias;
		public readonly Color Color;

		public BitmapGlyphFont(Font font, AntiAliasFormat antiAlias, Color color)
		{
			Font = font;
			AntiAlias = antiAlias;
			Color = color;
		}

		internal string Key => Font.Name + "|" + Font.SizeInPoints + "|" + Font.Style + "|" + AntiAlias + "|" + Color.ToArgb();
	}

	/// <summary>Cache of rendered labels (BGRA rows bottom-up, as DrawPixels wants them), keyed by font and text.</summary>
	public class BitmapGlyphDictionary
	{
		internal readonly Dictionary<string, BitmapTextLabel.Pixels> Labels = new Dictionary<string, BitmapTextLabel.Pixels>();
	}

	public class BitmapTextLabel
	{
		internal class Pixels { public int Width, Height; public byte[] Bgra; }

		readonly Pixels pixels;
		readonly int offsetX, offsetY;

		/// <summary>Renders text with GDI+ (or takes it from the dictionary); offsetX/Y move it in pixels from the raster position.</summary>
		public BitmapTextLabel(string text, BitmapGlyphFont font, TextLayout layout, int offsetX, int offsetY, BitmapGlyphDictionary dictionary)
		{
			this.offsetX = offsetX;
			this.offsetY = offsetY;
			string key = font.Key + "|" + text;
			if (dictionary.Labels.TryGetValue(key, out pixels)) return;
			pixels = Render(text ?? "", font);
			dictionary.Labels[key] = pixels;
		}

		static Pixels Render(string text, BitmapGlyphFont font)
		{
			SizeF size;
			using (Bitmap probe = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(probe))
				size = g.MeasureString(text, font.Font);
			Pixels p = new Pixels { Width = System.Math.Max(1, (int)System.Math.Ceiling(size.Width)), Height = System.Math.Max(1, (int)System.Math.Ceiling(size.Height)) };
			p.Bgra = new byte[p.Width * p.Height * 4];
			using (Bitmap bmp = new Bitmap(p.Width, p.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
			{
				using (Graphics g = Graphics.FromImage(bmp))
				using (Brush brush = new SolidBrush(font.Color))
				{
					g.Clear(Color.Transparent);
					g.TextRenderingHint = font.AntiAlias == AntiAliasFormat.ClearType ? TextRenderingHint.AntiAliasGridFit : TextRenderingHint.SingleBitPerPixelGridFit;
					g.DrawString(text, font.Font, brush, 0, 0);
				}
				BitmapData data = bmp.LockBits(new Rectangle(0, 0, p.Width, p.Height), ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
				int row = p.Width * 4;
				for (int y = 0; y < p.Height; y++)  // GDI+ rows run top-down, DrawPixels bottom-up
					System.Runtime.InteropServices.Marshal.Copy(data.Scan0 + y * data.Stride, p.Bgra, (p.Height - 1 - y) * row, row);
				bmp.UnlockBits(data);
			}
			return p;
		}

		/// <summary>Draws the label with its bottom-left corner at the current raster position.</summary>
		public void Draw()
		{
			GL.PushAttrib(AttribMask.EnableBit | AttribMask.ColorBufferBit | AttribMask.PixelModeBit);
			GL.Disable(EnableCap.Lighting);
			GL.Disable(EnableCap.Texture2D);
			GL.Disable(EnableCap.DepthTest);
			GL.Enable(EnableCap.Blend);
			GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
			GL.PixelStore(PixelStoreParameter.UnpackAlignment, 4);
			if (offsetX != 0 || offsetY != 0) GL.Bitmap(0, 0, 0, 0, offsetX, offsetY, new byte[1]);
			GL.DrawPixels(pixels.Width, pixels.Height, OpenTK.Graphics.OpenGL.PixelFormat.Bgra, PixelType.UnsignedByte, pixels.Bgra);
			if (offsetX != 0 || offsetY != 0) GL.Bitmap(0, 0, 0, 0, -offsetX, -offsetY, new byte[1]);
			GL.PopAttrib();
		}
	}
}

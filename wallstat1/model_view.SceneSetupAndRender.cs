using System;
using System.Drawing;
using GLSharp;
using OpenTK.Graphics.OpenGL;
namespace wallstat1
{
	public partial class model_view : GLSharp.Scene
	{
		float[] mat_diffuse = { 0.9f, 0.75f, 0.5f, 1 };
		float[] mat_diffuse_line = { 0, 0, 0, 1 };
		float[] mat_diffuse_red = { 1, 0, 0, 1 };
		float[] mat_diffuse_trans = { 0.9f, 0.75f, 0.5f, 0.4f };
		float[] mat_diffuse_yellow = { 1, 1, 0, 1 };
		float[] mat_shininess = { 20 };
		float[] mat_specular = { 0.2f, 0.2f, 0.2f, 1 };
		double lx;
		double mx;
		double nx;
		double ly;
		double my;
		double ny;
		double lz;
		double mz;
		double nz;
		double b;
		double h;
		double aspectRatio;
		double norm;
		BitmapGlyphFont LabelFont;
		BitmapTextLabel bitmapTextLabel;
		Mesh quad = new Mesh();
		Material[] testMaterial = new Material[2];
		Point lastPos;

		/// <summary>Sets the camera to look at the middle of the model's nodes from above one corner.</summary>
		public model_view()
		{
			func.fov = 30;
			func.nearZ = 4;
			func.farZ = 100;
			func.thetaC = -1.1;
			func.phaiC = 0.45;
			func.walk = false;
			center();
		}

		/// <summary>Centres the camera on the middle of the model's nodes (the model opened since may differ from the one at start).</summary>
		public static void center()
		{
			double[] lo = { double.MaxValue, double.MaxValue, double.MaxValue };
			double[] hi = { double.MinValue, double.MinValue, double.MinValue };
			for (int i = 1; i <= mw.EleInc; i++)
			{
				double[] p = { mw.x[i], mw.y[i], mw.z[i] };
				for (int k = 0; k < 3; k++)
				{
					lo[k] = Math.Min(lo[k], p[k]);
					hi[k] = Math.Max(hi[k], p[k]);
				}
			}
			for (int k = 0; k < 3; k++)
				func.cnt[k] = mw.EleInc > 0 ? (lo[k] + hi[k]) / 2 : 0;
		}

		/// <summary>Member i's axis (lx,mx,nx) from S_i to S_j, its section axes (ly,my,ny) horizontal ((1,0,0) for a vertical
		/// member) and (lz,mz,nz) = axis × (ly,my,ny), and half the section b × h of its node S_i.</summary>
		void MemberAxes(int i)
		{
			double dx = mw.x[mw.S_j[i]] - mw.x[mw.S_i[i]];
			double dy = mw.y[mw.S_j[i]] - mw.y[mw.S_i[i]];
			double dz = mw.z[mw.S_j[i]] - mw.z[mw.S_i[i]];
			double L = Math.Max(Math.Sqrt(dx * dx + dy * dy + dz * dz), 1e-12);
			lx = dx / L;
			mx = dy / L;
			nx = dz / L;
			double r = Math.Sqrt(lx * lx + mx * mx);
			if (r < 1e-6)
			{
				ly = 1;
				my = 0;
				ny = 0;
			}
			else
			{
				ly = -mx / r;
				my = lx / r;
				ny = 0;
			}
			lz = mx * ny - nx * my;
			mz = nx * ly - lx * ny;
			nz = lx * my - mx * ly;
			b = mw.b[mw.S_i[i]] / 2;
			h = mw.h[mw.S_i[i]] / 2;
		}

		/// <summary>One frame: the members lit from on_off1's light, their shadow on the ground z = 0, the frame lines (LineFrame), then the 2D graph.</summary>
		public override void Render()
		{
			GL.ClearColor(0.55f, 0.65f, 0.8f, 1);
			GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
			GL.Enable(EnableCap.DepthTest);
			GL.Enable(EnableCap.Lighting);
			GL.Enable(EnableCap.Light0);
			GL.Enable(EnableCap.PolygonOffsetFill);
			GL.Enable(EnableCap.Blend);
			GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
			GL.MatrixMode(MatrixMode.Modelview);
			GL.LoadIdentity();
			GL.Light(LightName.Light0, LightParameter.Position, new float[] { on_off1.light_x, on_off1.light_y, on_off1.light_z, 1 });
			GL.LightModel(LightModelParameter.LightModelAmbient, new float[] { 0.4f, 0.4f, 0.4f, 1 });
			InitGL();
			DrawGeometryOnly();
			DrawPlanarShadow(DrawGeometryOnly, 0);
			if (on_off1.LineFrame)  // the frame lines the reports show: each member's axis, unlit black
			{
				GL.Disable(EnableCap.Lighting);
				GL.Color3(0.0, 0.0, 0.0);
				GL.Begin(BeginMode.Lines);
				for (int i = 1; i <= mw.SprInc; i++)
				{
					GL.Vertex3(mw.x[mw.S_i[i]], mw.y[mw.S_i[i]], mw.z[mw.S_i[i]]);
					GL.Vertex3(mw.x[mw.S_j[i]], mw.y[mw.S_j[i]], mw.z[mw.S_j[i]]);
				}
				GL.End();
				GL.Enable(EnableCap.Lighting);
			}
			GL.PushAttrib(AttribMask.LightingBit);  // Draw2D's red marker material stays out of the next frame's members
			Draw2D();
			GL.PopAttrib();
		}
	}
}

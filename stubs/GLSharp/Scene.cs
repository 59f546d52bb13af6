// Stand-in for the GLSharp library (3D scene base class and its WinForms GL host),
// written from model_view's calls (wallstat1/model_view*.cs).
using System;
using System.Drawing;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using OpenTK.Platform;

namespace GLSharp
{
	/// <summary>Drawing options passed to Mesh.Draw; model_view only passes it through.</summary>
	public class RenderingParams
	{
	}

	/// <summary>Viewing transform.</summary>
	public class Camera
	{
		/// <summary>Multiplies a look-at matrix into the current matrix, like gluLookAt.</summary>
		public void LookAt(float eyeX, float eyeY, float eyeZ, float centerX, float centerY, float centerZ, float upX, float upY, float upZ)
		{
			Matrix4 m = Matrix4.LookAt(eyeX, eyeY, eyeZ, centerX, centerY, centerZ, upX, upY, upZ);
			GL.MultMatrix(ref m);
		}
	}

	/// <summary>A scene drawn into a GLHost; subclasses override Render and the input hooks.</summary>
	public abstract class Scene
	{
		protected Camera cam = new Camera();
		protected RenderingParams renderingParams = new RenderingParams();
		protected BitmapGlyphDictionary bitmapGlyphDictionary = new BitmapGlyphDictionary();

		/// <summary>The control the scene is drawn into (set by GLHost).</summary>
		public Control RenderingControl { get; internal set; }

		/// <summary>Draws one frame with the host's GL context current; the host swaps buffers afterwards.</summary>
		public virtual void Render()
		{
			GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
		}

		public virtual void OnClientSizeChanged() { }
		public virtual void OnMouseDown(MouseEventArgs e) { }
		public virtual void OnMouseMove(MouseEventArgs e) { }
		public virtual void OnMouseWheel(MouseEventArgs e) { }
	}

	/// <summary>WinForms control owning an OpenGL context on its window handle and hosting a Scene.</summary>
	public class GLHost : Control
	{
		static GLHost()
		{
			Toolkit.Init(new ToolkitOptions { Backend = PlatformBackend.PreferNative });
		}

		IWindowInfo windowInfo;
		GraphicsContext context;

		public Scene Scene { get; private set; }

		public GLHost(Scene scene)
		{
			SetStyle(ControlStyles.Opaque | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, false);
			Scene = scene;
			scene.RenderingControl = this;
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
				windowInfo = Utilities.CreateWindowsWindowInfo(Handle);
			else
			{
				// Mono's WinForms X11 driver keeps the display connection in static fields.
				Type x11 = Type.GetType("System.Windows.Forms.XplatUIX11, System.Windows.Forms");
				Func<string, object> field = n => x11.GetField(n, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(null);
				windowInfo = Utilities.CreateX11WindowInfo((IntPtr)field("DisplayHandle"), (int)field("ScreenNo"), Handle, (IntPtr)field("RootWindow"), IntPtr.Zero);
			}
			context = new GraphicsContext(GraphicsMode.Default, windowInfo, 2, 1, GraphicsContextFlags.Default);
			context.MakeCurrent(windowInfo);
			context.LoadAll();
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			if (context != null) context.Dispose();
			context = null;
			base.OnHandleDestroyed(e);
		}

		protected override void OnPaintBackground(PaintEventArgs e) { }

		protected override void OnPaint(PaintEventArgs e)
		{
			if (context == null) return;
			context.MakeCurrent(windowInfo);
			Scene.Render();
			context.SwapBuffers();
		}

		/// <summary>Renders a frame and reads the given rectangle (GL window coordinates, origin bottom left) from the back buffer.</summary>
		public Bitmap CaptureBuffer(int x, int y, int w, int h)
		{
			context.MakeCurrent(windowInfo);
			Scene.Render();
			GL.Finish();
			Bitmap bmp = new Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format32bppRgb);   // the window shows no alpha
			var data = bmp.LockBits(new Rectangle(0, 0, w, h), System.Drawing.Imaging.ImageLockMode.WriteOnly, bmp.PixelFormat);
			GL.ReadBuffer(ReadBufferMode.Back);
			GL.PixelStore(PixelStoreParameter.PackAlignment, 4);
			GL.ReadPixels(x, y, w, h, OpenTK.Graphics.OpenGL.PixelFormat.Bgra, PixelType.UnsignedByte, data.Scan0);
			bmp.UnlockBits(data);
			bmp.RotateFlip(RotateFlipType.RotateNoneFlipY);
			return bmp;
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if (context != null) context.Update(windowInfo);
			Scene.OnClientSizeChanged();
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			Scene.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			Scene.OnMouseMove(e);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			Scene.OnMouseWheel(e);
		}
	}
}

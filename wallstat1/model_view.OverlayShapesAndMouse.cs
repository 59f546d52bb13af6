/*
 * Draws the flat overlay for the model view and turns mouse input into camera changes. The overlay
 * is a framed waveform strip along the bottom of the viewport with a time cursor and value labels,
 * plus optional titles and textured badge quads. Draw2D reads its series and limits from mw and
 * result, draws every label through Text2D, and picks badge textures from mw.br, Movie's floor
 * maxima and flash_N. The sphere, circle and shadow helpers emit immediate-mode geometry, and
 * DrawPlanarShadow flattens whatever its callback draws onto a horizontal plane. OnMouseDown must
 * set lastPos before OnMouseMove can measure a drag; the mouse handlers change func's angles,
 * depths and target point and view, then request a repaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OpenTK.Graphics.OpenGL;
using GLSharp;

namespace wallstat1
{
	public partial class model_view : GLSharp.Scene
	{
		#region 描画処理
		/// <summary>
		/// 画面下部に波形グラフとラベルを描画します。
		/// </summary>
		private void Draw2D()
		{
			// Needs more than two samples. The loops below read index j + 1 up to Read_Nmax, so
			// each series array must hold at least Read_Nmax + 1 entries.
			if (mw.Read_Nmax > 2)
			{
				// The viewport uses the size kept by OnClientSizeChanged. The current matrix is
				// reset, so the strip frame spans x 0.2 to 0.9 and y -0.95 to -0.65, and every
				// plotted point is mapped into that box.
				GL.Viewport(0, 0, w_width, w_height);
				GL.LoadIdentity();
				GL.Begin(BeginMode.LineLoop);
				GL.Vertex2(0.2, -0.95);
				GL.Vertex2(0.9, -0.95);
				GL.Vertex2(0.9, -0.65);
				GL.Vertex2(0.2, -0.65);
				GL.End();

				// The four title lines are drawn only when mw.ver matches this exact string.
				if (mw.ver == "gartevex")
				{
					LabelFont = new BitmapGlyphFont(new System.Drawing.Font("ＭＳ ゴシック", 18), AntiAliasFormat.ClearType, Color.White);					Text2D(result.wave_name, LabelFont, -0.98, 0.9);
					LabelFont = new BitmapGlyphFont(new System.Drawing.Font("ＭＳ ゴシック", 18), AntiAliasFormat.ClearType, Color.White);					Text2D(result.model_name, LabelFont, -0.98, 0.83);
					LabelFont = new BitmapGlyphFont(new System.Drawing.Font("ＭＳ ゴシック", 16), AntiAliasFormat.ClearType, Color.White);					Text2D(result.model_name2, LabelFont, -0.82, -0.85);
					LabelFont = new BitmapGlyphFont(new System.Drawing.Font("ＭＳ ゴシック", 16), AntiAliasFormat.ClearType, Color.White);					Text2D("特許出願予定", LabelFont, -0.82, -0.92);
				}
				LabelFont = new BitmapGlyphFont(new System.Drawing.Font("Times New Roman", 9), AntiAliasFormat.WindowsGDI, Color.White);
				// Accel false plots displacement, labelled in mm (value × 1000); otherwise it
				// plots acceleration, labelled in gal (value × 100). In both cases direction 1
				// selects the x series and any other value selects y.
				if (on_off1.Accel == false)
				{
					if (result.direction == 1)
					{
						// Each pass draws one segment from sample j to sample j + 1. x is 0.2 + j
						// / N × 0.7 and y is -0.95 + (v − Gx2) / (Gx1 − Gx2) × 0.3, so Gx1 sits at
						// the top edge and Gx2 at the bottom. For example, N = 100 and j = 50
						// gives x 0.55, and v = 0 with limits ±0.05 gives y -0.8. Gx1 must differ
						// from Gx2.
						for (int j = 1; j < mw.Read_Nmax; j++)
						{
							GL.Begin(BeginMode.LineLoop);

							GL.Vertex2(0.2 + ((double)j / mw.Read_Nmax) * 0.7, -0.95 + (mw.GL_x[j] - result.Gx2) / (result.Gx1 - result.Gx2) * 0.3);
							GL.Vertex2(0.2 + ((double)(j + 1) / mw.Read_Nmax) * 0.7, -0.95 + (mw.GL_x[j + 1] - result.Gx2) / (result.Gx1 - result.Gx2) * 0.3);
							GL.End();

							// The "#" format prints the rounded integer with no fixed digits, so a
							// limit that rounds to 0 shows only the unit text.
							Text2D((result.Gx1 * 1000).ToString("#") + "mm", LabelFont, 0.91, -0.65);
							Text2D((result.Gx2 * 1000).ToString("#") + "mm", LabelFont, 0.91, -0.95);
							// The zero line is drawn only when the range straddles zero. With
							// limits ±0.05, its y is -0.65 − 0.5 × 0.3 = -0.8, the same place
							// where a sample of 0 is plotted.
							if (result.Gx1 > 0 && result.Gx2 < 0)
							{
								GL.Begin(BeginMode.LineLoop);
								GL.Vertex2(0.2, -0.65 - result.Gx1 / (result.Gx1 - result.Gx2) * 0.3);
								GL.Vertex2(0.9, -0.65 - result.Gx1 / (result.Gx1 - result.Gx2) * 0.3);
								GL.End();
							}

						}
					}
					else
					{
						// Same plot as the x branch, using GL_y and the Gy1/Gy2 limits.
						for (int j = 1; j < mw.Read_Nmax; j++)
						{
							GL.Begin(BeginMode.LineLoop);

							GL.Vertex2(0.2 + ((double)j / mw.Read_Nmax) * 0.7, -0.95 + (mw.GL_y[j] - result.Gy2) / (result.Gy1 - result.Gy2) * 0.3);
							GL.Vertex2(0.2 + ((double)(j + 1) / mw.Read_Nmax) * 0.7, -0.95 + (mw.GL_y[j + 1] - result.Gy2) / (result.Gy1 - result.Gy2) * 0.3);
							GL.End();

							Text2D((result.Gy1 * 1000).ToString("#") + "mm", LabelFont, 0.91, -0.65);
							Text2D((result.Gy2 * 1000).ToString("#") + "mm", LabelFont, 0.91, -0.95);
							if (result.Gy1 > 0 && result.Gy2 < 0)
							{
								GL.Begin(BeginMode.LineLoop);
								GL.Vertex2(0.2, -0.65 - result.Gy1 / (result.Gy1 - result.Gy2) * 0.3);
								GL.Vertex2(0.9, -0.65 - result.Gy1 / (result.Gy1 - result.Gy2) * 0.3);
								GL.End();
							}

						}
					}
				}
				else
				{
					if (result.direction == 1)
					{
						// Acceleration plot for x, using the same mapping with the Gax1/Gax2
						// limits.
						for (int j = 1; j < mw.Read_Nmax; j++)
						{
							GL.Begin(BeginMode.LineLoop);

							GL.Vertex2(0.2 + ((double)j / mw.Read_Nmax) * 0.7, -0.95 + (mw.GL_ax[j] - result.Gax2) / (result.Gax1 - result.Gax2) * 0.3);
							GL.Vertex2(0.2 + ((double)(j + 1) / mw.Read_Nmax) * 0.7, -0.95 + (mw.GL_ax[j + 1] - result.Gax2) / (result.Gax1 - result.Gax2) * 0.3);
							GL.End();

							Text2D((result.Gax1 * 100).ToString("#") + "gal", LabelFont, 0.91, -0.65);
							Text2D((result.Gax2 * 100).ToString("#") + "gal", LabelFont, 0.91, -0.95);
							if (result.Gax1 > 0 && result.Gax2 < 0)
							{
								GL.Begin(BeginMode.LineLoop);
								GL.Vertex2(0.2, -0.65 - result.Gax1 / (result.Gax1 - result.Gax2) * 0.3);
								GL.Vertex2(0.9, -0.65 - result.Gax1 / (result.Gax1 - result.Gax2) * 0.3);
								GL.End();
							}
						}
					}
					else
					{
						// Acceleration plot for y, using the Gay1/Gay2 limits.
						for (int j = 1; j < mw.Read_Nmax; j++)
						{
							GL.Begin(BeginMode.LineLoop);

							GL.Vertex2(0.2 + ((double)j / mw.Read_Nmax) * 0.7, -0.95 + (mw.GL_ay[j] - result.Gay2) / (result.Gay1 - result.Gay2) * 0.3);
							GL.Vertex2(0.2 + ((double)(j + 1) / mw.Read_Nmax) * 0.7, -0.95 + (mw.GL_ay[j + 1] - result.Gay2) / (result.Gay1 - result.Gay2) * 0.3);
							GL.End();

							Text2D((result.Gay1 * 100).ToString("#") + "gal", LabelFont, 0.91, -0.65);
							Text2D((result.Gay2 * 100).ToString("#") + "gal", LabelFont, 0.91, -0.95);
							if (result.Gay1 > 0 && result.Gay2 < 0)
							{
								GL.Begin(BeginMode.LineLoop);
								GL.Vertex2(0.2, -0.65 - result.Gay1 / (result.Gay1 - result.Gay2) * 0.3);
								GL.Vertex2(0.9, -0.65 - result.Gay1 / (result.Gay1 - result.Gay2) * 0.3);
								GL.End();
							}

						}
					}
				}
				// The material is switched to red before the cursor, so the vertical line is drawn
				// with that setting.
				GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, mat_diffuse_red);
				GL.Material(MaterialFace.Front, MaterialParameter.Specular, mat_specular);//光沢の設定
				GL.Material(MaterialFace.Front, MaterialParameter.Shininess, mat_shininess);//光沢の設定

				GL.LineWidth(2);
				GL.Begin(BeginMode.LineLoop);
				// The cursor uses the same x mapping as the samples: now_j = 0 lands on the left
				// edge 0.2, and now_j = Read_Nmax lands on the right edge 0.9.
				GL.Vertex2(0.2 + ((double)result.now_j / mw.Read_Nmax) * 0.7, -0.95);
				GL.Vertex2(0.2 + ((double)result.now_j / mw.Read_Nmax) * 0.7, -0.65);
				GL.End();

				if (mw.ver == "gartevex")
				{
					// Fill mode is set on both faces so the textured quads below are drawn solid
					// rather than as outlines.
					GL.PolygonMode(MaterialFace.Front, PolygonMode.Fill);

					GL.PolygonMode(MaterialFace.Back, PolygonMode.Fill);
					GL.Material(MaterialFace.Front, MaterialParameter.Specular, mat_specular);//光沢の設定
					GL.Material(MaterialFace.Front, MaterialParameter.Shininess, mat_shininess);//光沢の設定
					GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, mat_diffuse_yellow);
					//震度
					this.quad = new Mesh();
					// Lower-left badge quad from x -0.98 to -0.84 and y -0.96 to -0.75. Its bottom
					// edge lies at z -0.1 and its top edge at z -0.5.
					quad.Vertexes.Add(new float[3] { -0.98f, -0.96f, -0.1f });
					quad.Vertexes.Add(new float[3] { -0.84f, -0.96f, -0.1f });
					quad.Vertexes.Add(new float[3] { -0.84f, -0.75f, -0.5f });
					quad.Vertexes.Add(new float[3] { -0.98f, -0.75f, -0.5f });

					Primitive primitive1 = new Primitive();
					// testMaterial[1] is a shared slot that is overwritten here; the second badge
					// below starts from this same value.
					testMaterial[1] = new Material("texture sample", Color.White,	1f, mw.test1);
					quad.Materials.Add(testMaterial[1]);
					// The mesh is new, so the material index is 0 in its own list.
					primitive1.material = quad.Materials.IndexOf(testMaterial[1]);
					// The four vertices are used in order, and the UVs map the texture's corners
					// (0,0) to (1,1) onto them.
					primitive1.vertexIndex = new int[4] { 0, 1, 2, 3 };

					primitive1.uv = new float[][] {
					new float[2] { 0, 0 },
					new float[2] { 1, 0 },
					new float[2] { 1, 1 },
					new float[2] { 0, 1 }
				};

					quad.Primitives.Add(primitive1);

					// Normals are generated from the finished geometry before drawing.
					quad.GenNormals();
					quad.Draw( renderingParams );
					//長周期地震動階級
					if (Movie.timer_j >= Movie.Movieins.hScrollBar1Maximum - 10 || result.now_j >= Movie.Movieins.hScrollBar1Maximum - 10 || flash_N >= 0)
					{
						// This block runs when the playback timer or the cursor is within 10 steps
						// of the scroll bar maximum, or when flash_N ≥ 0. cl takes the highest
						// class found over br[1..SprInc]: a 2 sets 2, a 3 sets 3, and a 1 sets 4
						// and stops the scan. For example, br = 2, 3, 1 gives cl = 4, while br =
						// 3, 2 stays 3.
						int cl = 0;
						for (int i = 1; i <= mw.SprInc; i++)
						{
							if (mw.br[i] == 2 && mw.br[i] > cl)
							{
								cl = 2;
							}
							if (mw.br[i] == 3 && mw.br[i] > cl)
							{
								cl = 3;
							}
							if (mw.br[i] == 1)
							{
								cl = 4;
								break;
							}
						}


						this.quad = new Mesh();
						// Checks each floor against its storey height w_floor_r[i] −
						// w_floor_r[i−1]. h is set when either maximum exceeds d_limit times the
						// height, and d when it exceeds 0.1 times the height; for example, a
						// height of 3.0 with a maximum of 0.4 sets d. This reads w_floor_r from
						// index 0.
						bool d = false, h = false;
						for (int i = 1; i <= Movie.floor_number_r; i++)
						{
							if (Math.Abs(Movie.x0_max[i]) > Movie.d_limit * ( Movie.w_floor_r[i] - Movie.w_floor_r[i - 1]) )
							{
								h = true;
							}
							if (Math.Abs(Movie.y0_max[i]) > Movie.d_limit * (Movie.w_floor_r[i] - Movie.w_floor_r[i - 1]))
							{
								h = true;
							}

							if ( Math.Abs(Movie.x0_max[i]) > 0.1 * (Movie.w_floor_r[i] - Movie.w_floor_r[i - 1]))
							{
								d = true;
							}
							if (Math.Abs(Movie.y0_max[i]) > 0.1 * (Movie.w_floor_r[i] - Movie.w_floor_r[i - 1]))
							{
								d = true;
							}
						}
						// With flash_N at 0 and playback not near the end, the quad is only 0.01
						// wide at (0.76, -0.10). In every other case it fills the badge box from x
						// 0.66 to 0.98 and y -0.58 to -0.37.
						if (flash_N == 0)
						{
							if (Movie.timer_j >= Movie.Movieins.hScrollBar1Maximum - 10 || result.now_j >= Movie.Movieins.hScrollBar1Maximum - 10)
							{
								quad.Vertexes.Add(new float[3] { 0.66f, -0.58f, -0.1f });
								quad.Vertexes.Add(new float[3] { 0.98f, -0.58f, -0.1f });
								quad.Vertexes.Add(new float[3] { 0.98f, -0.37f, -0.5f });
								quad.Vertexes.Add(new float[3] { 0.66f, -0.37f, -0.5f });
							}
							else
							{
								quad.Vertexes.Add(new float[3] { 0.77f, -0.11f, -0.5f });
								quad.Vertexes.Add(new float[3] { 0.76f, -0.11f, -0.5f });
								quad.Vertexes.Add(new float[3] { 0.76f, -0.10f, -0.5f });
								quad.Vertexes.Add(new float[3] { 0.77f, -0.10f, -0.5f });
							}
						}
						else
						{
							quad.Vertexes.Add(new float[3] { 0.66f, -0.58f, -0.1f });
							quad.Vertexes.Add(new float[3] { 0.98f, -0.58f, -0.1f });
							quad.Vertexes.Add(new float[3] { 0.98f, -0.37f, -0.5f });
							quad.Vertexes.Add(new float[3] { 0.66f, -0.37f, -0.5f });
						}
						Primitive primitive = new Primitive();


						// With d_flag set, d selects test03 ahead of h, which selects test04. When
						// flash_N > 0 and neither flag is set, no branch assigns, so the slot
						// keeps the test1 material set above.
						if (Movie.d_flag)
						{
							if (flash_N > 0)
							{
								if (d)
								{
									testMaterial[1] = new Material("texture sample", Color.White, 1f, mw.test03);
								}
								else if (h)
								{
									testMaterial[1] = new Material("texture sample", Color.White, 1f, mw.test04);
								}
							}
							else
							{
								if (d)
								{
									testMaterial[1] = new Material("texture sample", Color.White, 1f, mw.test03);
								}
								else if (h)
								{
									testMaterial[1] = new Material("texture sample", Color.White, 1f, mw.test04);
								}
								else
								{
									testMaterial[1] = new Material("texture sample", Color.White, 1f, mw.test01);
								}
							}
						}
						else
						{
							// Without d_flag, flashing always shows test03. Otherwise cl 0 gives
							// test01; cl 2 gives test02 unless wave_name begins with "稀", which
							// gives test03; and cl 3 or 4 gives test03. Substring needs a
							// wave_name that is not empty.
							if (flash_N > 0)
							{
								testMaterial[1] = new Material("texture sample", Color.White, 1f, mw.test03);
							}
							else
							{
								if (cl == 0)
								{
									testMaterial[1] = new Material("texture sample", Color.White, 1f, mw.test01);
								}
								else if (cl == 2)
								{
									if (result.wave_name.Substring(0, 1) != "稀")
									{
										testMaterial[1] = new Material("texture sample", Color.White, 1f, mw.test02);
									}
									else
									{
										testMaterial[1] = new Material("texture sample", Color.White, 1f, mw.test03);
									}
								}
								else
								{
									testMaterial[1] = new Material("texture sample", Color.White, 1f, mw.test03);
								}
							}
						}

						// The material is attached, and its index is taken, in the same way as for
						// the first badge.
						quad.Materials.Add(testMaterial[1]);
						primitive.material = quad.Materials.IndexOf(testMaterial[1]);
						primitive.vertexIndex = new int[4] { 0, 1, 2, 3 };
						primitive.uv = new float[][] {
					new float[2] { 0, 0 },
					new float[2] { 1, 0 },
					new float[2] { 1, 1 },
					new float[2] { 0, 1 }
				};

						quad.Primitives.Add(primitive);

						quad.GenNormals();
						quad.Draw( renderingParams );
					}
				}
			}
		}

		/// <summary>
		/// 2D画面に文字列を描画を行います。
		/// </summary>
		/// <param name="s">描画する文字列</param>
		/// <param name="font">表示フォント</param>
		/// <param name="x">x座標</param>
		/// <param name="y">y座標</param>
		private void Text2D(string s, BitmapGlyphFont font, double x, double y)
		{
			// A new label is built on each call from the shared glyph dictionary. RasterPos must
			// come before Draw because it sets where the label's bottom-left corner is placed.
			this.bitmapTextLabel = new BitmapTextLabel(s, font, TextLayout.BottomLeft, 0, 0, this.bitmapGlyphDictionary);
			GL.RasterPos2(x, y);
			this.bitmapTextLabel.Draw();
		}
		/// <summary>
		/// Outlines a sphere of radius 0.5 on a grid of (Nxy+1) × (Nxy+1) points. Nxy is capped at
		/// 16 so it fits m[17,17], and m maps (i, j) to i + (Nxy+1)·j. theta steps around the axis,
		/// and phi runs from +90° at j = 0 to −90° at j = Nxy. For example, Nxy = 4 gives 90° theta
		/// steps and phi values 90, 45, 0, −45, −90. Nxy must be positive.
		/// </summary>
		private void myglSolidSphere(int Nxy)
		{
			int i, j, k;
			int[,] m = new int[17, 17];
			double phai, thta;
			float[,] ver = new float[10000, 3];
			float[] e = new float[3];
			float[] f = new float[3];
			float[] g = new float[3];
			float[] h = new float[3];
			if (Nxy > 16) Nxy = 16;
			k = Nxy;
			for (i = 0; i <= Nxy; i++)
			{
				for (j = 0; j <= k; j++)
				{
					m[i, j] = i + (Nxy + 1) * j;
				}
			}

			for (i = 0; i <= Nxy; i++)
			{
				thta = 2.0 * Math.PI * i / Nxy;
				for (j = 0; j <= k; j++)
				{
					phai = 0.5 * Math.PI - Math.PI * j / k;
					ver[m[i, j], 0] = (float)(0.5 * Math.Cos(thta) * Math.Cos(phai));
					ver[m[i, j], 1] = (float)(0.5 * Math.Sin(thta) * Math.Cos(phai));
					ver[m[i, j], 2] = (float)(0.5 * Math.Sin(phai));
				}
			}

			// Each cell is drawn as a line loop through e, f, g, h. The bands cover j = 0 to k −
			// 2, and each vertex position is also passed as its normal.
			for (i = 0; i < Nxy; i++)
			{
				for (j = 0; j < (k) - 1; j++)
				{
					e[0] = ver[m[i, j], 0];
					e[1] = ver[m[i, j], 1];
					e[2] = ver[m[i, j], 2];

					f[0] = ver[m[i, j + 1], 0];
					f[1] = ver[m[i, j + 1], 1];
					f[2] = ver[m[i, j + 1], 2];

					g[0] = ver[m[i + 1, j + 1], 0];
					g[1] = ver[m[i + 1, j + 1], 1];
					g[2] = ver[m[i + 1, j + 1], 2];

					h[0] = ver[m[i + 1, j], 0];
					h[1] = ver[m[i + 1, j], 1];
					h[2] = ver[m[i + 1, j], 2];



					GL.Begin(BeginMode.LineLoop);
					GL.Normal3(e);
					GL.Vertex3(e);
					GL.Normal3(f);
					GL.Vertex3(f);
					GL.Normal3(g);
					GL.Vertex3(g);
					GL.Normal3(h);
					GL.Vertex3(h);
					GL.End();
				}
			}

		}
		/// <summary>
		/// Draws the equator ring of radius 0.5 in the z = 0 plane, using row k = 1 of the index
		/// table. The point at i = Nxy repeats i = 0, which closes the line strip.
		/// </summary>
		private void myglCircle(int Nxy)
		{
			int i;
			int k = 1;
			int[,] m = new int[17, 17];
			double phai, thta;
			float[,] ver = new float[10000, 3];
			float[] e = new float[3];
			if (Nxy > 16) Nxy = 16;


			for (i = 0; i <= Nxy; i++)
			{
				m[i, k] = i + (Nxy + 1) * k;
			}

			for (i = 0; i <= Nxy; i++)
			{
				thta = 2.0 * Math.PI * i / Nxy;
				phai = 0;
				ver[m[i, k], 0] = (float)(0.5 * Math.Cos(thta) * Math.Cos(phai));
				ver[m[i, k], 1] = (float)(0.5 * Math.Sin(thta) * Math.Cos(phai));
				ver[m[i, k], 2] = (float)(0.5 * Math.Sin(phai));

			}

			GL.Begin(BeginMode.LineStrip);
			for (i = 0; i <= Nxy; i++)
			{
				e[0] = ver[m[i, k], 0];
				e[1] = ver[m[i, k], 1];
				e[2] = ver[m[i, k], 2];
				GL.Normal3(e);
				GL.Vertex3(e);

			}
			GL.End();
		}
		/// <summary>
		/// Fills a quadrilateral whose corners are ±(ly, my, ny)·s and ±(lz, mz, nz)·t; the fifth
		/// vertex repeats the first. It then draws line spokes from the origin toward each corner.
		/// </summary>
		private void myglCircle2(float ly, float my, float ny, float lz, float mz, float nz,
							 float s, float t)
		{
			float[] e = new float[3];


			GL.Begin(BeginMode.Polygon);
			e[0] = ly * s;
			e[1] = my * s;
			e[2] = ny * s;
			GL.Vertex3(e);
			e[0] = lz * t;
			e[1] = mz * t;
			e[2] = nz * t;
			GL.Vertex3(e);
			e[0] = -ly * s;
			e[1] = -my * s;
			e[2] = -ny * s;
			GL.Vertex3(e);
			e[0] = -lz * t;
			e[1] = -mz * t;
			e[2] = -nz * t;
			GL.Vertex3(e);
			e[0] = ly * s;
			e[1] = my * s;
			e[2] = ny * s;
			GL.Vertex3(e);
			GL.End();
			GL.Begin(BeginMode.Lines);
			GL.Vertex3(0, 0, 0);
			GL.Vertex3(ly * s, my * s, ny * s);
			GL.Vertex3(0, 0, 0);
			GL.Vertex3(lz * s, mz * s, nz * t);
			GL.Vertex3(0, 0, 0);
			GL.Vertex3(-ly * s, -my * s, -ny * s);
			GL.Vertex3(0, 0, 0);
			GL.Vertex3(-lz * s, -mz * s, -nz * t);
			GL.End();
		}
		/// <summary>
		/// Same shape with a single scale s, except that each corner vertex is sent twice before
		/// the polygon closes.
		/// </summary>
		private void myglCircle1(float ly, float my, float ny, float lz, float mz, float nz,
							float s)
		{
			float[] e = new float[3];


			GL.Begin(BeginMode.Polygon);
			e[0] = ly * s;
			e[1] = my * s;
			e[2] = ny * s;
			GL.Vertex3(e);
			GL.Vertex3(e);
			e[0] = lz * s;
			e[1] = mz * s;
			e[2] = nz * s;
			GL.Vertex3(e);
			GL.Vertex3(e);
			e[0] = -ly * s;
			e[1] = -my * s;
			e[2] = -ny * s;
			GL.Vertex3(e);
			GL.Vertex3(e);
			e[0] = -lz * s;
			e[1] = -mz * s;
			e[2] = -nz * s;
			GL.Vertex3(e);
			GL.Vertex3(e);
			e[0] = ly * s;
			e[1] = my * s;
			e[2] = ny * s;
			GL.Vertex3(e);
			GL.End();
			GL.Begin(BeginMode.Lines);
			GL.Vertex3(0, 0, 0);
			GL.Vertex3(ly * s, my * s, ny * s);
			GL.Vertex3(0, 0, 0);
			GL.Vertex3(lz * s, mz * s, nz * s);
			GL.Vertex3(0, 0, 0);
			GL.Vertex3(-ly * s, -my * s, -ny * s);
			GL.Vertex3(0, 0, 0);
			GL.Vertex3(-lz * s, -mz * s, -nz * s);
			GL.End();
		}


		/// <summary>
		/// Builds a row-major matrix that projects points from light (lx, ly, lz, lw) onto the
		/// plane Ax + By + Cz + D = 0, where det is the dot product of the plane and the light. For
		/// example, plane z = 0 with light (0, 0, 10, 1) sends (1, 0, 5, 1) to (10, 0, 0, 5), which
		/// is (2, 0, 0).
		/// </summary>
		static float[] MakeShadowMatrixForPlane(float A, float B, float C, float D, float lx, float ly, float lz, float lw)
		{
			float det = A * lx + B * ly + C * lz + D * lw;

			return new float[]
			{
			 det - lx*A, -lx*B,    -lx*C,    -lx*D,
			  -ly*A,    det - ly*B, -ly*C,   -ly*D,
			  -lz*A,    -lz*B,    det - lz*C, -lz*D,
			  -lw*A,    -lw*B,      -lw*C, det - lw*D
			};
		}

		private void DrawPlanarShadow(Action drawGeometryOnly, float zPlane)
		{
			// The plane is z = zPlane. lw = 1 treats the light as a point at on_off1's position.
			float A = 0, B = 0, C = 1, D = -zPlane;

			float lx = on_off1.light_x, ly = on_off1.light_y, lz = on_off1.light_z, lw = 1;

			float[] shadow = MakeShadowMatrixForPlane(A, B, C, D, lx, ly, lz, lw);
			// The pushed state is restored at the end. Lighting is turned off so the fixed 35%
			// black color is used, and depth writes are turned off so the shadow does not hide
			// later geometry. The negative polygon offset pulls the shadow in front of the plane
			// it lies on. Any color set inside the callback would replace the shadow color.
			GL.PushAttrib(AttribMask.ColorBufferBit | AttribMask.EnableBit | AttribMask.DepthBufferBit | AttribMask.LightingBit | AttribMask.PolygonBit);

			GL.Disable(EnableCap.Lighting);
			GL.Enable(EnableCap.Blend);
			GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
			GL.DepthMask(false);

			GL.Enable(EnableCap.PolygonOffsetFill);
			GL.PolygonOffset(-1.0f, -1.0f);
			GL.Color4(0f, 0f, 0f, 0.35f); 

			GL.PushMatrix();
			// The transpose multiply is used because the array is laid out row by row.
			GL.MultTransposeMatrix(shadow);
			drawGeometryOnly();
			GL.PopMatrix();

			GL.DepthMask(true);
			GL.PopAttrib();
		}
		#endregion
		#region マウス入力関連
		/// <summary>
		/// ビューポートのサイズが変更された時に行う処理を記述します。
		/// </summary>
		public override void OnClientSizeChanged()
		{
			// Draw2D reads these values for its viewport.
			w_width = RenderingControl.ClientSize.Width;
			w_height = RenderingControl.ClientSize.Height;
		}

		/// <summary>
		/// マウスが押された位置を記録します。
		/// </summary>
		/// <param name="e">引数</param>
		public override void OnMouseDown(MouseEventArgs e)
		{
			//マウスがクリックされた時、マウスの位置を記録
			lastPos = e.Location;
		}

		/// <summary>
		/// マウスのドラッグに応じてカメラの視点を移動・回転します。
		/// </summary>
		/// <param name="e">引数</param>
		public override void OnMouseMove(MouseEventArgs e)
		{
			//移動した距離を求める

			float dx = e.X - lastPos.X;
			// Screen Y grows downward, so dy is positive when the mouse moves down.
			float dy = -lastPos.Y + e.Y;

			switch (e.Button)
			{
				// In walk mode, the eye moves toward cnt by dx/1000 of the distance; for example,
				// dx = 100 covers 10%, and negative dx backs away. Otherwise the drag shifts nearZ
				// by dx/300 and farZ by dy/300.
				case MouseButtons.Right:
					if (func.walk == true)
					{
						view[0] = view[0] + (func.cnt[0] - view[0]) * dx / 1000;
						view[1] = view[1] + (func.cnt[1] - view[1]) * dx / 1000;
						view[2] = view[2] + (func.cnt[2] - view[2]) * dx / 1000;


					}
					else
					{
						func.nearZ = func.nearZ + dx / 300; //マウスの左右
						func.farZ = func.farZ + dy / 300; //マウスの上下
					}
					RenderingControl.Invalidate();
					break;

				// Rotates by 1/500 radian per pixel. The sign is reversed between walk mode and
				// the other mode.
				case MouseButtons.Left:

					if (func.walk == true)
					{
						func.thetaC = func.thetaC + dx / 500;
						func.phaiC = func.phaiC - dy / 500;
					}
					else
					{
						func.thetaC = func.thetaC - dx / 500;
						func.phaiC = func.phaiC + dy / 500; ; //マウスの上下
					}
					RenderingControl.Invalidate();
					break;

				// Outside walk mode, the turn is finer at 1/1000 radian per pixel, and cnt is
				// recomputed at distance fov from view so the target orbits a fixed eye. For
				// example, thetaC = phaiC = 0 puts cnt at view − (fov, 0, 0).
				case MouseButtons.Middle:
					if (func.walk == true)
					{
						func.nearZ = func.nearZ + dx / 300; //マウスの左右
						func.farZ = func.farZ + dy / 300; //マウスの上下						
					}
					else
					{

						func.thetaC = func.thetaC + dx / 1000;
						func.phaiC = func.phaiC - dy / 1000; //マウスの上下
						func.cnt[0] = view[0] - func.fov * Math.Cos(func.thetaC) * Math.Cos(func.phaiC);
						func.cnt[1] = view[1] - func.fov * Math.Sin(func.thetaC) * Math.Cos(func.phaiC);
						func.cnt[2] = view[2] - func.fov * Math.Sin(func.phaiC);
					}

					RenderingControl.Invalidate();
					break;
				// Pressing both left and right buttons behaves like the middle button.
				case MouseButtons.Left | MouseButtons.Right:

					if (func.walk == true)
					{
						func.nearZ = func.nearZ + dx / 300; //マウスの左右
						func.farZ = func.farZ + dy / 300; //マウスの上下						
					}
					else
					{

						func.thetaC = func.thetaC + dx / 1000;
						func.phaiC = func.phaiC - dy / 1000; //マウスの上下
						func.cnt[0] = view[0] - func.fov * Math.Cos(func.thetaC) * Math.Cos(func.phaiC);
						func.cnt[1] = view[1] - func.fov * Math.Sin(func.thetaC) * Math.Cos(func.phaiC);
						func.cnt[2] = view[2] - func.fov * Math.Sin(func.phaiC);
					}

					RenderingControl.Invalidate();
					break;
				// With no button pressed, nothing changes except that lastPos is updated below.
				case MouseButtons.None:

					break;
			}

			//現在のマウスの位置を記録
			lastPos = e.Location;
		}

		/// <summary>
		/// ホイールの回転に応じてカメラを前後に移動します。
		/// </summary>
		/// <param name="e">引数</param>
		public override void OnMouseWheel(MouseEventArgs e)
		{

			// In walk mode the eye moves toward cnt by Delta/1000 of the distance, so a 120 notch
			// covers 12%. In the other branch, Delta / 100 is integer division: a 120 notch adds 1
			// to nearZ and farZ, and a delta below 100 adds 0.
			if (func.walk == true)
			{
				view[0] = view[0] + (func.cnt[0] - view[0]) * e.Delta / 1000;
				view[1] = view[1] + (func.cnt[1] - view[1]) * e.Delta / 1000;
				view[2] = view[2] + (func.cnt[2] - view[2]) * e.Delta / 1000;

			}
			else
			{
				func.nearZ = func.nearZ + e.Delta / 100;
				func.farZ = func.farZ + e.Delta / 100;
			}
			RenderingControl.Invalidate();
		}
		#endregion
	}
}

using System;
using System.Collections.Generic;
using System.Drawing;
namespace wallstat1
{
	public partial class mw
	{
		/// <summary>Redraws the plan with dimension lines: under each storey the X span of the frames, at its left the Y span, in m, at draw_plan's scale.</summary>
		public static void dimeLine()
		{
			mwins.draw_plan();
			if (f_Inc + c_Inc == 0) return;
			Image bmp = mwins.PictureBox1.Image;
			int n = Math.Max(floor_number, 1), W = bmp.Width, H = bmp.Height;
			double x1, x2, y1, y2, s = plan_scale(W, H, n, out x1, out x2, out y1, out y2);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				for (int k = 1; k <= n; k++)
				{
					float ox = (k - 1) * W / n + 30, oy = H - 30, X = ox + (float)((x2 - x1) * s), Y = oy - (float)((y2 - y1) * s);
					g.DrawLines(Pens.Black, new PointF[] { new PointF(ox, oy + 5), new PointF(ox, oy + 15), new PointF(X, oy + 15), new PointF(X, oy + 5) });
					g.DrawString((x2 - x1).ToString("0.###") + "m", fnt, Brushes.Black, (ox + X) / 2, oy + 15);
					g.DrawLines(Pens.Black, new PointF[] { new PointF(ox - 5, oy), new PointF(ox - 15, oy), new PointF(ox - 15, Y), new PointF(ox - 5, Y) });
					g.DrawString((y2 - y1).ToString("0.###") + "m", fnt, Brushes.Black, ox - 28, Y - 15);
				}
			}
			mwins.PictureBox1.Refresh();
		}

		/// <summary>
		/// The CLT section list of the reports: one entry for each distinct panel of the CLT records (thickness c_b and plan
		/// width in CLTsection[1, i] and [2, i], m; grade, species, tension joints A-D and shear joints A-B by name in
		/// CLTproperty[1..8, i]), csection_Inc of them.
		/// </summary>
		public static void sectionupdate()
		{
			CLTsection = new double[8, c_Inc + 1];
			CLTproperty = new string[9, c_Inc + 1];
			csection_Inc = 0;
			List<string> seen = new List<string>();
			for (int k = 1; k <= c_Inc; k++)
			{
				double w = Math.Round(Math.Sqrt(Math.Pow(c_x2[k] - c_x1[k], 2) + Math.Pow(c_y2[k] - c_y1[k], 2)), 3);
				string[] p = { section_name(c_ParmID[k]), c_species[k], section_name(T_ParmID[k, 1]), section_name(T_ParmID[k, 2]), section_name(T_ParmID[k, 3]),
					section_name(T_ParmID[k, 4]), section_name(S_ParmID[k, 1]), section_name(S_ParmID[k, 2]) };
				string key = c_b[k] + "," + w + "," + string.Join(",", p);
				if (seen.Contains(key)) continue;
				seen.Add(key);
				csection_Inc++;
				CLTsection[1, csection_Inc] = c_b[k];
				CLTsection[2, csection_Inc] = w;
				for (int j = 0; j < 8; j++) CLTproperty[j + 1, csection_Inc] = p[j];
			}
		}

		/// <summary>sectionupdate's name of parameter id: its parm_name, "-" for none.</summary>
		static string section_name(int id)
		{
			return id > 0 ? parm_name[id] : "-";
		}

		/// <summary>
		/// The bilinear values the check tables read for each parameter (kN, m): yield Qy at Dy, ultimate Qu at Du, initial
		/// stiffness K = Qy / Dy, Dv = Qu / K and ductility myu = Du / Dv. A wall or brace record (type 5 or 6) gives them from
		/// its skeleton curve (P1,P2,P3,?,d1,d2,d3 after its type, as Parm draws it): Qy = P1 at Dy = d1, Qu = P3 at Du = d3. A
		/// joint record (type 2, and the CLT joints 2001, 2002, 2101-2103, 2200-2202, in type 2's five values: Qy,Dy,Qu,Du,?)
		/// gives them in that order. Other records give 0.
		/// </summary>
		public static void parm_strength()
		{
			for (int i = 1; i <= parm_N; i++)
			{
				Qy[i] = 0;
				Qu[i] = 0;
				Dy[i] = 0;
				Du[i] = 0;
				K[i] = 0;
				Dv[i] = 0;
				myu[i] = 0;
				int t = parm_type[i];
				if (t == 5 || t == 6)
				{
					string[] v = parm_value[i].Split(',');
					Qy[i] = double.Parse(v[0]);
					Qu[i] = double.Parse(v[2]);
					Dy[i] = double.Parse(v[4]);
					Du[i] = double.Parse(v[6]);
				}
				else if (t == 2 || t == 2001 || t == 2002 || (t >= 2101 && t <= 2103) || (t >= 2200 && t <= 2202))
				{
					string[] v = parm_value[i].Split(',');
					Qy[i] = double.Parse(v[0]);
					Dy[i] = double.Parse(v[1]);
					Qu[i] = double.Parse(v[2]);
					Du[i] = double.Parse(v[3]);
				}
				else
				{
					continue;
				}
				K[i] = Qy[i] / Dy[i];
				Dv[i] = Qu[i] / K[i];
				myu[i] = Du[i] / Dv[i];
			}
		}
	}
}

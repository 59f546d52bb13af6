using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
namespace wallstat1
{
	/// <summary>
	/// The wall check's quantities per storey and direction. 設定値.csv names the bearing walls, one line per wall (or brace)
	/// parameter: sign,multiplier[,strength for the general diagnosis (kN/m)[,short-term allowable shear (kN/m)]], both strengths
	/// 1.96 kN/m per unit of multiplier when left out; a line starting with # is a heading.
	/// </summary>
	public partial class mw
	{
		static List<string[]> etc;

		public static void read_etc(string path)
		{
			string[] lines = File.ReadAllLines(path, Encoding.Default);
			List<string[]> l = new List<string[]>();
			for (int i = 0; i < lines.Length; i++)
			{
				if (lines[i].Trim() != "" && !lines[i].StartsWith("#")) l.Add(lines[i].Split(sep));
			}
			etc = l;
		}

		/// <summary>
		/// Multi_N/Multi_ID/Multi: the definitions read by read_etc (read from the program folder if none were), resolved to this
		/// model's parameters. Gx/Gy: each floor's centre of gravity, the nodes of its band weighted by mg (their mean if it has no weight).
		/// SLx/SLy: for mode 1 the wall quantity (m) = sum of length x multiplier; for 2 the held strength (kN) = length x diagnosis
		/// strength, where OpLx/OpLy is the part of it from walls 2.1 m high or less (walls with openings), the only storey where
		/// those count; for 3 the short-term allowable shear (kN). Each wall, w2, w3 and brace counts in the storey holding its
		/// mid-height, in X if it spans more than 0.1 m in x, else in Y, scaled by its reduction factor (*_r, unset below 0.00001).
		/// Rex/Rey: the eccentricity ratios, the distance across the direction between the centre of gravity and the centre of those
		/// same quantities, over the elastic radius sqrt(torsional sum / the direction's sum).
		/// </summary>
		public static void wall_capacity(int mode)
		{
			string file = Path.Combine(Application.StartupPath, "設定値.csv");
			if (etc == null && File.Exists(file)) read_etc(file);
			if (SLx == null)
			{
				SLx = new double[100];
				SLy = new double[100];
				Rex = new double[100];
				Rey = new double[100];
				OpLx = new double[100];
				OpLy = new double[100];
				Gx = new double[100];
				Gy = new double[100];
				SA = new double[100];
				A_N = new int[100];
				A = new double[1000, 100];
			}
			Multi_N = etc == null ? 0 : etc.Count;
			Multi_ID = new int[Multi_N + 1];
			Multi = new double[Multi_N + 1];
			double[] s = new double[Multi_N + 1];
			for (int k = 1; k <= Multi_N; k++)
			{
				string[] v = etc[k - 1];
				Multi_ID[k] = Parm_list.IndexOf(v[0]);
				Multi[k] = double.Parse(v[1]);
				s[k] = mode == 1 ? Multi[k] : v.Length > mode ? double.Parse(v[mode]) : 1.96 * Multi[k];
			}
			// the walls, w2, w3 and braces: x, y, z of both ends, parameter, reduction factor
			int ne = w_Inc + w2_Inc + w3_Inc + b_Inc;
			double[] ex1 = new double[ne + 1];
			double[] ey1 = new double[ne + 1];
			double[] ez1 = new double[ne + 1];
			double[] ex2 = new double[ne + 1];
			double[] ey2 = new double[ne + 1];
			double[] ez2 = new double[ne + 1];
			int[] ep = new int[ne + 1];
			double[] er = new double[ne + 1];
			int t = 0;
			for (int i = 1; i <= w_Inc; i++)
			{
				t++;
				ex1[t] = w_x1[i];
				ey1[t] = w_y1[i];
				ez1[t] = w_z1[i];
				ex2[t] = w_x2[i];
				ey2[t] = w_y2[i];
				ez2[t] = top(w_z1[i], w_z2[i], w_diag[i], w_zm[i]);
				ep[t] = w_ParmID[i];
				er[t] = w_r[i];
			}
			for (int i = 1; i <= w2_Inc; i++)
			{
				t++;
				ex1[t] = w2_x1[i];
				ey1[t] = w2_y1[i];
				ez1[t] = w2_z1[i];
				ex2[t] = w2_x2[i];
				ey2[t] = w2_y2[i];
				ez2[t] = top(w2_z1[i], w2_z2[i], w2_diag[i], w2_zm[i]);
				ep[t] = w2_ParmID[i];
				er[t] = w2_r[i];
			}
			for (int i = 1; i <= w3_Inc; i++)
			{
				t++;
				ex1[t] = w3_x1[i];
				ey1[t] = w3_y1[i];
				ez1[t] = w3_z1[i];
				ex2[t] = w3_x2[i];
				ey2[t] = w3_y2[i];
				ez2[t] = w3_z2[i];
				ep[t] = w3_ParmID[i];
				er[t] = w3_r[i];
			}
			for (int i = 1; i <= b_Inc; i++)
			{
				t++;
				ex1[t] = b_x1[i];
				ey1[t] = b_y1[i];
				ez1[t] = b_z1[i];
				ex2[t] = b_x2[i];
				ey2[t] = b_y2[i];
				ez2[t] = b_z2[i];
				ep[t] = b_ParmID[i];
				er[t] = b_r[i];
			}
			// each floor's counted elements: quantity, position across the direction, X
			double[] qv = new double[ne + 1];
			double[] qp = new double[ne + 1];
			bool[] qx = new bool[ne + 1];
			for (int j = 1; j <= floor_number; j++)
			{
				double m = 0, mx_ = 0, my_ = 0, sx = 0, sy = 0;
				int n = 0;
				for (int i = 1; i <= EleInc; i++)
				{
					if (band(z[i]) == j)
					{
						m += mg[i];
						mx_ += mg[i] * x[i];
						my_ += mg[i] * y[i];
						sx += x[i];
						sy += y[i];
						n++;
					}
				}
				Gx[j] = m > 0 ? mx_ / m : sx / n;
				Gy[j] = m > 0 ? my_ / m : sy / n;
				int nq = 0;
				OpLx[j] = 0;
				OpLy[j] = 0;
				for (t = 1; t <= ne; t++)
				{
					int p = ep[t];
					int k = p > 0 ? Array.IndexOf(Multi_ID, p, 1) : -1;
					double zm = (ez1[t] + ez2[t]) / 2, dx = Math.Abs(ex2[t] - ex1[t]), dy = Math.Abs(ey2[t] - ey1[t]);
					bool low = Math.Abs(ez2[t] - ez1[t]) <= 2.1;
					if (k < 1 || zm < w_floor[j - 1] || zm >= w_floor[j] || (dx <= 0.1 && dy <= 0.1) || Math.Abs(ez2[t] - ez1[t]) < 0.001 || (low && mode != 2)) continue;
					double v = (dx > 0.1 ? dx : dy) * s[k] * (er[t] < 0.00001 ? 1 : er[t]);
					nq++;
					qv[nq] = v;
					qp[nq] = dx > 0.1 ? (ey1[t] + ey2[t]) / 2 : (ex1[t] + ex2[t]) / 2;
					qx[nq] = dx > 0.1;
					if (low && dx > 0.1) OpLx[j] += v;
					else if (low) OpLy[j] += v;
				}
				double sumx = 0, sumy = 0, momx = 0, momy = 0;
				for (int i = 1; i <= nq; i++)
				{
					if (qx[i])
					{
						sumx += qv[i];
						momx += qv[i] * qp[i];
					}
					else
					{
						sumy += qv[i];
						momy += qv[i] * qp[i];
					}
				}
				SLx[j] = sumx;
				SLy[j] = sumy;
				double ly = momx / SLx[j], lx = momy / SLy[j];
				double KR = 0;
				for (int i = 1; i <= nq; i++) KR += qv[i] * Math.Pow(qp[i] - (qx[i] ? ly : lx), 2);
				Rex[j] = Math.Abs(Gy[j] - ly) / Math.Sqrt(KR / SLx[j]);
				Rey[j] = Math.Abs(Gx[j] - lx) / Math.Sqrt(KR / SLy[j]);
			}
		}
	}
}

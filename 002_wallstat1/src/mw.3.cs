using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
namespace wallstat1 {
	/// <summary>
	/// The wall check's quantities per storey and direction. 設定値.csv names the bearing walls, one line per wall (or brace)
	/// parameter: sign,multiplier[,strength for the general diagnosis (kN/m)[,short-term allowable shear (kN/m)]], both strengths
	/// 1.96 kN/m per unit of multiplier when left out; a line starting with # is a heading.
	/// </summary>
	public partial class mw {
		static List<string[]> etc;

		public static void read_etc(string path) {
			etc = File.ReadAllLines(path, Encoding.Default).Where(l => l.Trim() != "" && !l.StartsWith("#")).Select(l => l.Split(sep)).ToList();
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
		public static void wall_capacity(int mode) {
			string file = Path.Combine(Application.StartupPath, "設定値.csv");
			if (etc == null && File.Exists(file)) read_etc(file);
			alloc("SLx SLy Rex Rey OpLx OpLy Gx Gy SA A_N", 100);
			alloc("A", 1000, 100);
			Multi_N = etc == null ? 0 : etc.Count;
			Multi_ID = new int[Multi_N + 1];
			Multi = new double[Multi_N + 1];
			double[] s = new double[Multi_N + 1];
			for (int k = 1; k <= Multi_N; k++) {
				string[] v = etc[k - 1];
				Multi_ID[k] = Parm_list.IndexOf(v[0]);
				Multi[k] = double.Parse(v[1]);
				s[k] = mode == 1 ? Multi[k] : v.Length > mode ? double.Parse(v[mode]) : 1.96 * Multi[k];
			}
			// x, y, z of both ends, parameter, reduction factor
			var el = new List<(double, double, double, double, double, double, int, double)>();
			for (int i = 1; i <= w_Inc; i++) el.Add((w_x1[i], w_y1[i], w_z1[i], w_x2[i], w_y2[i], top(w_z1[i], w_z2[i], w_diag[i], w_zm[i]), w_ParmID[i], w_r[i]));
			for (int i = 1; i <= w2_Inc; i++) el.Add((w2_x1[i], w2_y1[i], w2_z1[i], w2_x2[i], w2_y2[i], top(w2_z1[i], w2_z2[i], w2_diag[i], w2_zm[i]), w2_ParmID[i], w2_r[i]));
			for (int i = 1; i <= w3_Inc; i++) el.Add((w3_x1[i], w3_y1[i], w3_z1[i], w3_x2[i], w3_y2[i], w3_z2[i], w3_ParmID[i], w3_r[i]));
			for (int i = 1; i <= b_Inc; i++) el.Add((b_x1[i], b_y1[i], b_z1[i], b_x2[i], b_y2[i], b_z2[i], b_ParmID[i], b_r[i]));
			for (int j = 1; j <= floor_number; j++) {
				double m = 0, mx_ = 0, my_ = 0, sx = 0, sy = 0; int n = 0;
				for (int i = 1; i <= EleInc; i++)
					if (band(z[i]) == j) { m += mg[i]; mx_ += mg[i] * x[i]; my_ += mg[i] * y[i]; sx += x[i]; sy += y[i]; n++; }
				Gx[j] = m > 0 ? mx_ / m : sx / n;
				Gy[j] = m > 0 ? my_ / m : sy / n;
				// quantity, position across the direction, X
				var q = new List<(double, double, bool)>();
				OpLx[j] = OpLy[j] = 0;
				foreach (var (x1, y1, z1, x2, y2, z2, p, r) in el) {
					int k = p > 0 ? Array.IndexOf(Multi_ID, p, 1) : -1;
					double zm = (z1 + z2) / 2, dx = Math.Abs(x2 - x1), dy = Math.Abs(y2 - y1);
					bool low = Math.Abs(z2 - z1) <= 2.1;
					if (k < 1 || zm < w_floor[j - 1] || zm >= w_floor[j] || (dx <= 0.1 && dy <= 0.1) || Math.Abs(z2 - z1) < 0.001 || (low && mode != 2)) continue;
					double v = (dx > 0.1 ? dx : dy) * s[k] * (r < 0.00001 ? 1 : r);
					q.Add((v, dx > 0.1 ? (y1 + y2) / 2 : (x1 + x2) / 2, dx > 0.1));
					if (low && dx > 0.1) OpLx[j] += v; else if (low) OpLy[j] += v;
				}
				SLx[j] = q.Where(e => e.Item3).Sum(e => e.Item1);
				SLy[j] = q.Where(e => !e.Item3).Sum(e => e.Item1);
				double ly = q.Where(e => e.Item3).Sum(e => e.Item1 * e.Item2) / SLx[j], lx = q.Where(e => !e.Item3).Sum(e => e.Item1 * e.Item2) / SLy[j];
				double KR = q.Sum(e => e.Item1 * Math.Pow(e.Item2 - (e.Item3 ? ly : lx), 2));
				Rex[j] = Math.Abs(Gy[j] - ly) / Math.Sqrt(KR / SLx[j]);
				Rey[j] = Math.Abs(Gx[j] - lx) / Math.Sqrt(KR / SLy[j]);
			}
		}
	}
}

// Stand-in for the external analysis engine that both programs start (calc.exe beside wallstat1,
// calc_1.exe beside wallstat_seq). No registry serves such an engine and a real nonlinear solver would
// outgrow all its callers, so this is a plain LINEAR lumped-mass storey model written from its callers:
// it computes its results from its inputs (model, ini, load and wave records), nothing is canned.
//
// Arguments (all optional; with none, the fixed names in the working folder are used):
//   -t model  -o trj  -p parm  -d stress csv  -mn member csv  -i ini  -l load  -calc n  -mode n  -g N {x1 x2 y1 y2 dx1 dx2 dy1 dy2}xN
//   -amp a (extra scale of every record)  -endt s (length)  -degree d (turns the horizontal input by d degrees)
//   -c, -df, -eng, -geong, -anker are accepted and not used. A repeated -p is accepted (the first is kept).
//   Defaults: default.ini, test.mod, parm.csv, load.csv (in this program's folder when arguments are given,
//   else in the working folder), out.trj, dataout.csv. parm.csv and data.csv are not read: each spring of
//   the model carries its own stiffness.
//
// Model file (test.mod), plainest form: lines "# ..." and blank lines are skipped, other sections are skipped.
//   [node]    id,x,y,z,weight        (m, kN)          one line a node
//   [spring]  id,node_i,node_j,kx,ky (kN/m)           a horizontal spring between the levels of its two nodes
//   The distinct node heights (to the mm) are the levels; the lowest is the ground (fixed). A level's mass
//   is the weight of its nodes / g. Each spring joins the levels of its ends in X and in Y.
// ini line 1: steps,dt,outInterval (length = steps*dt; an output row every outInterval*dt seconds).
// load csv: 3 lines X, Y, Z: flag,wavefile,samples per second,coef,scale. flag 0 = off, 1 = displacement record (m),
//   4 = acceleration record (m/s2 x coef); the record is the first column of each line of wavefile, x coef x scale x amp.
// -calc: trial runs -2,-4,-6,1,2,4,6 and full runs -1,-3,-5,0,3,5,7 step with dt x 25,20,15,10,5,2,1;
//   8,9,10 step with dt x 2,5,10 but never past the stability limit; no -calc: dt x 1.
//   A trial runs the first tenth of the length and prints OK when the explicit step is stable, else NG.
// Damping: 2 % of critical in the first mode of each direction, proportional to mass. Central differences.
//
// Standard output: "calculating % ddd.dd" progress lines, "<j>F dx:<drift m>m:<shear kN>kN" and dy lines
//   per storey at each output row, and OK or NG at the end of a trial.
// Stress csv (-d): a header line, then one row per output step, every value followed by a comma:
//   0 time | 1-4 storey drift X of storeys 1-4 | 5-8 drift Y | 9,10,11 ground displacement X,Y,Z |
//   12-15 displacement X of floors 1-4 | 16-19 the same relative to the ground | 20-23, 24-27 the same in Y
//   (floors past N repeat floor N) |
//   28-31 storey shear X (kN) of storeys 1-4 | 32-35 shear Y | 36,37 ground acceleration X,Y | 38,39 ground velocity X,Y |
//   from 40, for each storey j = 1..N: drift X, drift Y, shear X, shear Y. Storeys past N read 0.
// Trj (-o), one record a line:
//   wave,<record name> / dt,<output interval s> / div,<outInterval> / floors,N / height,<level heights 0..N>
//   weight,<floor weights 1..N kN> / yield,<first row with a storey drift angle of 1/120 or more, else 0>
//   ultimate,<the same for 1/30> / nodes,M then node,id,x,y,z,level per node / springs,S then per spring
//   spring,id,en,un: its axial force (kN) and deformation (m), tension positive, at the output row of the largest storey
//   drift angle: un is the displacement of its j end relative to its i end (each end moves as its level) along the spring,
//   en = k un with k = (kx + ky) L2 / (dx2 + dy2) (0 for a vertical spring) / steps,K then per row
//   t,drift X 1..N,drift Y 1..N,shear X 1..N,shear Y 1..N,ground X,ground Y
// Member csv (-mn): storey,max |drift X|,max |drift Y|,max |shear X|,max |shear Y|.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace solver
{
	static class Program
	{
		static readonly CultureInfo inv = CultureInfo.InvariantCulture;
		// the readers use Encoding.Default; written without a byte-order mark, as ANSI text has none
		static readonly Encoding enc = Encoding.Default.CodePage == 65001 ? new UTF8Encoding(false) : Encoding.Default;

		static int Main(string[] args)
		{
			var a = new Dictionary<string, string>();
			for (int i = 0; i < args.Length; i++)
			{
				string k = args[i];
				if (!k.StartsWith("-") || i + 1 >= args.Length) continue;
				if (k == "-g") { int n = int.Parse(args[++i]); i += 8 * n; continue; }
				if (!a.ContainsKey(k)) a[k] = args[i + 1].Trim('"', ' ');
				i++;
			}
			// this program's folder; started as "<folder>\calc.exe" (Mono, MONO_IOMAP) the base directory would stop at the last '/'
			string dir = args.Length == 0 ? "" : Path.GetDirectoryName(typeof(Program).Assembly.Location.Replace('\\', '/'));
			string Arg(string k, string def) => a.ContainsKey(k) ? a[k] : def;
			try
			{
				Run(Arg("-t", Path.Combine(dir, "test.mod")), Arg("-i", Path.Combine(dir, "default.ini")), Arg("-l", Path.Combine(dir, "load.csv")),
					Arg("-o", "out.trj"), Arg("-d", "dataout.csv"), Arg("-mn", null), a.ContainsKey("-calc") ? int.Parse(Arg("-calc", "0")) : (int?)null,
					double.Parse(Arg("-amp", "1"), inv), a.ContainsKey("-endt") ? double.Parse(a["-endt"], inv) : -1, double.Parse(Arg("-degree", "0"), inv));
				return 0;
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message.Replace("OK", "ok").Replace("NG", "ng"));
				return 1;
			}
		}

		static double D(string s) => double.Parse(s.Trim().Trim('"'), inv);

		static void Run(string model, string ini, string load, string trj, string outCsv, string mn, int? code, double amp, double endt, double degree)
		{
			// model
			var nodes = new List<double[]>(); var springs = new List<double[]>(); string sec = "";
			foreach (string raw in File.ReadAllLines(model, Encoding.Default))
			{
				string l = raw.Trim();
				if (l == "" || l.StartsWith("#")) continue;
				if (l.StartsWith("[")) { sec = l.Substring(0, l.IndexOf(']') + 1).ToLowerInvariant(); continue; }
				double[] f = l.Split(',').Select(D).ToArray();
				if (sec == "[node]") nodes.Add(f); else if (sec == "[spring]") springs.Add(f);
			}
			double[] z = nodes.Select(n => Math.Round(n[3], 3)).Distinct().OrderBy(v => v).ToArray();
			int N = z.Length - 1;
			if (N < 1) throw new Exception("the model has no floor above the ground");
			var level = new Dictionary<int, int>();
			foreach (var n in nodes) level[(int)n[0]] = Array.IndexOf(z, Math.Round(n[3], 3));
			double[] w = new double[N + 1];
			foreach (var n in nodes) w[level[(int)n[0]]] += n[4];
			double[] m = w.Select(v => Math.Max(v, 1e-3) / 9.80665).ToArray();
			var sp = springs.Select(s => new { i = Math.Min(level[(int)s[1]], level[(int)s[2]]), j = Math.Max(level[(int)s[1]], level[(int)s[2]]), kx = s[3], ky = s[4] })
				.Where(s => s.i != s.j).ToList();
			double[,] Kx = new double[N + 1, N + 1], Ky = new double[N + 1, N + 1];
			foreach (var s in sp)
			{
				Kx[s.i, s.i] += s.kx; Kx[s.j, s.j] += s.kx; Kx[s.i, s.j] -= s.kx; Kx[s.j, s.i] -= s.kx;
				Ky[s.i, s.i] += s.ky; Ky[s.j, s.j] += s.ky; Ky[s.i, s.j] -= s.ky; Ky[s.j, s.i] -= s.ky;
			}
			double[] wx = Omega(Kx, m, N), wy = Omega(Ky, m, N);
			double wmax = Math.Max(wx[1], wy[1]);

			// time stepping
			string[] head = File.ReadAllLines(ini, Encoding.Default)[0].Split(',');
			double dt0 = D(head[1]), len = Math.Round(D(head[0])) * dt0;
			int outInt = (int)Math.Round(D(head[2]));
			if (endt > 0) len = endt;
			bool trial = code.HasValue && new[] { -2, -4, -6, 1, 2, 4, 6 }.Contains(code.Value);
			int c = code ?? 7;
			double fac = c >= 8 && c <= 10 ? new[] { 2.0, 5, 10 }[c - 8] : new[] { 15.0, 15, 20, 20, 25, 25, 10, 10, 5, 5, 2, 2, 1, 1 }[Math.Min(Math.Max(c + 6, 0), 13)];
			double dt = dt0 * fac;
			if (c >= 8 && c <= 10 && wmax > 0) dt = Math.Min(dt, 0.9 * 2 / wmax);
			bool stable = dt * wmax < 2;
			if (trial) len /= 10;
			double outDt = outInt * dt0;

			// ground motion
			string[] ld = File.ReadAllLines(load, Encoding.Default);
			var g = new Ground[3]; string wave = "";
			for (int d = 0; d < 3; d++)
			{
				g[d] = new Ground(d < ld.Length ? ld[d] : "0", load, amp);
				if (wave == "" && g[d].on) wave = g[d].name;
			}
			double cs = Math.Cos(degree * Math.PI / 180), sn = Math.Sin(degree * Math.PI / 180);

			Console.WriteLine("model: " + N + " storeys, " + nodes.Count + " nodes, " + sp.Count + " springs");
			Console.WriteLine("first period x " + (2 * Math.PI / wx[0]).ToString("0.000", inv) + " s, y " + (2 * Math.PI / wy[0]).ToString("0.000", inv) + " s");
			double[] ux = new double[N + 1], uxp = new double[N + 1], uy = new double[N + 1], uyp = new double[N + 1];
			double ax = 2 * 0.02 * wx[0], ay = 2 * 0.02 * wy[0];
			var rows = new List<double[]>();
			int steps = (int)Math.Ceiling(len / dt), perOut = Math.Max(1, (int)Math.Round(outDt / dt)), pct = -1;
			bool blown = false;
			for (int s = 0; s <= steps; s++)
			{
				double t = s * dt;
				double gx = g[0].Acc(t), gy = g[1].Acc(t);
				double agx = gx * cs - gy * sn, agy = gx * sn + gy * cs;
				if (s % perOut == 0)
				{
					double[] r = Row(t, N, ux, uy, Kx, Ky, sp.Select(q => new[] { q.i, q.j }).ToList(), sp.Select(q => new[] { q.kx, q.ky }).ToList(), g, cs, sn);
					rows.Add(r);
					for (int j = 1; j <= N; j++)
					{
						Console.WriteLine(j + "F dx:" + r[40 + 4 * (j - 1)].ToString("0.00000", inv) + "m:" + r[42 + 4 * (j - 1)].ToString("0.00", inv) + "kN");
						Console.WriteLine(j + "F dy:" + r[41 + 4 * (j - 1)].ToString("0.00000", inv) + "m:" + r[43 + 4 * (j - 1)].ToString("0.00", inv) + "kN");
					}
				}
				int p = (int)(100.0 * s / Math.Max(steps, 1));
				if (p != pct) { pct = p; Console.WriteLine("calculating % " + (100.0 * s / Math.Max(steps, 1)).ToString("000.00", inv)); }
				Step(ux, uxp, Kx, m, ax, dt, agx, N); Step(uy, uyp, Ky, m, ay, dt, agy, N);
				if (ux.Concat(uy).Any(v => double.IsNaN(v) || Math.Abs(v) > 1e6)) { blown = true; Console.WriteLine("the response diverged at " + t.ToString("0.000", inv) + " s"); break; }
			}
			if (trial) Console.WriteLine(stable && !blown ? "OK" : "NG");
			Write(outCsv, trj, mn, rows, N, z, w, nodes, springs, level, wave, outDt, outInt);
		}

		// natural circular frequencies: [0] the first, [1] the highest
		static double[] Omega(double[,] K, double[] m, int N)
		{
			double[,] A = new double[N, N];
			for (int i = 0; i < N; i++) for (int j = 0; j < N; j++) A[i, j] = K[i + 1, j + 1] / Math.Sqrt(m[i + 1] * m[j + 1]);
			for (int sweep = 0; sweep < 100; sweep++)
			{
				double off = 0;
				for (int p = 0; p < N; p++) for (int q = p + 1; q < N; q++) off += A[p, q] * A[p, q];
				if (off < 1e-20) break;
				for (int p = 0; p < N; p++) for (int q = p + 1; q < N; q++)
				{
					if (Math.Abs(A[p, q]) < 1e-30) continue;
					double th = 0.5 * Math.Atan2(2 * A[p, q], A[q, q] - A[p, p]), c = Math.Cos(th), s = Math.Sin(th);
					for (int k = 0; k < N; k++) { double kp = A[k, p], kq = A[k, q]; A[k, p] = c * kp - s * kq; A[k, q] = s * kp + c * kq; }
					for (int k = 0; k < N; k++) { double pk = A[p, k], qk = A[q, k]; A[p, k] = c * pk - s * qk; A[q, k] = s * pk + c * qk; }
				}
			}
			var e = Enumerable.Range(0, N).Select(i => Math.Max(A[i, i], 0)).ToArray();
			double lo = e.Where(v => v > 1e-12).DefaultIfEmpty(1e-12).Min();
			return new[] { Math.Sqrt(lo), Math.Sqrt(e.Max()) };
		}

		// one central-difference step of M u'' + a M u' + K u = -M ag (u relative to the ground; level 0 fixed)
		static void Step(double[] u, double[] up, double[,] K, double[] m, double a, double dt, double ag, int N)
		{
			double[] next = new double[N + 1];
			for (int i = 1; i <= N; i++)
			{
				double ku = 0;
				for (int j = 1; j <= N; j++) ku += K[i, j] * u[j];
				next[i] = (2 * u[i] - up[i] + a * dt / 2 * up[i] - dt * dt * (ag + ku / m[i])) / (1 + a * dt / 2);
			}
			Array.Copy(u, up, N + 1); Array.Copy(next, u, N + 1);
		}

		static double[] Row(double t, int N, double[] ux, double[] uy, double[,] Kx, double[,] Ky, List<int[]> ij, List<double[]> k, Ground[] g, double cs, double sn)
		{
			double[] r = new double[40 + 4 * N];
			double gx = g[0].Disp(t) * cs - g[1].Disp(t) * sn, gy = g[0].Disp(t) * sn + g[1].Disp(t) * cs;
			double vx = g[0].Vel(t) * cs - g[1].Vel(t) * sn, vy = g[0].Vel(t) * sn + g[1].Vel(t) * cs;
			double ax = g[0].Acc(t) * cs - g[1].Acc(t) * sn, ay = g[0].Acc(t) * sn + g[1].Acc(t) * cs;
			r[0] = t; r[9] = gx; r[10] = gy; r[11] = g[2].Disp(t); r[36] = ax; r[37] = ay; r[38] = vx; r[39] = vy;
			for (int j = 1; j <= N; j++)
			{
				double qx = 0, qy = 0;
				for (int s = 0; s < ij.Count; s++)
					if (ij[s][0] < j && ij[s][1] >= j) { qx += k[s][0] * (ux[ij[s][1]] - ux[ij[s][0]]); qy += k[s][1] * (uy[ij[s][1]] - uy[ij[s][0]]); }
				double dx = ux[j] - ux[j - 1], dy = uy[j] - uy[j - 1];
				int b = 40 + 4 * (j - 1);
				r[b] = dx; r[b + 1] = dy; r[b + 2] = qx; r[b + 3] = qy;
				if (j <= 4) { r[j] = dx; r[4 + j] = dy; r[27 + j] = qx; r[31 + j] = qy; }
			}
			for (int j = 1; j <= 4; j++)
			{
				int f = Math.Min(j, N);
				r[11 + j] = gx + ux[f]; r[15 + j] = ux[f]; r[19 + j] = gy + uy[f]; r[23 + j] = uy[f];
			}
			return r;
		}

		static void Write(string csv, string trj, string mn, List<double[]> rows, int N, double[] z, double[] w, List<double[]> nodes, List<double[]> springs, Dictionary<int, int> level, string wave, double outDt, int outInt)
		{
			string F(double v) => v.ToString("G6", inv);
			using (var o = new StreamWriter(csv, false, enc))
			{
				o.WriteLine("t,drift x1-4,drift y1-4,ground x,ground y,ground z,floor x1-4,rel x1-4,floor y1-4,rel y1-4,shear x1-4,shear y1-4,acc x,acc y,vel x,vel y,per storey: drift x,drift y,shear x,shear y,");
				foreach (var r in rows) o.WriteLine(string.Concat(r.Select(v => F(v) + ",")));
			}
			int Reach(double lim)
			{
				for (int k = 0; k < rows.Count; k++)
					for (int j = 1; j <= N; j++)
						if (Math.Max(Math.Abs(rows[k][40 + 4 * (j - 1)]), Math.Abs(rows[k][41 + 4 * (j - 1)])) >= lim * (z[j] - z[j - 1])) return k + 1;
				return 0;
			}
			using (var o = new StreamWriter(trj, false, enc))
			{
				o.WriteLine("wave," + wave); o.WriteLine("dt," + F(outDt)); o.WriteLine("div," + outInt); o.WriteLine("floors," + N);
				o.WriteLine("height," + string.Join(",", z.Select(v => F(v - z[0]))));
				o.WriteLine("weight," + string.Join(",", w.Skip(1).Select(F)));
				o.WriteLine("yield," + Reach(1.0 / 120)); o.WriteLine("ultimate," + Reach(1.0 / 30));
				o.WriteLine("nodes," + nodes.Count);
				foreach (var n in nodes) o.WriteLine("node," + (int)n[0] + "," + F(n[1]) + "," + F(n[2]) + "," + F(n[3]) + "," + level[(int)n[0]]);
				// the level displacements (relative to the ground) at the row of the largest storey drift angle
				int top = 0;
				double worst = -1;
				for (int k = 0; k < rows.Count; k++)
				{
					for (int j = 1; j <= N; j++)
					{
						double ang = Math.Max(Math.Abs(rows[k][40 + 4 * (j - 1)]), Math.Abs(rows[k][41 + 4 * (j - 1)])) / Math.Max(z[j] - z[j - 1], 1e-6);
						if (ang > worst)
						{
							worst = ang;
							top = k;
						}
					}
				}
				double[] Ux = new double[N + 1], Uy = new double[N + 1];
				for (int j = 1; j <= N && rows.Count > 0; j++)
				{
					Ux[j] = Ux[j - 1] + rows[top][40 + 4 * (j - 1)];
					Uy[j] = Uy[j - 1] + rows[top][41 + 4 * (j - 1)];
				}
				var at = nodes.ToDictionary(n => (int)n[0]);
				o.WriteLine("springs," + springs.Count);
				foreach (var s in springs)
				{
					double[] a = at[(int)s[1]], b = at[(int)s[2]];
					int la = level[(int)s[1]], lb = level[(int)s[2]];
					double dx = b[1] - a[1], dy = b[2] - a[2], dz = b[3] - a[3], L = Math.Sqrt(dx * dx + dy * dy + dz * dz), h2 = dx * dx + dy * dy;
					double un = L > 0 ? ((Ux[lb] - Ux[la]) * dx + (Uy[lb] - Uy[la]) * dy) / L : 0;
					double en = h2 > 0 ? (s[3] + s[4]) * L * L / h2 * un : 0;
					o.WriteLine("spring," + (int)s[0] + "," + F(en) + "," + F(un));
				}
				o.WriteLine("steps," + rows.Count);
				foreach (var r in rows)
				{
					var v = new List<double> { r[0] };
					for (int q = 0; q < 4; q++) for (int j = 1; j <= N; j++) v.Add(r[40 + 4 * (j - 1) + q]);
					v.Add(r[9]); v.Add(r[10]);
					o.WriteLine(string.Join(",", v.Select(F)));
				}
			}
			if (mn == null) return;
			using (var o = new StreamWriter(mn, false, enc))
			{
				o.WriteLine("storey,max drift x,max drift y,max shear x,max shear y");
				for (int j = 1; j <= N; j++)
					o.WriteLine(j + "," + string.Join(",", Enumerable.Range(0, 4).Select(q => F(rows.Max(r => Math.Abs(r[40 + 4 * (j - 1) + q]))))));
			}
		}
	}

	// one line of the load csv: the record, as ground displacement, velocity and acceleration at any time
	class Ground
	{
		public bool on; public string name = "";
		double[] d, v, a; double rate;

		public Ground(string line, string load, double amp)
		{
			string[] f = line.Split(',');
			int flag = int.Parse(f[0].Trim());
			on = flag > 0 && f.Length >= 5;
			if (!on) return;
			string file = f[1].Trim().Trim('"');
			name = Path.GetFileNameWithoutExtension(file.Replace('\\', '/'));
			rate = double.Parse(f[2], CultureInfo.InvariantCulture);
			double sc = double.Parse(f[3], CultureInfo.InvariantCulture) * double.Parse(f[4], CultureInfo.InvariantCulture) * amp;
			string path = new[] { file, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(Path.GetDirectoryName(Path.GetFullPath(load)), file) }.FirstOrDefault(File.Exists);
			if (path == null) throw new FileNotFoundException("wave file not found: " + file);
			var rec = new List<double>();
			foreach (string l in File.ReadAllLines(path, Encoding.Default))
				if (double.TryParse(l.Split(',')[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double x)) rec.Add(x * sc);
			int n = rec.Count; double h = 1 / rate;
			d = new double[n]; v = new double[n]; a = new double[n];
			if (flag == 4)
			{
				a = rec.ToArray();
				for (int i = 1; i < n; i++) { v[i] = v[i - 1] + (a[i - 1] + a[i]) * h / 2; d[i] = d[i - 1] + (v[i - 1] + v[i]) * h / 2; }
			}
			else
			{
				d = rec.ToArray();
				for (int i = 1; i < n - 1; i++) { v[i] = (d[i + 1] - d[i - 1]) / (2 * h); a[i] = (d[i + 1] - 2 * d[i] + d[i - 1]) / (h * h); }
			}
		}

		double At(double[] s, double t)
		{
			if (!on || s.Length == 0) return 0;
			double x = t * rate; int i = (int)x;
			if (i >= s.Length - 1) return s == d ? s[s.Length - 1] : 0;
			return s[i] + (s[i + 1] - s[i]) * (x - i);
		}

		public double Disp(double t) => At(d, t);
		public double Vel(double t) => At(v, t);
		public double Acc(double t) => At(a, t);
	}
}

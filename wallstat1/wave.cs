using System;
namespace wallstat1
{
	/// <summary>The input ground motion.</summary>
	public static class wave
	{
		public static double dt;
		public static int nin;
		/// <summary>
		/// SI value (spectrum intensity) of the record held in calc.wave_a column 0 (m/s2), scaled by acc,
		/// over its first n steps of dt: the mean velocity response (damping 20 %) over periods 0.1-2.5 s.
		/// </summary>
		public static string calc_SI(double acc, int n)
		{
			n = Math.Min(n, Math.Max(nin - 2, 0));
			double si = 0, h = 0.2, dT = 0.02;
			for (double T = 0.1; T < 2.5 - 1e-9; T += dT)
			{
				double w = 2 * Math.PI / T, u = 0, v = 0, a = -calc.wave_a[0, 0] * acc, vmax = 0;
				double k = w * w + 4 * h * w / dt + 4 / (dt * dt);
				for (int i = 1; i < n; i++)
				{
					double p = -calc.wave_a[i, 0] * acc + 4 / (dt * dt) * u + 4 / dt * v + a + 2 * h * w * (2 / dt * u + v);
					double un = p / k, vn = 2 / dt * (un - u) - v;
					a = 4 / (dt * dt) * (un - u) - 4 / dt * v - a;
					u = un;
					v = vn;
					vmax = Math.Max(vmax, Math.Abs(v));
				}
				si += vmax * dT;
			}
			return "SI=" + (si / 2.4).ToString("0.0") + "kine";
		}
	}
}

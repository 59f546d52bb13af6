namespace wallstat1
{
	/// <summary>
	/// Options of the CEDXM import (mw.import_xml), read by the input.xml* readers. mod5: each CSV of the set is written anew
	/// (else rows are added to what the files hold); mod15: exterior lines, openings and other walls give glass and partition walls
	/// (wall2.csv); mod3: wall, opening and brace ends within val3 mm of the half-module grid move onto it; mod4: heights within
	/// val4 mm of a level move onto it (off: a brace's top under a beam, as the file gives it, reaches the beam's level); x_minf, y_minf, z_min (m) are taken off the
	/// roof vertices: x_minf, y_minf 0, as the set keeps the file's plan coordinates; z_min is the file's first level, which import_xml
	/// takes off every height of the set.
	/// </summary>
	public static class CEDXM
	{
		public static bool mod15 = true;
		public static bool mod3 = true;
		public static bool mod4;
		public static bool mod5 = true;
		public static double val3 = 10;
		public static double val4 = 50;
		public static double x_minf;
		public static double y_minf;
		public static double z_min;
	}
}

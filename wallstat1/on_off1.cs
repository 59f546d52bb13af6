/*
 * Global display switches and view settings for the 3D view and report figures, held as statics so
 * any class can read or change them. Only Line and Surface start on, trans starts at 1 and the
 * light sits at (-20, -30, 40); everything else starts at its type's default of false, zero or
 * null.
 */
namespace wallstat1
{
	/// <summary>Display switches of the 3D view and the report figures.</summary>
	public static class on_off1
	{
		public static bool Accel;
		public static bool Initialpos;
		public static bool JointComp;
		public static bool JointCompV;
		public static bool JointTens;
		public static bool JointTensV;
		public static bool Line = true;
		public static bool LineFrame;
		public static bool RatioQu;
		public static bool Relative;
		public static bool Shear;
		public static bool ShearV;
		public static bool ShowDisp;
		public static bool ShowRatio;
		public static bool SprAxial;
		public static bool SprAxialV;
		public static bool SprMoment;
		public static bool SprMoment2;
		public static bool SprMoment3;
		public static bool SprMomentV;
		public static bool SprMomentV2;
		public static bool SprShear;
		public static bool SprShear2;
		public static bool SprShearV;
		public static bool SprShearV2;
		public static bool Surface = true;
		public static bool material_trans;
		public static int FontSize;
		public static double MinimumDefSize;
		public static double trans = 1;
		public static float light_x = -20;
		public static float light_y = -30;
		public static float light_z = 40;
		public static string ShowUnit;
	}
}

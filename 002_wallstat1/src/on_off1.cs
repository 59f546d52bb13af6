namespace wallstat1 {
	/// <summary>Display switches of the 3D view and the report figures.</summary>
	public static class on_off1 {
		public static bool Accel, Initialpos, JointComp, JointCompV, JointTens, JointTensV, Line = true, LineFrame, RatioQu, Relative, Shear, ShearV, ShowDisp, ShowRatio;
		public static bool SprAxial, SprAxialV, SprMoment, SprMoment2, SprMoment3, SprMomentV, SprMomentV2, SprShear, SprShear2, SprShearV, SprShearV2, Surface = true, material_trans;
		public static int FontSize;
		public static double MinimumDefSize, trans = 1;
		public static float light_x = -20, light_y = -30, light_z = 40;
		public static string ShowUnit;
	}
}

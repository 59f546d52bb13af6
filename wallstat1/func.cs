namespace wallstat1
{
	/// <summary>Camera state of the 3D view.</summary>
	public static class func
	{
		public static double[] cnt = new double[3];
		public static double farZ;
		public static double fov;
		public static double nearZ;
		public static double phaiC;
		public static double thetaC;
		public static bool walk;
	}
}

namespace wallstat1
{
	public static class DatSave
	{
		/// <summary>Column of mw.Fs: the axial or the lateral combination.</summary>
		public enum Comb
		{
			axial,
			lateral
		}
	}
}

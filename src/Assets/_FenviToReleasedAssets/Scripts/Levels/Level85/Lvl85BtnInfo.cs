namespace DraleRa
{
	/// <summary>Where a button of room 85's board is: its row and its column.</summary>
	[System.Serializable]
	public class Lvl85BtnInfo
	{
		public enum Row { First, Second, Third, Fourth, Fifth }

		public enum Col { First, Second, Third, Fourth, Fifth }

		public Row m_rowInfo;

		public Col m_colInfo;
	}
}

namespace DraleRa
{
	/// <summary>
	/// Направление свайпа
	/// </summary>
	[System.Flags]
	public enum SwipeDirection
	{
		None = 0,
		Left = 1,
		Right = 2,
		Up = 4,
		Down = 8
	}
}

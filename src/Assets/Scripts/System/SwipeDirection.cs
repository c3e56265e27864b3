/*
 * Swipe directions as bit flags, so a diagonal is two sides ORed: LeftUp is 1 | 4 = 5.
 */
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
		Down = 8,
		LeftUp = Left | Up,
		LeftDown = Left | Down,
		RightUp = Right | Up,
		RightDown = Right | Down
	}
}

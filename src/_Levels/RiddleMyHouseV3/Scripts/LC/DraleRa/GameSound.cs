namespace DraleRa
{
	/// <summary>Indices of SoundController's main sounds (PlayMainSound).</summary>
	public static class GameSound
	{
		public const int Lose = 19;
		public const int Win = 20;
	}
}

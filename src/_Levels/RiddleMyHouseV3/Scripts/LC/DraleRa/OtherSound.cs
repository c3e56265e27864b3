namespace DraleRa
{
	/// <summary>Indices of SoundController's other sounds (PlayOtherSound).</summary>
	public static class OtherSound
	{
		public const int Swipe = 8;
	}
}

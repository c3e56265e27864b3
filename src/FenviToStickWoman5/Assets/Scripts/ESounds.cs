namespace DraleRa
{
    /// <summary>Names of the main sound indices (SoundController.PlayMainSound) that room 99 plays.</summary>
    public enum ESounds
    {
        Lose = 19,
        Win = 20
    }
}

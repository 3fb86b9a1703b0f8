namespace Assets.Scripts
{
    /// <summary>
    /// Kinds of shop items the player can use in play.
    /// </summary>
    public enum PlayableProductTypes
    {
        Bubble
    }
}

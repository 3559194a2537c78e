namespace RenraVo.SimpleUi.Footprints.Adapter
{
    /// <summary>
    /// A slide's 360 marker of any version (MarkerV2, MarkerV3), as the photosphere loader tells them apart.
    /// </summary>
    public interface MarkerLike
    {
    }
}

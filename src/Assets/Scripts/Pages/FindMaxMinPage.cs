namespace Assets.Scripts.Pages
{
    /// <summary>
    /// The find-max and find-min games; only their game types are part of this project.
    /// </summary>
    public class FindMaxMinPage
    {
        public enum GameType
        {
            FindMax,
            FindMin
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Utilities for testing for this enum.
    /// </summary>
    public class CommonTypesUtil
    {
        public static bool StatusIsSuccess(ResponseStatus status)
        {
            // Only positive values count as success; zero and negatives do not.
            return (int)status > 0;
        }
    }
}

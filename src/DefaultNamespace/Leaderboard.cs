using System.Collections.Generic;

namespace DefaultNamespace
{
    /// <summary>
    /// The root of the saved high-score file.
    /// </summary>
    public class Leaderboard
    {
        public List<HighScoreEntry> entries = new List<HighScoreEntry>();
    }
}

/*
 * One leaderboard row, pairing a player name with an integer score.
 */
namespace DefaultNamespace
{
    public class HighScoreEntry
    {
        public string name;
        public int score;
    }
}

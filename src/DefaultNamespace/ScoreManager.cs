using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Keeps the round's score and shows each change on the HUD.
    /// </summary>
    public class ScoreManager : MonoBehaviour
    {
        public static ScoreManager Instance;
        public int score;

        private void Awake()
        {
            Instance = this;
        }

        public void IncrementScore(int amount)
        {
            score += amount;
            UiManager.Instance.SetScore(score);
        }

        public void DecrementScore(int amount)
        {
            IncrementScore(-amount);
        }
    }
}

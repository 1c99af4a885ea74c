/// <summary>
/// Names nineteen sound effects as integers 0 to 18, each passed to the sound manager's PlaySFX.
/// </summary>
public enum SFX : int
{
   Instructions=0,
   Gunshot=1,
   BreakGlass=2,
   BreakIce=3,
   BreakWood=4,
   BurglarHit=5,
   BurglarOw=6,
   GunRichochet=7,
   GunShellDrop=8,
   LevelThreeSecondsLeft=9,
   LevelStart=10,
   LevelEnd=11,
   ScoreShow=12,
   ColourSwapBlue=13,
   ColourSwapRed=14,
   Applause=15,
   Error=16,
   Appear=17,
   Hide=18,
}

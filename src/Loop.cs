/// <summary>
/// Names five loop entries, Menu through ScoreGrow, backed by integers 0 to 4.
/// </summary>
public enum Loop : int
{
    Menu = 0,
    Level1 = 1,
    Level1End = 2,
    Ambience = 3,
    ScoreGrow = 4,
}

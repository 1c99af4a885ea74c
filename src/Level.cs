/// <summary>
/// Names four levels, three games and a finale, as integers 0 to 3.
/// </summary>
public enum Level : int
{
   GAME1 = 0,
   GAME2 = 1,
   GAME3 = 2,
   FINALE = 3,
}

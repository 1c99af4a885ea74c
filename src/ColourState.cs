/// <summary>
/// Red or blue colour, compared against ColourManager's current colour to judge hits.
/// </summary>
public enum ColourState : int
{
   RED = 0,
   BLUE = 1,
}

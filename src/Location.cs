/// <summary>
/// Where the player is: in China, or anywhere else.
/// </summary>
public enum Location
{
    China,
    Global,
}

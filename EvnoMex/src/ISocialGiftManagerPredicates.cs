/// <summary>
/// Empty interface with no members for implementers to provide.
/// </summary>
public interface ISocialGiftManagerPredicates
{
}

/// <summary>
/// An animal's news in the album, as its badge shows them: none, a newly unlocked slot not seen
/// yet, or new pictures not seen yet.
/// </summary>
public enum AnimalCollectionState
{
	NONE = 0,
	UNLOCKED = 1,
	NEW_IMAGES = 2
}

/// <summary>
/// Offers to make a barren island live again.
/// </summary>
public class UnbarrenController : WindowController
{
	private Island island;

	public void Init(Island island)
	{
		this.island = island;
	}
}

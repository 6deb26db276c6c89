/// <summary>
/// Setter through which a component receives the lock manager.
/// </summary>
public interface ILockManagerRequired
{
	void SetLockManager(ILockManager lockManager);
}

/// <summary>
/// Empty interface: it declares no members, so implementers provide nothing.
/// </summary>
public interface ICameraManager
{
}

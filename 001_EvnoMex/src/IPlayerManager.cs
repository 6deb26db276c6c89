public interface IPlayerManager
{
}

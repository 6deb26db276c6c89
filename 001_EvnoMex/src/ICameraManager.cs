public interface ICameraManager
{
}

public interface IConfig
{
}

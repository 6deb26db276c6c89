public interface ISocialGiftManager
{
}

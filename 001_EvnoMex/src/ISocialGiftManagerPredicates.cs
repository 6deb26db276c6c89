public interface ISocialGiftManagerPredicates
{
}

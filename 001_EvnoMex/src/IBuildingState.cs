public interface IBuildingState
{
	int GetPlayerXP();
}

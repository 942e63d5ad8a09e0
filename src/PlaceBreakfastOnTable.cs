/// <summary>
/// Calling PlaceBreakfast ends the inherited UseTask immediately.
/// </summary>
public class PlaceBreakfastOnTable : UseTask {

	public void PlaceBreakfast()
	{
		EndTask();
	}
}

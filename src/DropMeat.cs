/// <summary>
/// Calling MeatDrop ends the inherited UseTask immediately.
/// </summary>
public class DropMeat : UseTask {

	public void MeatDrop()
	{
		EndTask();
	}
}

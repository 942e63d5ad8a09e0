/// <summary>
/// Calling BBQ here ends the inherited UseTask immediately.
/// </summary>
public class FindPetFood : UseTask {

	public void BBQ()
	{
		EndTask();
	}
}

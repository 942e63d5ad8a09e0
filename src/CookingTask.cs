/// <summary>
/// Calling UseCookingStove ends the inherited UseTask immediately.
/// </summary>
public class CookingTask : UseTask {

	public void UseCookingStove()
	{
		EndTask();
	}
}

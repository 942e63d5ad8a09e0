/// <summary>
/// Calling RemoveFire ends the inherited UseTask immediately.
/// </summary>
public class FireTask : UseTask {

	public void RemoveFire()
	{
		EndTask();
	}
}

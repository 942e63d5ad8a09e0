/// <summary>
/// Calling SetBehavior ends the inherited UseTask immediately.
/// </summary>
public class DogWalk : UseTask {

	public void SetBehavior()
	{
		EndTask();
	}
}

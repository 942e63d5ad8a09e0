/// <summary>
/// Calling StartBehavior ends the inherited UseTask and does nothing else.
/// </summary>
public class GetKidToSleepTask : UseTask {

	public void StartBehavior()
	{
		EndTask();
	}
}

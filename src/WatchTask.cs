/// <summary>
/// Sit only finishes the use task through the inherited EndTask.
/// </summary>
public class WatchTask : UseTask {

	public void Sit()
	{
		EndTask();
	}
}

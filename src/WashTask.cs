/// <summary>
/// Wash only finishes the use task through the inherited EndTask.
/// </summary>
public class WashTask : UseTask {

	public void Wash()
	{
		EndTask();
	}
}

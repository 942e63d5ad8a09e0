/// <summary>
/// StartChat only finishes the use task through the inherited EndTask.
/// </summary>
public class SolarSystemTask : UseTask {

	public void StartChat()
	{
		EndTask();
	}
}

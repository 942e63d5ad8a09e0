/// <summary>
/// StartMachine only finishes the use task through the inherited EndTask.
/// </summary>
public class StainTask : UseTask {

	public void StartMachine()
	{
		EndTask();
	}
}

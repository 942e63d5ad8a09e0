/// <summary>
/// SwitchOff only finishes the use task through the inherited EndTask.
/// </summary>
public class TvSwitch : UseTask {

	public void SwitchOff()
	{
		EndTask();
	}
}

/// <summary>
/// StartPainting only finishes the use task through the inherited EndTask.
/// </summary>
public class WallBehavior : UseTask {

	public void StartPainting()
	{
		EndTask();
	}
}

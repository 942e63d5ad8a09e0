/// <summary>
/// Calling StartBehavior ends the inherited UseTask immediately.
/// </summary>
public class PaintTask : UseTask {

	public void StartBehavior()
	{
		EndTask();
	}
}

/// <summary>
/// Calling StartChat ends the inherited UseTask immediately.
/// </summary>
public class PuzzleGameTask : UseTask {

	public void StartChat()
	{
		EndTask();
	}
}

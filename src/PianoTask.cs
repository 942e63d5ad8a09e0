/// <summary>
/// Calling PlayPiano ends the inherited UseTask immediately.
/// </summary>
public class PianoTask : UseTask {

	public void PlayPiano()
	{
		EndTask();
	}
}

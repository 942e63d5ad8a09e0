/// <summary>
/// Calling Play_Piano ends the inherited UseTask and does nothing else.
/// </summary>
public class PlayPiano : UseTask {

	public void Play_Piano()
	{
		EndTask();
	}
}

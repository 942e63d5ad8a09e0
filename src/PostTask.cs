/// <summary>
/// Calling PastePoster ends the inherited UseTask immediately.
/// </summary>
public class PostTask : UseTask {

	public void PastePoster()
	{
		EndTask();
	}
}

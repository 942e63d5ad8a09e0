/// <summary>
/// Calling BBQ ends the inherited UseTask at once; nothing else happens.
/// </summary>
public class BBQTask : UseTask {

	public void BBQ()
	{
		EndTask();
	}
}

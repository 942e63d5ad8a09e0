/// <summary>
/// Calling GiveLunch ends the inherited UseTask immediately.
/// </summary>
public class GiveLunchToChildren : UseTask {

	public void GiveLunch()
	{
		EndTask();
	}
}

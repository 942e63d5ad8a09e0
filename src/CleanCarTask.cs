/// <summary>
/// Calling CleanCar ends the inherited UseTask and does nothing else.
/// </summary>
public class CleanCarTask : UseTask {

	public void CleanCar()
	{
		EndTask();
	}
}

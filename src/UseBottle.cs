/// <summary>
/// PlayUseBottleAnimation only finishes the use task through the inherited EndTask.
/// </summary>
public class UseBottle : UseTask {

	public void PlayUseBottleAnimation()
	{
		EndTask();
	}
}

/// <summary>
/// The tutorial kinds; TutorialManager.ShowOrHide maps each one to its own object.
/// </summary>
public enum _tutorial
{
    insects,
    UseButton,
    duckTutorial,
    throwBallTutorial
}

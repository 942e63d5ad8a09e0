/// <summary>
/// Kinds of HUD buttons that InteractionManager and Level6Manager pass to ShowHideButton.
/// </summary>
public enum ButtonType
{
    OpenButton,
    UseButton,
    PickupButton,
    TalkButton,
    HelpButton,
    AttackButton,
    duck,
    throwBall,
    pause,
    walk,
    run,
    ok
}

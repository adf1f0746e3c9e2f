/// <summary>
/// The level-mode ball's state, stored by MainCharacterController.setStatus.
/// </summary>
public enum PlayerStatus
{
    LIVE,
    DEAD,
    WIN
}

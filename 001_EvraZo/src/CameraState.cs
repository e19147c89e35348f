/// <summary>
/// Int-backed camera states, from the main menu through play, result and zoom.
/// </summary>
public enum CameraState : int
{
    MainMenu = 0,
    Running = 1,
    FinalMomentum = 2,
    Complete = 3,
    Fail = 4,
    PlayerZoomed = 5,
    PlayerUnZoomed = 6,
}

/// <summary>
/// The same controller, as the mobile input panel finds it on the player.
/// </summary>
public class FPSInputControllerMobile : FPSInputController
{
}

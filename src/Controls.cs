/*
 * Groups three menu actions bound to the gamepad's start button, horizontal d-pad and south
 * button. Enable and Disable switch all three together, since an action's callbacks only run while
 * it is enabled.
 */
using UnityEngine.InputSystem;

public class Controls
{
    // States

    public MenuActions menu = new MenuActions();

    // Functions

    public void Enable()
    {
        menu.join.Enable();
        menu.switchCharacter.Enable();
        menu.ready.Enable();
    }

    public void Disable()
    {
        menu.join.Disable();
        menu.switchCharacter.Disable();
        menu.ready.Disable();
    }

    public class MenuActions
    {
        public InputAction join = new InputAction("join", "<Gamepad>/start");
        public InputAction switchCharacter = new InputAction("switchCharacter", "<Gamepad>/dpad/x");
        public InputAction ready = new InputAction("ready", "<Gamepad>/buttonSouth");
    }
}

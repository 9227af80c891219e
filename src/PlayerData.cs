/*
 * Ties one joined player's input device to their player and character indexes.
 */
using UnityEngine.InputSystem;

public class PlayerData {

    public InputDevice input;
    public int playerIndex;
    public int characterIndex;

}

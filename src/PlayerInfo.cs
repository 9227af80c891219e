/*
 * Extends player data with a ready flag and the player's scene object.
 */
using UnityEngine;

public class PlayerInfo : PlayerData {

    public bool ready;
    public GameObject gameobject;

}

/*
 * Serializable holder for the outfit texture of one player slot.
 */
using UnityEngine;

[System.Serializable]
public class PlayerSlotData {

    public Texture2D outfit;

}

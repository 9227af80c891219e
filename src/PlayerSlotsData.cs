/*
 * Asset created from the Create menu, holding an array of PlayerSlotData entries.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Data", menuName = "ScriptableObjects/PlayerSlotsData", order = 1)]
public class PlayerSlotsData : ScriptableObject {

    public PlayerSlotData[] slots;

}

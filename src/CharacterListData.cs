/*
 * Asset created from the Create menu, holding an array of CharacterAppearanceData assets.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Data", menuName = "ScriptableObjects/CharacterListData", order = 1)]
public class CharacterListData : ScriptableObject {

    public CharacterAppearanceData[] players;

}

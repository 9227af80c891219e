/*
 * Asset created from the editor's Create menu, bundling a face texture with a scale and 2D offset.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Data", menuName = "ScriptableObjects/CharacterAppearanceData", order = 1)]
public class CharacterAppearanceData : ScriptableObject {

    public Texture2D faceTexture;
    public float scale;
    public Vector2 offset;

}

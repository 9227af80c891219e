/*
 * Carries the face and outfit textures, face offset and scale that PlayerAppearance applies.
 */
using UnityEngine;

public class PlayerAppearanceSettings {

    public Texture2D faceTexture;
    public Texture2D outfitTexture;
    public Vector2 offset;
    public float scale;

}

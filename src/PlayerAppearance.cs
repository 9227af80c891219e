/*
 * Applies appearance settings to a player object through its "face" and "body" children. The face
 * gets its texture, offset and one scale for both axes, and the body gets the outfit texture.
 */
using UnityEngine;

public class PlayerAppearance : MonoBehaviour
{
    // Functions

    public void SetAppearance(PlayerAppearanceSettings settings)
    {
        Material face = transform.Find("face").GetComponent<Renderer>().material;
        face.mainTexture = settings.faceTexture;
        face.mainTextureOffset = settings.offset;
        face.mainTextureScale = new Vector2(settings.scale, settings.scale);

        transform.Find("body").GetComponent<Renderer>().material.mainTexture = settings.outfitTexture;
    }
}

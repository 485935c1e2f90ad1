/*
 * Scrolls one texture of one material by adding rate times frame time to an offset every late
 * update.
 */
using UnityEngine;

public class ScrollBehaviour : MonoBehaviour
{
    public Vector2 uvAnimationRate = new Vector2(1.0f, 0.0f);
    public string textureName = "_MainTex";
    public int materialIndex = 0;

    Vector2 uvOffset = Vector2.zero;

    void LateUpdate()
    {
        uvOffset += (uvAnimationRate * Time.deltaTime);
        // The offset keeps growing while the renderer is disabled.
        if (renderer.enabled)
        {
            renderer.materials[materialIndex].SetTextureOffset(textureName, uvOffset);

        }
    }
}

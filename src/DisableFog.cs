/*
 * Overrides scene fog for this camera only: it is set to enableFog before rendering and restored
 * right after.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class DisableFog : MonoBehaviour
{
    [SerializeField]
    private bool enableFog = false;

    private bool previousFogState;

    private void OnPreRender()
    {
        previousFogState = RenderSettings.fog;
        RenderSettings.fog = this.enableFog;
    }

    private void OnPostRender()
    {
        RenderSettings.fog = previousFogState;
    }
}

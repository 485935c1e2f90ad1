/*
 * At start, assigns the configured sorting layer to this particle system's renderer.
 */
using UnityEngine;

public class SetParticleSortingLayer : MonoBehaviour
{
    public string sortingLayerName;

    private void Start()
    {
        this.particleSystem.renderer.sortingLayerName = this.sortingLayerName;
    }
}

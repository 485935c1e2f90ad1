/*
 * Lists three modes: bloom with flare, bloom alone, or flare alone.
 */
using UnityEngine;

public enum LensFlareTypes
{
	BloomAndFlare,
	Bloom,
	Flare
}

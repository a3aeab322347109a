/*
 * Declares the two shadowmap choices for light shafts: Dynamic and Static.
 */
using UnityEngine;

public enum LightShaftsShadowmapMode
{
	Dynamic,
	Static,
}

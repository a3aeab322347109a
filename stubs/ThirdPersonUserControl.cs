// Stand-in of the engine's standard-assets character controller, not the real one: a script that
// generalscript switches on and off; while it is off Ethan cannot move (the host in example/ refuses).
using UnityEngine;

public class ThirdPersonUserControl : MonoBehaviour {
}

// Stand-in for Unity's Standard Assets plane and camera rig: empty scripts that gamePlay only switches
// off while it holds the plane for a drop.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Aeroplane {
	public class AeroplaneController : MonoBehaviour { }
	public class AeroplaneControlSurfaceAnimator : MonoBehaviour { }
	public class AeroplanePropellerAnimator : MonoBehaviour { }
	public class AeroplaneUserControl4Axis : MonoBehaviour { }
}

namespace UnityStandardAssets.Cameras {
	public class AutoCam : MonoBehaviour { }
}

// Stand-in for the EVP vehicle-physics asset: the camera controller, the car controller and its
// inputs, with the members the scripts call. No vehicle physics: the inputs are only kept.
using UnityEngine;

namespace EVP
{
	public class VehicleCameraController : MonoBehaviour
	{
		public enum Mode { SmoothFollow, Fixed }

		public class OrbitSettings
		{
			public float distance;
		}

		public class SmoothFollowSettings
		{
			public float distance;
			public float height;
		}

		public Mode mode = Mode.SmoothFollow;
		public Transform target;
		public Transform targetFixedPosition;
		public OrbitSettings orbitSettings = new OrbitSettings();
		public SmoothFollowSettings smoothFollowSettings = new SmoothFollowSettings();

		public void fixedModeCam()
		{
			mode = Mode.Fixed;
		}

		public void smoothfollowCam()
		{
			mode = Mode.SmoothFollow;
		}

		/// <summary>
		/// Puts the camera where targetFixedPosition stands.
		/// </summary>
		public void DoFixedCamera()
		{
			transform.position = targetFixedPosition.position;
			transform.rotation = targetFixedPosition.rotation;
		}
	}

	public class Inputs
	{
		public float xAxis;
		public float yAxis;
		public bool customBrakeFlag;
	}

	public class CarController : MonoBehaviour
	{
		public Inputs inputs = new Inputs();
	}
}

// Stand-in for the SWS waypoint asset: splineMove with its speed. Nothing moves along a spline.
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour
	{
		public float speed;
	}
}

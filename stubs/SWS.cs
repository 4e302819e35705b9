// Stand-in for the SWS waypoint-movement asset: a path of waypoints, and a mover that takes its
// object along them round and round, from the first, and that can be paused for scaled seconds.
using UnityEngine;

namespace SWS {

public class PathManager : MonoBehaviour {
	public Transform[] waypoints;
}

public class splineMove : MonoBehaviour {
	public PathManager pathContainer;
	public float speed = 2f;
	int next;
	float paused;

	void Update() {
		if (paused > 0) {
			paused -= Time.deltaTime;
			return;
		}
		Vector3 toward = pathContainer.waypoints[next].position - transform.position;
		float step = speed * Time.deltaTime;
		if (step < toward.magnitude) {
			transform.position += toward * (step / toward.magnitude);
		} else {
			transform.position = pathContainer.waypoints[next].position;
			next = (next + 1) % pathContainer.waypoints.Length;
		}
	}

	public void Pause(float seconds) { paused = seconds; }
}

}

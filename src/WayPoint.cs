using UnityEngine;

// marks a point of a route
public class WayPoint : MonoBehaviour {
}

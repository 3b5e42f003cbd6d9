using UnityEngine;

public class ScaleLaser : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        
        // Adds 0.5 to local z every frame, so growth depends on frame rate.
        this.transform.localScale = new Vector3(this.transform.localScale.x, this.transform.localScale.y, this.transform.localScale.z + 0.5f);
    }
}

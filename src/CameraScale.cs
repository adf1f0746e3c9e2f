using UnityEngine;

public class CameraScale : MonoBehaviour
{

	// Use this for initialization
	void Start () {
        // Sets the aspect once at start, so later changes to the field have no effect.
        Camera.main.aspect = aspect;
	}
    public float aspect = 16f / 9f;
	// Update is called once per frame
	void Update () {
		
	}
}

/*
 * Eases a camera toward a target while keeping the camera centre inside a rectangle. Ini builds
 * that rectangle by pulling the given level bounds in by myCamSize on each axis. FixedUpdate then
 * runs NewMove every physics step, which clamps the look point and moves toward it with
 * SmoothDamp. Before Ini runs, the bounds set in the inspector apply.
 */
using UnityEngine;

public class CameraFollowB : MonoBehaviour
{
    public Transform target;
    public float moveSpeed = 0.2f;
    private Vector3 targetPos;
    private float y = 0;
    Vector3 velocity = Vector3.zero;
    public float minY;

    public float maxY;

    public float minX;

    public float maxX;

    public bool debugPoints = true;
    public GameObject debugPrefab;

    private void Awake()
    {
    }

    void Start() {
    }

    /// <summary>
    /// The parameters shadow the fields. For example, minX 0, maxX 20 and myCamSize.x 5 give a
    /// camera x range of 5 to 15.
    /// </summary>
    public void Ini(float minX, float minY, float maxX, float maxY, Vector2 myCamSize) {
        Debug.Log("INI with camsize = " + myCamSize);

        this.minX = minX + myCamSize.x;
        this.minY = minY  + myCamSize.y;
        this.maxX = maxX  - myCamSize.x;
        this.maxY = maxY  - myCamSize.y;
        if (debugPoints) {

            // These four markers use the raw parameters and the four below use the shrunk fields;
            // debugPrefab must be set or Instantiate throws.
            Instantiate(debugPrefab, new Vector3(minX, minY, 0), Quaternion.identity);

            Instantiate(debugPrefab, new Vector3(minX, maxY, 0), Quaternion.identity);

            Instantiate(debugPrefab, new Vector3(maxX, minY, 0), Quaternion.identity);

            Instantiate(debugPrefab, new Vector3(maxX, maxY, 0), Quaternion.identity);

            Instantiate(debugPrefab, new Vector3(this.minX, this.minY, 0), Quaternion.identity);

            Instantiate(debugPrefab, new Vector3(this.minX, this.maxY, 0), Quaternion.identity);

            Instantiate(debugPrefab, new Vector3(this.maxX, this.minY, 0), Quaternion.identity);

            Instantiate(debugPrefab, new Vector3(this.maxX, this.maxY, 0), Quaternion.identity);

        }

    } 

    private void FixedUpdate()
    {
        NewMove();

    }

    void OldMove() {

        targetPos = new Vector3(target.position.x, minY, -10);
        if (transform.position != targetPos)
        {
            transform.position = Vector3.SmoothDamp(transform.position, targetPos, ref velocity, moveSpeed);
        }

    }

    void NewMove() {
        targetPos.x = target.position.x ;
        if (targetPos.x < minX)
        {
            targetPos.x = minX;
        }

        // When minX exceeds maxX, this later check wins: minX 5, maxX 3 and target x 4 give 5,
        // then 3.
        if (targetPos.x > maxX)
        {
            targetPos.x = maxX;
        }

        // The look point sits 0.5 above the target, then gets the same clamping on y.
        targetPos.y = target.position.y +0.5f;
        if (targetPos.y < minY)
        {
            targetPos.y = minY;
        }
        if (targetPos.y > maxY)
        {
            targetPos.y = maxY;
        }
        targetPos.z = -10;
        // SmoothDamp carries its velocity between calls, so velocity must persist across frames and
        // not be reset here.
        if (transform.position != targetPos) {
            transform.position = Vector3.SmoothDamp(transform.position, targetPos, ref velocity, moveSpeed);
        }   
       
    }



}

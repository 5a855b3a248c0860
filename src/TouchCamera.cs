/*
 * Moves a camera over a bounded ground area with touch, anchored to the point that the screen
 * centre ray hits. Each frame a ray from the screen centre, up to 100 units long, updates hit and
 * distance. A one-finger drag pans the camera horizontally while the hit point stays inside a
 * square of plus or minus border in X and Z. Two fingers zoom, through orthographicSize or field
 * of view, and twist to add yaw. The camera is then set at a fixed pitch and height around the hit
 * point. oldTouchPositions carries the gesture state between frames.
 */
using UnityEngine;

public class TouchCamera : MonoBehaviour
{

    /// <summary>
    /// Gesture state: both null means no touch; only slot 0 set means a one-finger drag; both set
    /// means a two-finger gesture.
    /// </summary>
    private Vector2? [] oldTouchPositions = { 
        null, 
        null 
    };
    /// <summary>
    /// The baseline vector from the second finger to the first, and its length, taken from the
    /// previous two-finger frame.
    /// </summary>
    private Vector2 oldTouchVector;
    private float oldTouchDistance;


    public float perspectiveZoomSpeed = 0.1f;       // The rate of change of the field of view in perspective mode.
    public float orthoZoomSpeed = 0.1f;        // The rate of change of the orthographic size in orthographic mode.

    public bool mobileInput = false;
    /// <summary>
    /// Overwritten every frame with the camera's distance to the hit point.
    /// </summary>
    public float distance = 9.0f;

    private float xSpeed = 8.0f;
    private float ySpeed = 40.0f;

    public float yMinLimit = 30f;
    public float yMaxLimit = 80f;

    public float distanceMin = 13f;
    public float distanceMax = 35f;

    private float curDist;
    private Touch touch;
    private float pinchSpeed = 0.2f;
    private float lastDist;

    private Vector3 target = new Vector3(0.0f, 0.0f, 0.0f);

    private float x = 0.0f;
    private float y = 0.0f;


    private int sx;
    private int sy;
    /// <summary>
    /// Shared between Update, which fills it by raycast, and canMove, which reads it.
    /// </summary>
    private RaycastHit hit;
    Ray ray;

    /// <summary>
    /// Half the width of the square, centred on the world origin, that the hit point must stay
    /// inside.
    /// </summary>
    private float border = 50;

    /// <summary>
    /// The test is strict: a hit point with x exactly 50 cannot move.
    /// </summary>
    bool canMove()
    {
        if (hit.point.x > -border)
        {
            if (hit.point.x < border)
            {
                if (hit.point.z > -border)
                {
                    if (hit.point.z < border)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    // Use this for initialization
    void Start()
    {
        // Integer division gives the screen centre in pixels.
        sx = Screen.width / 2;
        sy = Screen.height / 2;

        ray = GetComponent<Camera>().ScreenPointToRay(new Vector3(sx, sy));

        if (Physics.Raycast(ray, out hit, 100))
        {
            Debug.DrawLine(ray.origin, hit.point);
            Debug.Log(hit.point);
        }

        // The current distance to the hit point becomes the orbit radius.
        distance = Vector3.Distance(transform.position, hit.point);

        // With yaw x at 0, Start turns the camera to a pitch of 20.17 degrees looking along world
        // +Z. Height is forced to 20.17 afterwards, so the actual distance from the hit point can
        // differ from distance.
        y = 20.17f;

        Quaternion rotation = Quaternion.Euler(y, x, 0);

        Vector3 negDistance = new Vector3(0.0f, 0.0f, -distance);

        Vector3 position = rotation * negDistance + hit.point;
        position.y = 20.17f;

        transform.rotation = rotation;
        transform.position = position;
    }

    void Update()
    {
        sx = Screen.width / 2;
        sy = Screen.height / 2;

        ray = GetComponent<Camera>().ScreenPointToRay(new Vector3(sx, sy));

        if (Physics.Raycast(ray, out hit, 100))
        {
            Debug.DrawLine(ray.origin, hit.point);
        }

        distance = Vector3.Distance(transform.position, hit.point);

        int nbTouches = Input.touchCount;

        if (nbTouches == 0)
        {
            oldTouchPositions[0] = null;
            oldTouchPositions[1] = null;
        }
        else
        {
            if (Input.touchCount == 1 && canMove())
            {
                // This starts a drag, either on first contact or right after a two-finger gesture
                // ends. It records the finger and clears slot 1, so no jump is applied this frame.
                if (oldTouchPositions[0] == null || oldTouchPositions[1] != null)
                {
                    oldTouchPositions[0] = Input.GetTouch(0).position;
                    oldTouchPositions[1] = null;
                }
                else
                {
                    Vector2 newTouchPosition = Input.GetTouch(0).position;
                    // The drag is old minus new, so the ground follows the finger. Screen y is
                    // moved into z to give a horizontal move in camera space.
                    Vector3 newPos = oldTouchPositions[0].Value - newTouchPosition;
                    newPos.z = newPos.y;
                    newPos.y = 0;

                    // orthographicSize / pixelHeight * 2 converts pixels to world units; for
                    // example size 10 at 1000 pixels gives 0.02, so a 100-pixel drag moves 2
                    // units.
                    Vector3 dir = transform.TransformDirection(newPos * GetComponent<Camera>().orthographicSize / GetComponent<Camera>().pixelHeight * 2f);
                    // The height is dropped, so panning never raises or lowers the camera.
                    Vector3 newCameraPos = new Vector3(dir.x, 0, dir.z);
                    // The move is applied only if the shifted hit point stays inside the border.
                    // Otherwise slot 0 keeps the old position, and the next frame measures from
                    // the same start.
                    if (hit.point.x + newCameraPos.x > -border)
                        if (hit.point.x + newCameraPos.x < border)
                            if (hit.point.z + newCameraPos.z > -border)
                                if (hit.point.z + newCameraPos.z < border)
                                {
                                    transform.position += newCameraPos;
                                    oldTouchPositions[0] = newTouchPosition;
                                }

                }
            }
            else if (nbTouches > 1)
            {
                // Update old touch data
                if (oldTouchPositions[1] == null)
                {
                    // The first two-finger frame only records a baseline; no zoom or twist is
                    // applied yet.
                    oldTouchPositions[0] = Input.GetTouch(0).position;
                    oldTouchPositions[1] = Input.GetTouch(1).position;
                    oldTouchVector = (Vector2)(oldTouchPositions[0] - oldTouchPositions[1]);
                    oldTouchDistance = oldTouchVector.magnitude;
                }
                else
                {
                    Touch newTouch0 = Input.GetTouch(0);
                    Touch newTouch1 = Input.GetTouch(1);

                    // Find end points of touches on each finger
                    Vector2 endPoint0 = newTouch0.position - newTouch0.deltaPosition;
                    Vector2 endPoint1 = newTouch1.position - newTouch1.deltaPosition;

                    // Find length of vectors between end points of each touch and compare the difference between lengths
                    float lengthOld = (endPoint0 - endPoint1).magnitude;
                    float lengthNew = (newTouch0.position - newTouch1.position).magnitude;
                    // For example, fingers that were 300 apart and are now 250 apart give 50. At
                    // speed 0.1 that adds 5 to the size or view angle, so closing the fingers
                    // zooms out.
                    float difference = lengthOld - lengthNew;

                    // Adjust the orthographicSize by this amount (so changing the amount of area we actually see)
                    if (GetComponent<Camera>().orthographic)
                    {
                        // Adjust orthographic size based on the difference. Make sure it is always a positive value (area can't be negative)
                        GetComponent<Camera>().orthographicSize += difference * orthoZoomSpeed;
                        GetComponent<Camera>().orthographicSize = Mathf.Max(GetComponent<Camera>().orthographicSize, 0.1f);
                    }
                    else
                    {
                        // Adjust FOV based on the difference. Keep the FOV between 20.1 and 70
                        GetComponent<Camera>().fieldOfView += difference * perspectiveZoomSpeed;
                        GetComponent<Camera>().fieldOfView = Mathf.Clamp(GetComponent<Camera>().fieldOfView, 20.1f, 70f);
                    }

                    // These new positions replace the stored baseline below, so rotation is
                    // measured frame to frame.
                    Vector2[] newPositions = { Input.GetTouch(0).position, Input.GetTouch(1).position };
                    Vector2 newVector = newPositions[0] - newPositions[1];
                    float newDistance = newVector.magnitude;

                    // Cross product over both lengths is the sine of the twist since the last
                    // frame, whose touches then become the baseline. So each frame adds between -1
                    // and 1 degree of yaw.
                    x += (oldTouchVector.y * newVector.x - oldTouchVector.x * newVector.y) / oldTouchDistance / newDistance;
                    oldTouchPositions[0] = newPositions[0];
                    oldTouchPositions[1] = newPositions[1];
                    oldTouchVector = newVector;
                    oldTouchDistance = newDistance;
                    // Pitch and height are reset every two-finger frame. The camera orbits the hit
                    // point at the radius measured this frame, turned by the new yaw.
                    y = 20.17f;

                    Quaternion rotation = Quaternion.Euler(y, x, 0);

                    Vector3 negDistance = new Vector3(0.0f, 0.0f, -distance);
                    Vector3 position = rotation * negDistance + hit.point;
                    position.y = 20.17f;

                    transform.rotation = rotation;
                    transform.position = position;
                }
            }
        }

    }

    /// <summary>
    /// Wraps by at most one turn and then clamps; for example 370 becomes 10 before clamping.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360F)
            angle += 360F;
        if (angle > 360F)
            angle -= 360F;

        return Mathf.Clamp(angle, min, max);
    }

}

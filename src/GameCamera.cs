/*
 * Orbits a camera around a target transform, using yaw x, pitch y and a radius distance. Start
 * takes the angles from the current rotation. It finds the dragon that was spawned for the stadium
 * by its clone name and sets its radius. Each Update places the camera, applies mouse input, or
 * touch input when mobileInput is set, and then places the camera again, so input shows in the
 * same frame. With touch, two fingers pinch to change the radius and one finger drags to orbit.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Orbit with zoom")]

public class GameCamera : MonoBehaviour {

	public Transform target;
    public bool mobileInput = false;
	public float distance = 20.0f;

	/// <summary>
	/// In both input paths, yaw gain is also multiplied by distance, so a given drag turns the
	/// camera faster when it is further out.
	/// </summary>
	private float xSpeed = 8.0f;
	private float ySpeed = 40.0f;

	/// <summary>
	/// Pitch limits in degrees, enforced through ClampAngle before each placement.
	/// </summary>
	public float yMinLimit = 30f;
	public float yMaxLimit = 80f;

	/// <summary>
	/// The radius is clamped only on the touch path. With mobileInput, BABY's 10 and TEEN's 12 are
	/// raised to 13 on the first frame.
	/// </summary>
	public float distanceMin = 13f;
	public float distanceMax = 35f;

	private float curDist;
	private Touch touch;
	private float pinchSpeed = 0.2f;
	/// <summary>
	/// Finger spacing from the previous pinch frame; it starts at 0, so the first pinch reads as
	/// spreading.
	/// </summary>
	private float lastDist;

	private float x = 0.0f;
	private float y = 0.0f;

	// Use this for initialization
	void Start () {

		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;

		if (GetComponent<Rigidbody> ()){
			GetComponent<Rigidbody> ().freezeRotation = true;
        }

        if (PlayerPrefs.GetString("stadium") == "BABY")
        {
            distance = 10.0f;

            // Instantiated objects get the "(Clone)" suffix, so this finds the spawned dragon by
            // name, which must already exist. If no stadium matches, the target set in the
            // inspector is kept.
            target = GameObject.Find("baby_regular(Clone)").transform;
        }

        if (PlayerPrefs.GetString("stadium") == "TEEN")
        {
            target = GameObject.Find("teen_regular(Clone)").transform;
            distance = 12.0f;
        }

        if (PlayerPrefs.GetString("stadium") == "ADULT")
        {
            target = GameObject.Find("adult2_regular(Clone)").transform;
			distance = 15.0f;
        }
	}
	
	// Update is called once per frame
	void Update () {

        // The first placement uses last frame's angles.
        y = ClampAngle(y, yMinLimit, yMaxLimit);

        Quaternion rotation = Quaternion.Euler(y, x, 0);

        Vector3 negDistance = new Vector3(0.0f, 0.0f, -distance);
        Vector3 position = rotation * negDistance + target.position;

        transform.rotation = rotation;
        transform.position = position;

        if (!mobileInput)
        {
            x += Input.GetAxis("Mouse X") * xSpeed * distance * Time.deltaTime;
            y -= Input.GetAxis("Mouse Y") * ySpeed * Time.deltaTime;
        }
        else {
            if (Input.touchCount > 1 && (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved))
            {
                Touch t1 = Input.GetTouch(0);
                Touch t2 = Input.GetTouch(1);
                curDist = Vector2.Distance(t1.position, t2.position);
                // Whether the fingers spread or close sets the sign; the size comes from their
                // relative motion. For example, deltas (5,0) and (-5,0) add 10 * 0.2 / 10 = 0.2,
                // and spreading moves the camera out.
                if (curDist > lastDist)
                {
                    distance += Vector2.Distance(t1.deltaPosition, t2.deltaPosition) * pinchSpeed / 10;
                }
                else
                {
                    distance -= Vector2.Distance(t1.deltaPosition, t2.deltaPosition) * pinchSpeed / 10;
                }
                lastDist = curDist;

                if (distance <= distanceMin)
                {
                    distance = distanceMin;
                }

                if (distance >= distanceMax)
                {
                    distance = distanceMax;
                }
            }

            // This clamp runs even without a pinch, so a value outside the range is corrected on
            // any touch frame.
            if (distance <= distanceMin)
            {
                distance = distanceMin;
            }

            if (distance >= distanceMax)
            {
                distance = distanceMax;
            }

            if (Input.touchCount == 1)
            {
                // One-finger orbit uses the mouse gains scaled by 0.2 and reads pixel deltas
                // instead of axes.
                x += Input.GetTouch(0).deltaPosition.x * distance * xSpeed * 0.2f * Time.deltaTime;
                y -= Input.GetTouch(0).deltaPosition.y * ySpeed * 0.2f * Time.deltaTime;
            }
        }

        // The second placement, so this frame's input takes effect at once.
        y = ClampAngle(y, yMinLimit, yMaxLimit);
        
        rotation = Quaternion.Euler(y, x, 0);

        negDistance = new Vector3(0.0f, 0.0f, -distance);
        position = rotation * negDistance + target.position;

        transform.rotation = rotation;
        transform.position = position;
	}

	/// <summary>
	/// Wraps by a single 360 and then clamps. For example 400 becomes 40, which is within 30 to 80,
	/// while -370 becomes -10 and is clamped to 30.
	/// </summary>
	public static float ClampAngle (float angle, float min, float max) {
		if (angle < -360F)
			angle += 360F;
		if (angle > 360F)
			angle -= 360F;
		
		return Mathf.Clamp (angle, min, max);
	}
	
}

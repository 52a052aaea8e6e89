using UnityEngine;

/// <summary>
/// Chase camera that keeps a fixed distance behind the target's yaw and eases toward its height.
/// </summary>
public class camraFollow : MonoBehaviour
{

    public Transform target;        // The transform the camera will follow.
    GameObject car;
    public float distance = 10.0f;  // How far the camera will stay behind the car.
    public float height = 5.0f;     // How high the camera will stay above the car.
    public float heightDamping = 2.0f;  // Smooth the follow.
    public float rotationDamping = 3.0f;    // Smooth the rotation.

    void Start()
    {
        // Requires an object tagged "Player" in the scene; otherwise car is null and the next line
        // throws.
        car = GameObject.FindGameObjectWithTag("Player");
        target.position = car.transform.position;
    }

    void Update()
    {

        // Stops updating once the target is missing or destroyed.
        if (!target)
        {
            return;
        }

        // Calculate the current rotation angles.
        float wantedRotationAngle = target.eulerAngles.y;
        // Only yaw is followed; the target's pitch and roll never tilt the camera.
        float wantedHeight = target.position.y + height;

        float currentRotationAngle = this.transform.eulerAngles.y;
        // With heightDamping 2 at 60 fps the step is about 0.033, closing roughly 3% of the gap
        // each frame.
        float currentHeight = this.transform.position.y;

        // Smoothly turn towards the required orientation.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        // Damp the height.
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        // Converts angles into quaternions for more maths.
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        // Set the position of the camera on the position of our transform (which is master on our object).
        this.transform.position = target.position;

        // Move the camera backwards by distance amount.
        this.transform.position -= currentRotation * Vector3.forward * distance;

        // Set the height of the camera.
        this.transform.position = new Vector3(this.transform.position.x, currentHeight, this.transform.position.z);

        // Always look at the target.
        this.transform.LookAt(target);
    }
}

/*
 * Drives two cameras. In third-person mode this camera only turns toward looktarget, while
 * FreshPosition moves it. In first-person mode firstCamera follows firstCameraTransform
 * horizontally at its own height. Awake publishes the instance for GetSingle, and SetCamera
 * enables exactly one of the two cameras.
 */
using UnityEngine;

public class ShipCamera : MonoBehaviour
{
    public Transform looktarget;
    public Transform firstCameraTransform;
    private Vector3 firstCameraPosition;
    public Camera firstCamera;
    private static ShipCamera instance;
    public static ShipCamera GetSingle()
    {
        return instance;
    }
    private void Awake()
    {
        instance = this;
    }
    private void Start()
    {
        // Both cameras are unparented so they no longer move with their parents.
        transform.parent = null;
        firstCamera.gameObject.transform.parent = null;
    }

    private void Update()
    {
        if (!GameRunCtrl.GetSingle().isFristCamera)
        {
            transform.LookAt(looktarget);
        }
        else
        {
            firstCameraPosition = firstCameraTransform.position;
            firstCameraPosition.y = firstCamera.gameObject.transform.position.y;
            firstCamera.gameObject.transform.position = firstCameraPosition;
            firstCamera.gameObject.transform.LookAt(looktarget);
        }
    }

    public void FreshPosition(Vector3 newPosition)
    {
        // Keeps the current height; only x and z follow.
        newPosition.y = transform.position.y;
        transform.position = newPosition;
    }

    public void SetCamera(bool isFristCamera)
    {
        firstCamera.enabled = isFristCamera;
        GetComponent<Camera>().enabled = !isFristCamera;
    }
}

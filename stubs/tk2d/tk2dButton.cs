// Stand-in for 2D Toolkit's tk2dButton: raises ButtonDownEvent when a touch begins on its box
// collider, seen through viewCamera, and ButtonUpEvent when that touch ends.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
    public delegate void ButtonHandlerDelegate(tk2dButton source);
    public event ButtonHandlerDelegate ButtonDownEvent;
    public event ButtonHandlerDelegate ButtonUpEvent;
    public Camera viewCamera;
    private int fingerId = -1;

    private void Update()
    {
        foreach (Touch touch in Input.touches)
        {
            if (fingerId == -1 && touch.phase == TouchPhase.Began
                && GetComponent<Collider>().Raycast(viewCamera.ScreenPointToRay(touch.position), out RaycastHit hit, float.MaxValue))
            {
                fingerId = touch.fingerId;
                if (ButtonDownEvent != null) ButtonDownEvent(this);
            }
            else if (touch.fingerId == fingerId && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled))
            {
                fingerId = -1;
                if (ButtonUpEvent != null) ButtonUpEvent(this);
            }
        }
    }
}

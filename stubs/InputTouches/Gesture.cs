// Stand-in for the Input.Touches asset's Gesture: the detector component that raises a mouse
// event while mouse button 0 is held and a touch event for each touch that has not ended.
using UnityEngine;

public class Gesture : MonoBehaviour
{
    public delegate void Mouse1Handler(Vector2 pos);
    public delegate void TouchHandler(Vector2 pos);
    public static event Mouse1Handler onMouse1E;
    public static event TouchHandler onTouchE;

    public void Update()
    {
        if (Input.GetMouseButton(0)) onMouse1E?.Invoke(Input.mousePosition);
        foreach (Touch touch in Input.touches)
            if (touch.phase != TouchPhase.Ended) onTouchE?.Invoke(touch.position);
    }
}

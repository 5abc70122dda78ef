// Stand-in for the touch-controls package's CNTouchpad, which no registry serves: a finger's drag becomes
// CurrentAxisValues (a hundredth of the pixels moved since the last frame), and lifting it resets the control.
using UnityEngine;

public abstract class CNTouchpad : MonoBehaviour
{
    Vector2 previous;
    public Vector2 CurrentAxisValues { get; protected set; }
    public bool IsCurrentlyTweaking { get; protected set; }

    protected virtual void Update()
    {
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began) IsCurrentlyTweaking = true;
            else if (!IsCurrentlyTweaking) continue;
            else if (touch.phase == TouchPhase.Ended) ResetControlState();
            else
            {
                CurrentAxisValues = (touch.position - previous) * 0.01f;
                OnControllerMoved(CurrentAxisValues);
            }
            previous = touch.position;
        }
    }

    protected abstract void ResetControlState();
    // Nothing in this game listens to the pad's moves or lifts.
    protected void OnControllerMoved(Vector2 axis) { }
    protected void OnFingerLifted() { }
}

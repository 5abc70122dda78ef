using UnityEngine;

public class CNThrowableTouchpad : CNTouchpad
{
    public float izinvar = 0;
    /// <summary>
    /// How quick the joystick decays to the center when released. 1.0 equals immediate location change; while 0.0 is no change at all.
    /// </summary>
    [HideInInspector, SerializeField]
    private float _speedDecay = 0.9f;

    /// <summary>
    /// Gets or sets how quick the joystick decays to the center when released. 1.0 equals immediate location change; while 0.0 is no change at all.
    /// </summary>
    public float SpeedDecay { get { return _speedDecay; } set { _speedDecay = value; } }

    #region Overrides
    /// <summary>
    /// Resets the state of the control.
    /// </summary>
    protected override void ResetControlState()
    {
        IsCurrentlyTweaking = false;
        OnFingerLifted();
    }
    #endregion

    #region Unity methods
    protected override void Update()
    {
        izinvar = PlayerPrefs.GetFloat("izinvar");
        // Only a stored "izinvar" value of exactly 1 lets the pad run. Any other value, including
        // an unset key that reads as 0, leaves it frozen.
        if (izinvar == 1)
        {
            base.Update();

            // A squared length of 0.001 is a length of about 0.032. Below that the glide snaps to
            // zero, so the decay ends instead of shrinking forever.
            if (CurrentAxisValues.sqrMagnitude <= 0.001f)
            {
                CurrentAxisValues = Vector2.zero;
            }
            else
            {
                // This runs once per frame, so how fast the glide fades depends on frame rate.
                // With a decay of 0.9, an axis of 1.0 becomes 0.9, then 0.81, then 0.729.
                CurrentAxisValues *= SpeedDecay;
                OnControllerMoved(CurrentAxisValues);
            }
        }
    }
    #endregion
}

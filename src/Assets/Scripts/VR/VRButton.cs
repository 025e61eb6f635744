/// <summary>
/// A button of the VR input and its state in this frame.
/// </summary>
public class VRButton
{
    public enum VRButtonState
    {
        None,
        Down,
        Pressed,
        Up
    }

    public VRButtonState State { get; private set; }

    /// <summary>
    /// Moves the state on from whether the button went down or is held in this frame.
    /// </summary>
    public void Update(bool down, bool held)
    {
        // A new press takes priority. Up lasts for one call after release, then None. Example:
        // (down, held, released, released) gives Down, Pressed, Up, None.
        if (down)
            State = VRButtonState.Down;
        else if (held)
            State = VRButtonState.Pressed;
        else if (State == VRButtonState.Down || State == VRButtonState.Pressed)
            State = VRButtonState.Up;
        else
            State = VRButtonState.None;
    }
}

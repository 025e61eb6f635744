/// <summary>
/// Counts a duration down by the frame deltas passed to Run, holding the remaining time in _actual.
/// Run does nothing until Start is called. At zero the timer either finishes or, when looping,
/// carries the overshoot into the next cycle.
/// </summary>
public class CountdownTimer {
    public enum TimerState {
        Initialized,
        Running,
        Finished
    }
    
    protected TimerState _state;
    protected float _actual;
    protected bool _loop;
    protected float _countdownTime = 5.0f;

    public CountdownTimer() {
        // Overrides the field initializer, so the default duration is one second.
        _countdownTime = 1.0f;
        Reset(false);
    }

    public CountdownTimer(float countdownTime) {
        // A non-positive duration becomes a tiny positive one, keeping the division in Progress01
        // away from zero.
        if (countdownTime > 0)
            _countdownTime = countdownTime;
        else
            _countdownTime = 0.000001f;
        
        Reset(false);
    }

    public TimerState State {
        get { return _state; }
    }

    /// <summary>
    /// returns (countdown - actual) / (Time)
    /// </summary>
    public float Progress01 {
        get { return 1 - UnityEngine.Mathf.Clamp01(_actual / _countdownTime); }
    }

    public float CountdownTime {
        get { return _countdownTime; }
        set
        {
            if (value != _countdownTime)
            {
                if (_state == TimerState.Running)
                {
                    // Shifting the remaining time by the change keeps elapsed time intact: a
                    // 5-second timer with 2 left, set to 8, has 5 left.
                    _actual += (value - _countdownTime);
                }

                _countdownTime = value; 
            }
        }
    }

    public float TimeLeft {
        get { return _actual; }
        set {
            if (_state == TimerState.Running || _state == TimerState.Initialized)
                _actual = value;
        }
    }

    public void Start(bool loop = false) {
        _state = TimerState.Running;
        _loop = loop;
    }

    public void Run(float deltaTime) {
        if (_state == TimerState.Running) {
            _actual -= deltaTime;
            if (_actual <= 0) {
                if (!_loop) {
                    _state = TimerState.Finished;
                } else {
                    // Reset marks the timer Initialized, so Running is restored afterwards.
                    Reset(true);
                    _state = TimerState.Running;
                }
            }
        }
    }

    public void Reset(bool keepRest = false)
    {
        _state = TimerState.Initialized;
        if (!keepRest)
        {
            _actual = _countdownTime;
        }
        else {
            // Adds whole durations to the overshoot: duration 1 with -2.5 left gives 0.5.
            while (_actual < 0)
            {
                _actual += _countdownTime;
            }
        }

    }
}

/*
 * Measures time since the level loaded, minus any paused spans, from a start mark. It can also
 * report, through Toggle, each time a set interval has passed. pause freezes the elapsed value and
 * records when the pause began. resume adds the paused span to paused_seconds, and the elapsed
 * getters subtract both start and paused_seconds. Increment and Decrement shift the start mark,
 * and SetTimeDuration sets the interval that Toggle checks.
 */
using UnityEngine;

public class Timer : MonoBehaviour
{
    double start = -1;
    double startTime = -1;
    double seconds = -1;

    bool isStarted = false;
    bool isPaused = false;

    double start_paused_seconds = -1;
    double paused_seconds = -1;

    float timeDelay;

    public void reset()
    {
        isStarted = false;
        start_paused_seconds = 0;
        paused_seconds = 0;
        isPaused = false;
        start = Time.timeSinceLevelLoad;
        startTime = 0;
    }

    /// <summary>
    /// Unity calls this once when the component starts, and since it is public, other code can call
    /// it again to restart timing from now.
    /// </summary>
    public void Start()
    {
        reset();

        startTime = 0;
        start=Time.timeSinceLevelLoad;

        isStarted = true;
        isPaused = false;
    }

    public void pause()
    {
        start_paused_seconds = Time.timeSinceLevelLoad;
        // For example, with start at 2 and 1 second already paused, pausing at 10 freezes the
        // elapsed value at 7.
        seconds = start_paused_seconds - start - paused_seconds;
        isPaused = true;
    }

    public void resume()
    {
        isPaused = false;
        // This needs a matching pause first, because the span is measured from
        // start_paused_seconds.
        paused_seconds += Time.timeSinceLevelLoad - start_paused_seconds;
    }

    public void SetTimeDuration(float t)
    {
        timeDelay = t;
    }

    public void Increment(float t)
    {
        // Moving the start later shortens the elapsed time by t. If that would put the start after
        // now, the timer is reset instead.
        start += t;

        if (start > Time.timeSinceLevelLoad)
        {
            reset();
        }
    }

    public void Decrement(float t)
    {
        start -= t;

        if (start < 0)
        {
            reset();
        }
    }

    public int GetElapsedTime()
    {
        if (!isPaused)
        {
            // While paused this is skipped, so the elapsed value stays frozen at the pause.
            seconds = Time.timeSinceLevelLoad - start - paused_seconds;
            // The cast truncates, so 7.9 elapsed seconds returns 7.
            return (int)seconds;
        }
        return (int)seconds;
    }

    public float GetElapsedSeconds()
    {
        if (!isPaused)
        {
            seconds = Time.timeSinceLevelLoad - start - paused_seconds;
            return (float)seconds;
        }
        return (float)seconds;
    }

    public bool Toggle()
    {
        if(!isPaused)
        {
        seconds = Time.timeSinceLevelLoad - start - paused_seconds;

        // startTime holds the elapsed time of the last firing. With a timeDelay of 3, Toggle
        // returns true at 3.1, then not again until 6.1.
        if (seconds - startTime >= timeDelay)
        {
            startTime = seconds;          
            return true;
        }
        return false;
      }

        return false;
    }
}

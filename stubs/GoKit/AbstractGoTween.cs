// Stand-in for the GoKit tweening library: what tweens, chains and flows share. A played tween is
// advanced every frame by Go (elapsed time times timeScale); its iterations repeat it, -1 for ever.
public abstract class AbstractGoTween
{
    public int id;
    public float timeScale = 1;
    internal int iterations = 1;
    internal float elapsed;
    public abstract float duration { get; }

    /// <summary>Sets the state at time t (0..duration) of the current iteration.</summary>
    internal abstract void goTo(float t);

    /// <summary>Forgets the begun state, so the next iteration begins anew.</summary>
    internal abstract void reset();

    public void play()
    {
        Go.addTween(this);
    }

    public void destroy()
    {
        Go.removeTween(this);
    }

    /// <summary>Advances by deltaTime; returns false once the last iteration is done.</summary>
    internal bool advance(float deltaTime)
    {
        elapsed += deltaTime * timeScale;
        float length = duration;
        if (length <= 0 || (iterations >= 0 && elapsed >= length * iterations)) {
            goTo(length);
            return iterations < 0 && length > 0;
        }
        while (elapsed >= length) {
            goTo(length);
            elapsed -= length;
            reset();
        }
        goTo(elapsed);
        return true;
    }

    /// <summary>Kept for the callers; a finished tween always leaves the played list here.</summary>
    public bool autoRemoveOnComplete = true;
}

// Stand-in for the GoKit tweening library: settings of a chain or flow (iterations, -1 = endless; id).
public class GoTweenCollectionConfig
{
    internal int iterations = 1;
    internal int id;

    public GoTweenCollectionConfig setIterations(int iterations)
    {
        this.iterations = iterations;
        return this;
    }

    public GoTweenCollectionConfig setId(int id)
    {
        this.id = id;
        return this;
    }
}

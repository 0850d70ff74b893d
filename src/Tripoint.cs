/*
 * An integer 3D point. The two-argument constructor sets z to 0, and the empty one leaves all
 * coordinates at 0.
 */
using UnityEngine;

[System.Serializable]
public class Tripoint
{
    public int x;
    public int y;
    public int z;

    public Tripoint()
    {

    }

    public Tripoint(int xIn, int yIn)
    {
        x = xIn;
        y = yIn;
        z = 0;
    }

    public Tripoint(int xIn, int yIn, int zIn)
    {
        x = xIn;
        y = yIn;
        z = zIn;
    }
}

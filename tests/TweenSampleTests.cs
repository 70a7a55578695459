/*
 * Runs two sample tween components, Basics on two cubes and Sequences on a target, and samples
 * them over ten seconds. Each cube reaches its far point at 1 s, is back at 2 s and repeats. At 2
 * s the target's sequence is at (5, 2, 0), turned 135 degrees about y and squashed to 0.2 in y. By
 * 9 s it is back at its start with zero rotation and unit scale, and it stays there at 10 s.
 */
using UnityEngine;
using Xunit;

public class TweenSampleTests
{
    private static void Near(Vector3 expected, Vector3 actual)
    {
        // A distance of 0.1 is allowed, and the failure message shows both vectors.
        Assert.True(Vector3.Distance(expected, actual) < 0.1f, expected + " != " + actual);
    }

    [Fact]
    public void SamplesMoveTheirTargetsBackAndForth()
    {
        Setup.Engine();
        Transform a = null;
        Transform b = null;
        Transform target = null;
        Host.Build(() =>
        {
            a = new GameObject("CubeA").transform;
            b = new GameObject("CubeB").transform;
            target = new GameObject("Target").transform;
            a.position = new Vector3(1, 0, 0);
            b.position = new Vector3(0, 1, 0);
            target.position = new Vector3(1, -1, 0);
            Basics basics = new GameObject("Basics").AddComponent<Basics>();
            basics.cubeA = a;
            basics.cubeB = b;
            new GameObject("Sequences").AddComponent<Sequences>().target = target;
        });
        Host.Run(1);
        // Both cubes move by (-2, 2, 0) from where they were placed, then come back.
        Near(new Vector3(-1, 2, 0), a.position);
        Near(new Vector3(-2, 3, 0), b.position);
        Host.Run(1);
        Near(new Vector3(1, 0, 0), a.position);
        Near(new Vector3(0, 1, 0), b.position);
        Near(new Vector3(5, 2, 0), target.position);
        Assert.Equal(135, target.eulerAngles.y, 0.5f);
        Assert.Equal(0.2f, target.localScale.y, 0.05f);
        Host.Run(1);
        Near(new Vector3(-1, 2, 0), a.position);
        Host.Run(5);
        Near(new Vector3(1, -1, 0), target.position);
        Near(Vector3.zero, target.eulerAngles);
        Near(Vector3.one, target.localScale);
        Host.Run(1);
        Near(new Vector3(1, -1, 0), target.position);
        Near(new Vector3(-1, 2, 0), a.position);
    }
}

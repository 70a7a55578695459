/*
 * Checks CameraFollow, which eases the camera toward its target, widens the orthographic size
 * while moving, keeps to an optional zone, shakes, and can stop following or jump to the target.
 * xUnit creates a new class instance for each test, so _target is not shared between them.
 */
using UnityEngine;
using Xunit;

public class CameraFollowTests
{
    private Transform _target;

    private CameraFollow Build(Rect zone)
    {
        Setup.Engine();
        CameraFollow follow = null;
        Host.Build(() =>
        {
            _target = new GameObject("Hero").transform;
            follow = new GameObject("Camera").AddComponent<CameraFollow>();
            follow.transform.position = new Vector3(0, 0, -10);
            Host.SetField(follow, "_target", _target);
            Host.SetField(follow, "_isFollowTarget", true);
            Host.SetField(follow, "_zone", zone);
        });
        return follow;
    }

    /// <summary>
    /// Positions count as equal within 0.01 units; the message shows both vectors.
    /// </summary>
    private static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " != " + actual);
    }

    [Fact]
    public void CameraFollowsItsTargetSmoothly()
    {
        // An empty Rect sets no limit. After 0.05 seconds the camera is partway to x 10 and zoomed
        // out; after 3 seconds it sits on the target at z -10 with the original size.
        CameraFollow follow = Build(new Rect());
        _target.position = new Vector3(10, 2, 0);
        Host.Run(0.05f);
        Assert.InRange(follow.transform.position.x, 0.5f, 9.5f);
        Assert.True(follow.OrthoSize > follow.OriginOrthoSize);
        Host.Run(3);
        Near(new Vector3(10, 2, -10), follow.transform.position);
        Assert.Equal(follow.OriginOrthoSize, follow.OrthoSize, 0.01f);
    }

    [Fact]
    public void CameraStaysInItsZoneShakesAndJumpsToTheTarget()
    {
        CameraFollow follow = Build(new Rect(0, 0, 4, 2));
        _target.position = new Vector3(10, 5, 0);
        // With the zone Rect(0, 0, 4, 2) and the target at (10, 5), the camera settles at (2, 1);
        // a shake moves it off that point and it comes back.
        Host.Run(3);
        Near(new Vector3(2, 1, -10), follow.transform.position);
        follow.Shake(0.5f, 1);
        Assert.True(Host.RunUntil(() => Vector3.Distance(follow.transform.position, new Vector3(2, 1, -10)) > 0.05f, 0.5f));
        Host.Run(2);
        Near(new Vector3(2, 1, -10), follow.transform.position);
        // With following off the camera ignores the target; SetPositionToTarget jumps straight
        // there, outside the zone, keeping z -10 and the original size.
        follow.IsFollowTarget = false;
        _target.position = new Vector3(-3, 4, 0);
        Host.Run(1);
        Near(new Vector3(2, 1, -10), follow.transform.position);
        follow.SetPositionToTarget();
        Near(new Vector3(-3, 4, -10), follow.transform.position);
        Assert.Equal(follow.OriginOrthoSize, follow.OrthoSize);
    }
}

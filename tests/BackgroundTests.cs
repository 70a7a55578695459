/*
 * Checks the level background: level 15 must lay ground tiles and parallax trees across the level,
 * and a Parallax layer must shift, move in depth and scale with the camera.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BackgroundTests
{
    [Fact]
    public void BackgroundLaysGroundOverAllWavesAndParallaxLayers()
    {
        Setup.Engine();
        Scenes.Register();
        App.CurrentDifficulty = 0;
        App.CurrentGameLevel = 15;
        SceneManager.LoadScene("Game");
        Host.Step();
        Background background = Object.FindObjectsOfType<Background>().Single();
        Assert.Equal("Background 1(Clone)", background.name);
        Assert.Equal(new Color(0.1f, 0, 0), Game.Instance.Underground.color);
        // Sorted by x, ground tiles must start between -25 and -10, end between 90 and 105 and sit
        // exactly 10 apart, each with a matching Up Ground piece.
        float[] ground = background.GetComponentsInChildren<SpriteRenderer>().Where(r => r.name == "Ground").Select(r => r.transform.position.x).OrderBy(x => x).ToArray();
        Assert.Equal(ground.Length, background.GetComponentsInChildren<SpriteRenderer>().Count(r => r.name == "Up Ground"));
        Assert.InRange(ground[0], -25, -15 + 5);
        Assert.InRange(ground.Last(), 95 - 5, 105);
        Assert.All(ground.Skip(1).Zip(ground, (b, a) => b - a), step => Assert.Equal(10, step, 3));
        Parallax[] trees = background.GetComponentsInChildren<Parallax>();
        float[] x = trees.Select(t => t.transform.position.x).OrderBy(v => v).ToArray();
        // Trees have strength 0.5, the first at -18 and the last between 84 and 92, with gaps of 4
        // to 8.
        Assert.All(trees, t => Assert.Equal(0.5f, t.Strength));
        Assert.Equal(-18, x[0], 3);
        Assert.InRange(x.Last(), 92 - 8, 92);
        Assert.All(x.Skip(1).Zip(x, (b, a) => b - a), step => Assert.InRange(step, 4, 8));
    }

    [Fact]
    public void ParallaxMovesALayerByItsStrengthAsTheCameraMoves()
    {
        Setup.Engine();
        Camera camera = null;
        Parallax layer = null;
        Host.Build(() =>
        {
            camera = new GameObject("Camera").AddComponent<Camera>();
            camera.orthographicSize = 7;
            camera.transform.position = new Vector3(0, 4, -10);
            layer = new GameObject("Tree").AddComponent<Parallax>();
            layer.transform.position = new Vector3(10, 2, 0);
            layer.Strength = 2;
            layer.ZCoeff = 15;
        });
        Host.Step();
        // The camera moves by (6, -1). At strength 2 the layer follows all of it, to (16, 1) with
        // z equal to ZCoeff 15; at strength 0.5 it goes half as far, to (13, 1.5) and z 7.5,
        // measured from its first position (10, 2), not from where the last step left it.
        camera.transform.position = new Vector3(6, 3, -10);
        Host.Step();
        Assert.Equal(new Vector3(16, 1, 15), layer.transform.position);
        layer.Strength = 0.5f;
        Host.Step();
        Assert.Equal(new Vector3(13, 1.5f, 7.5f), layer.transform.position);
        // Doubling orthographicSize from 7 to 14 at strength 0.5 must give the layer a scale of
        // 1.5.
        camera.orthographicSize = 14;
        Host.Step();
        Assert.Equal(1.5f, layer.transform.localScale.x, 3);
    }
}

/*
 * Builds small scenes by hand after Engine.Clear, holding only the objects under test instead of
 * loading a registered scene. CameraRect sets the screen size and runs one frame so the aspect
 * script can fit the camera's viewport. The spawner tests move tagged boxes into a trigger box and
 * read where each one is sent. The screenshot test checks that the texture arrives only after a
 * frame has run.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 24 to 26, with objects built as a scene would hold them.</summary>
public class OutsideScenesTests
{
    static Rect CameraRect(int width, int height)
    {
        // Clearing first removes the camera left by an earlier call, so the rect read below
        // belongs to this screen size.
        Engine.Clear();
        Screen.SetResolution(width, height, false);
        var camera = new GameObject("Camera", typeof(Camera), typeof(ControllingCameraAspectScript));
        Engine.Frame();
        return camera.GetComponent<Camera>().rect;
    }

    [Fact]
    public void CameraLetterboxesTallScreenAndPillarboxesWideOne()
    {
        Rect tall = CameraRect(720, 1280);
        // 720x1280 is tall, so the width stays full and the height shrinks to 0.925. The rest is
        // split evenly above and below: (1 - 0.925) / 2 = 0.0375.
        Assert.Equal(0.925, tall.height, 0.001);
        Assert.Equal(0.0375, tall.y, 0.001);
        Assert.Equal(1, tall.width);

        Rect wide = CameraRect(1280, 720);
        // For 1280x720 the width is 0.6081 / 1.778, about 0.342, and x centres it: (1 - 0.342) /
        // 2, about 0.329.
        Assert.Equal(0.6081f / (1280f / 720f), wide.width, 4);
        Assert.Equal((1 - wide.width) / 2, wide.x, 4);
        Assert.Equal(1, wide.height);
    }

    [Fact]
    public void BlurredMoneyFallsAtFallSpeedPerSecond()
    {
        Engine.Clear();
        var menu = new GameObject("BlurDollar", typeof(BlurDollarMovement));
        menu.GetComponent<BlurDollarMovement>().fallSpeed = 3;
        var game = new GameObject("BlurDollar", typeof(BlurDollarMovementInGame));
        game.GetComponent<BlurDollarMovementInGame>().fallSpeed = 6;

        // Both objects start at y 0. After 1 s they should sit at -3 and -6, their fallSpeed times
        // one second.
        Engine.Run(1);

        Assert.Equal(-3, menu.transform.position.y, 3);
        Assert.Equal(-6, game.transform.position.y, 3);
    }

    /// <summary>
    /// At y 1 this unit box just misses a spawner box at the origin: |1 - 0| * 2 = 2 is not less
    /// than 1 + 1. No trigger fires until a test moves it to y 0.
    /// </summary>
    static GameObject Falling(string tag, float x)
    {
        var go = new GameObject(tag, typeof(Collider));
        go.tag = tag;
        go.transform.position = new Vector3(x, 1, 0);
        return go;
    }

    static void Spawner<T>() where T : MonoBehaviour
    {
        // The box is 20 wide at the origin, so it spans x -10 to 10 and covers every test object
        // from x -1 to 4.
        var spawner = new GameObject("Spawner", typeof(Collider), typeof(Rigidbody), typeof(T));
        spawner.GetComponent<Collider>().isTrigger = true;
        spawner.transform.localScale = new Vector3(20, 1, 1);
    }

    [Fact]
    public void SpawnersSendTheirTagsBackUpAndLeaveOthers()
    {
        Engine.Clear();
        Spawner<Spawner>();
        var blur = Falling("blurMoney", 2);
        var other = Falling("money", 4);
        // The start-up frames pass with nothing overlapping, so the moves below count as fresh
        // entries into the trigger.
        Engine.Run(0.1f);
        blur.transform.position = new Vector3(2, 0, 0);
        other.transform.position = new Vector3(4, 0, 0);
        Engine.Frame();
        // Only the blurMoney tag is sent up, to y 15 with x kept. The money tag stays at y 0.
        Assert.Equal(new Vector3(2, 15, 0), blur.transform.position);
        Assert.Equal(new Vector3(4, 0, 0), other.transform.position);

        Engine.Clear();
        Spawner<SpawnerBlurMoney>();
        var layers = new[] { Falling("blurMoneyLevel1", -1), Falling("blurMoneyLevel2", 0), Falling("blurMoneyLevel3", 1), Falling("blurMoney", 2) };
        Engine.Frame();
        foreach (var layer in layers)
            layer.transform.position = new Vector3(layer.transform.position.x, 0, 0);
        Engine.Frame();
        // SpawnerBlurMoney sends each level tag to its own height (14, 28, 38) and, unlike
        // Spawner, leaves plain blurMoney at 0.
        Assert.Equal(new[] { 14f, 28f, 38f, 0f }, System.Array.ConvertAll(layers, l => l.transform.position.y));
    }

    [Fact]
    public void ScreenshotArrivesAfterTheFrameSizedAsTheScreen()
    {
        Engine.Clear();
        Screen.SetResolution(800, 600, false);
        Texture2D shot = null;
        SA_ScreenShotMaker.Instance.OnScreenshotReady = texture => shot = texture;

        SA_ScreenShotMaker.Instance.GetScreenshot();
        // Still null right after the call: the texture arrives only once Engine.Frame has run, and
        // it is sized as the 800x600 screen.
        Assert.Null(shot);
        Engine.Frame();

        Assert.Equal(800, shot.width);
        Assert.Equal(600, shot.height);
    }
}

/*
 * Checks that the cameras keep a 4:3 picture as the window changes shape, that captures and saved
 * screenshots match the screen size, and that ImageProcess's filters give the expected colours.
 * The camera test drives the engine through resolution changes and one scene navigation. It waits
 * a little after each change so the aspect handling can react before the rects are read. The
 * filter test needs no scene; it works only on a 2x2 texture.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The cameras' rects for the screen's shape, screen captures, and ImageProcess's pixel work.
public class ScreenTests : GameTest
{
    /// <summary>
    /// Compares the four rect components with a tolerance of 0.0005, since the expected rects are
    /// float products that won't match bit for bit.
    /// </summary>
    static void AssertRect(Rect expected, Rect actual)
    {
        Assert.Equal(new[] { expected.x, expected.y, expected.width, expected.height },
            new[] { actual.x, actual.y, actual.width, actual.height }, (a, b) => Math.Abs(a - b) < 0.0005f);
    }

    [Fact]
    public void CamerasAreLetterboxedToFourByThreeAndTheCloseUpCameraFollows()
    {
        // Starts in the bathroom with a foreground camera carrying UpdateCameraAspect; at the
        // starting size the fill camera covers the whole screen.
        NavigationTests.StartIn("/FillScenes/Bathroom", new[] { "ForegroundCamera | Camera, UpdateCameraAspect" });
        Camera fill = Find("FillCamera").camera;
        AssertRect(new Rect(0f, 0f, 1f, 1f), fill.rect);

        Screen.SetResolution(1280, 720, false);
        EngineDriver.RunSeconds(0.6f);
        // At 1280x720 a 4:3 picture is 720 * 4 / 3 = 960 pixels wide, 960 / 1280 = 0.75 of the
        // width, centred by bars of (1 - 0.75) / 2 = 0.125 on each side; the background camera is
        // expected to exist while bars are shown.
        AssertRect(new Rect(0.125f, 0f, 0.75f, 1f), fill.rect);
        AssertRect(fill.rect, Find("ForegroundCamera").camera.rect);
        Assert.NotNull(Find("BackgroundCam"));

        EngineDriver.Click(Find("FillScenes/Bathroom/ToCabinet"));
        EngineDriver.RunSeconds(0.6f);
        // The close-up camera's own rect is mapped into the letterboxed area: x is scaled by 0.75
        // and shifted by 0.125, width is scaled by 0.75, and y and height pass unchanged because
        // the picture fills the height.
        AssertRect(new Rect(0.1582031f * 0.75f + 0.125f, 0.212f, 0.6835938f * 0.75f, 0.685f), Find("EmbedCamera").camera.rect);

        Screen.SetResolution(768, 1024, false);
        EngineDriver.RunSeconds(0.6f);
        // In portrait 768x1024 the bars go top and bottom: 768 * 3 / 4 = 576 pixels high, 576 /
        // 1024 = 0.5625 of the height, offset (1 - 0.5625) / 2 = 0.21875, so now the close-up
        // rect's y and height are scaled and shifted instead.
        AssertRect(new Rect(0f, 0.21875f, 1f, 0.5625f), fill.rect);
        AssertRect(new Rect(0.1582031f, 0.212f * 0.5625f + 0.21875f, 0.6835938f, 0.685f * 0.5625f), Find("EmbedCamera").camera.rect);

        Screen.SetResolution(800, 600, false);
        EngineDriver.RunSeconds(0.6f);
        // At exactly 4:3 no bars are needed, so the rect is the full screen again and the
        // background camera is gone.
        AssertRect(new Rect(0f, 0f, 1f, 1f), fill.rect);
        Assert.Null(Find("BackgroundCam"));
    }

    [Fact]
    public void CapturesAndScreenShotsHaveTheScreensSize()
    {
        Screen.SetResolution(800, 600, false);
        TitleScene.Build(new[] { "CaptureCamera | Camera, ScreenCaptureController, TestScreenShot" }, new[] {
            "CaptureCamera:Camera.clearFlags = SolidColor" }, new string[0]);
        EngineDriver.Step();
        GameObject camera = Find("CaptureCamera");
        Texture2D capture = camera.GetComponent<ScreenCaptureController>().GetCapture();
        // The capture must have the 800x600 size set above, and the controller's active screenshot
        // must be the texture the camera renders into.
        Assert.Equal(new[] { 800, 600 }, new[] { capture.width, capture.height });
        Assert.Same(camera.GetComponent<ScreenCaptureController>().activeScreenShot, camera.camera.targetTexture);

        camera.camera.backgroundColor = Color.red;
        TestScreenShot shooter = camera.GetComponent<TestScreenShot>();
        // A red background gives the screenshots known content; one step lets the coroutine write
        // both PNG files, and each is deleted after reading so the test leaves no files behind.
        shooter.StartCoroutine(shooter.TakeScreenShot(camera.camera));
        EngineDriver.Step();
        foreach (string name in new[] { "screenshot.png", "screenshot2.png" })
        {
            string path = Application.dataPath + "/../" + name;
            byte[] png = File.ReadAllBytes(path);
            File.Delete(path);
            Assert.Equal(new byte[] { 0, 0, 3, 32, 0, 0, 2, 88 }, png[16..24]); // IHDR: 800 x 600
        }

        shooter.Test();
        // Three seconds let what TestScreenShot.Test starts run to its end before the camera's
        // final position and scale are checked.
        EngineDriver.RunSeconds(3f);
        Assert.Equal(new Vector3(0f, 0.5f, 5f), camera.transform.position);
        Assert.Equal(new Vector3(1.3f, 1.3f, 1f), camera.transform.localScale);
    }

    [Fact]
    public void ImageProcessComputesItsFiltersPixelByPixel()
    {
        Texture2D t = new Texture2D(2, 2);
        t.SetPixels(new[] { Color.red, Color.green, Color.blue, Color.white }); // (0,0) (1,0) (0,1) (1,1)
        Func<Texture2D, int, int, Color> at = (nt, x, y) => nt.GetPixel(x, y);
        Action<Color, Color> same = (a, b) => Assert.True(Mathf.Abs(a.r - b.r) + Mathf.Abs(a.g - b.g) + Mathf.Abs(a.b - b.b) + Mathf.Abs(a.a - b.a) < 0.001f, a + " != " + b);

        // With size 2 the expected values equal an average over the pixel and its neighbours at
        // x+1 and y+1 that exist: (0,0) takes all four, (2,2,2)/4 = 0.5 grey; (1,0) takes green
        // and white, (1,2,1)/2; (1,1) has only itself.
        Texture2D blur = ImageProcess.SetBlur(t, 2);
        same(new Color(0.5f, 0.5f, 0.5f), at(blur, 0, 0));
        same(new Color(0.5f, 1f, 0.5f), at(blur, 1, 0));
        same(new Color(0.5f, 0.5f, 1f), at(blur, 0, 1));
        same(Color.white, at(blur, 1, 1));
        // Pixelating with a block of 2 is expected to give (0,0) white, the colour found at (1,1).
        same(Color.white, at(ImageProcess.SetPixelate(t, 2), 0, 0));
        // Grayscale of red is expected to be the plain channel mean, (1 + 0 + 0) / 3.
        same(new Color(1f / 3f, 1f / 3f, 1f / 3f), at(ImageProcess.SetGrayscale(t), 0, 0));
        // Sepia of white gives the full tint (1, 0.95, 0.82); red gives that tint scaled by 0.299,
        // red's share of the usual luma weights 0.299, 0.587 and 0.114, which sum to 1 for white.
        same(new Color(1f, 0.95f, 0.82f), at(ImageProcess.SetSepia(t), 1, 1));
        same(new Color(0.299f, 0.299f * 0.95f, 0.299f * 0.82f), at(ImageProcess.SetSepia(t), 0, 0));
        // Negative of green is 1 minus each channel; rotating the channels of green moves its
        // value into red.
        same(new Color(1f, 0f, 1f), at(ImageProcess.SetNegative(t), 1, 0));
        same(Color.red, at(ImageProcess.SetRotateChannels(t), 1, 0));
        // Red falls below the threshold of 128 and becomes black, while white stays white.
        same(Color.black, at(ImageProcess.SetTreshold(t, 128), 0, 0));
        same(Color.white, at(ImageProcess.SetTreshold(t, 128), 1, 1));
        // Brightness 0.5 on red matches adding 0.5 to each channel, with red clamped at 1.
        same(new Color(1f, 0.5f, 0.5f), at(ImageProcess.SetBrightness(t, 0.5f), 0, 0));
    }
}

/*
 * Checks that the camera follows the heroine and stops at the street's borders, and that the
 * background and the cloud keep their offsets from the camera.
 */
using UnityEngine;
using Xunit;

// The camera and the scenery following the heroine within the borders.
public class CameraTests : GameTest
{
    [Fact]
    public void CameraClosesOnTheHeroineStopsAtABorderAndSceneryKeepsItsOffset()
    {
        GameObject miyako = Stage.Street();
        GameObject background = Stage.Make("Background", null, new Vector3(2f, 0f, 0f), typeof(backgroundCtrl));
        GameObject cloud = Stage.Make("Cloud", null, new Vector3(-5.5f, 10.72f, 0f), typeof(kumoPos));
        Run(dt);
        Transform cam = Camera.main.transform;
        Assert.Equal(0f, cam.position.x, 2);

        miyako.transform.position = new Vector3(30f, 0f, 0f);
        Run(4f);
        Assert.Equal(30f, cam.position.x, 1);
        Assert.Equal(2f + cam.position.x, background.transform.position.x, 3);
        Assert.Equal(cam.position + new Vector3(2f, 10f, 10f), cloud.transform.position);

        miyako.transform.position = new Vector3(-38f, 0f, 0f);
        Run(4f);
        // The value -22.22, the left border position checked below, lies inside this range.
        Assert.InRange(cam.position.x, -22.8f, -22.2f);

        cam.GetComponent<cameraFollow>().setPositionNow();
        // 160/9 is 10 × 1920/1080, the half width of a size-10 view on the stub's screen; these
        // values put such a view's edges at x -40 and x 120.
        Assert.Equal(-40f + 160f / 9f, cam.position.x, 2);
        miyako.transform.position = new Vector3(115f, 0f, 0f);
        cam.GetComponent<cameraFollow>().setPositionNow();
        Assert.Equal(120f - 160f / 9f, cam.position.x, 2);
    }
}

/*
 * Tests small scene helper components. Each test wires components with Add, passing pairs of field
 * name and value. It then activates root so the components run their setup, advances frames with
 * Host.Frames, and asserts the resulting transforms, canvas cameras, children and animator
 * parameters.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HelperTests : SceneTest
{
    [Fact]
    public void FollowersTrackTheirTargetsEachFrame()
    {
        RegisterableGameobjectData camData = Host.Asset<RegisterableGameobjectData>("cam"), targetData = Host.Asset<RegisterableGameobjectData>("target");
        cam.gameObject.Add<RegisterableGameobject>("Data", camData);
        Canvas world = Host.Go("World", root.transform, typeof(Canvas)).GetComponent<Canvas>(), overlay = Host.Go("Overlay", root.transform, typeof(Canvas)).GetComponent<Canvas>();
        world.gameObject.Add<CanvasEventCamera>("canvas", world, "CameraGO", camData);
        Transform target = Host.Go("Target", root.transform).transform;
        target.position = new Vector3(100, 50, 0);
        target.gameObject.Add<RegisterableGameobject>("Data", targetData);
        Transform marker = Host.Ui("Marker", root.transform, 0, 0, 10, 10).transform;
        // The marker is expected at the target's x and y with z 500. That z equals the distance
        // from the camera at z -500 to the z 0 plane the target lies on.
        overlay.gameObject.Add<CanvasWorldspaceToOverlay>("targetPos", target, "posReveiver", marker, "canvas", overlay);
        // Target (100, 50, 0) plus offset (0, 10, 0) gives the expected (100, 60, 0), and
        // CopyRotation gives it the target's 45 degree yaw.
        Transform follower = Host.Go("Follower", root.transform).Add<FollowTransform>("Follow", target, "CopyRotation", true, "Offset", new Vector3(0, 10, 0)).transform;
        Transform looker = Host.Go("Looker", root.transform).Add<LookAt>("Data", targetData, "RotationOffset", new Vector3(0, 0, 30), "RotationOffsetSpace", Space.Self).transform;
        Transform cursor = Host.Go("Cursor", root.transform).Add<FollowMouse>("ReferencePoint", target, "maxDistance", 20f).transform;
        root.SetActive(true);
        // The rotation is set after activation, so the followers must read it during frames.
        target.rotation = Quaternion.Euler(0, 45, 0);
        Input.SetAxis("Mouse X", 15);
        Host.Frames();
        // With Mouse X 15 the first frame gives (115, 50, 0), and the second gives (120, 50, 0)
        // rather than 130, so the distance from the target is held at maxDistance 20.
        Near(new Vector3(115, 50, 0), cursor.position);
        Host.Frames();

        Assert.Equal((cam, RenderMode.ScreenSpaceOverlay, cam), (world.worldCamera, overlay.renderMode, overlay.worldCamera));
        Near(new Vector3(100, 50, 500), marker.position);
        Near(new Vector3(100, 60, 0), follower.position);
        Near(new Vector3(0, 45, 0), follower.eulerAngles);
        // Seen from the origin, the looker's forward is the normalised target position, and the
        // Self-space offset shows only as a 30 degree roll about z.
        Near(target.position.normalized, looker.forward);
        Assert.Equal(30, looker.eulerAngles.z, 2);
        Near(new Vector3(120, 50, 0), cursor.position);
    }

    [Fact]
    public void SetupHelpersActOnAwakeAndWhenCalled()
    {
        Animator animator = Host.Go("Animated", root.transform).Add<Animator>();
        AnimationControl control = animator.gameObject.Add<AnimationControl>("Controller", animator, "ParameterName", "open");
        Sprite[] icons = { Sprite.Create("a"), Sprite.Create("b") };
        GameObject preview = Host.Go("Preview", root.transform);
        // One Image child is created per sprite, named by index, so the second child is icon1.
        preview.Add<IconPreview>("icons", icons);
        GameObject real = Host.Go("Real", root.transform), ghost = Host.Go("Ghost", root.transform);
        real.SetActive(false);
        Host.Go("Swap", root.transform).Add<RemovePreviewMaterial>("ToEnableTransform", real.transform, "ToDisableTransform", ghost.transform);
        root.SetActive(true);
        // Unity's equality reports a destroyed object as null, so here the ghost still exists, and
        // one frame later it is gone.
        Assert.True(real.activeSelf && ghost != null);
        Host.Frames();
        Assert.True(ghost == null);
        Assert.Equal(icons, System.Array.ConvertAll(preview.GetComponentsInChildren<Image>(), i => i.sprite));
        Assert.Equal("icon1", preview.transform.GetChild(1).name);

        control.SetBool(true);
        Assert.True(animator.GetBool("open"));
        control.SetFloat(0.5f);
        Assert.Equal(0.5f, animator.GetFloat("open"));
    }
}

/*
 * Tests motion and UI helpers: buoyancy, hover scaling, torque and mouse look, lazy following,
 * Perlin movement, copying transform trees, IK setup, cursor and selection handling, raycasts
 * through a UI image, timescale, timeouts and small utility functions. Most tests place objects,
 * step frames through Host and compare poses or values with exact expectations.
 */
using System.Collections.Generic;
using StarterAssets;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using static UnityEngine.AvatarIKGoal;

public class MotionAndUiTests : HostTest
{
    static Transform At(float x, Transform parent = null)
    {
        var t = new GameObject("" + x).transform;
        t.parent = parent;
        // The name is the number and every axis gets it, so At(3) is named 3 and sits at (3, 3, 3)
        // relative to its parent.
        t.localPosition = Vector3.one * x;
        return t;
    }

    [Fact]
    public void Buoyancy()
    {
        var b = Add<Buoyant>(b => { b.sea = Add<BoxCollider>(); b.density = 1; });
        var rb = b.gameObject.AddComponent<Rigidbody>();
        b.gameObject.AddComponent<CapsuleCollider>().radius = .25f;
        b.transform.position = Vector3.up * 5;
        Host.Frame();
        // At height 5 the body gets no push and keeps drag 0.5; at 0.5 it is pushed up and its
        // drag rises to 2.1875.
        Assert.Equal((Vector3.zero, 0.5f), (rb.velocity, rb.drag));
        b.transform.position = Vector3.up * .5f;
        Host.Frame();
        Assert.True(rb.velocity.y > 0 && rb.drag == 2.1875f);
    }

    [Fact]
    public void TriggerButtonAndHover()
    {
        var s = new GameObject("s", typeof(BoxCollider), typeof(ColliderButtonInteraction)).AddComponent<ClickableSphere>();
        Assert.True(s.GetComponent<Collider>().isTrigger);
        s.Hover();
        Host.Frame();
        Assert.Equal(.18f, s.transform.localScale.y);
        Host.Frame();
        // While hovered the sphere's y scale reads .18 after one frame and .17 after the next.
        Assert.Equal(.17f, s.transform.localScale.y);
    }

    [Fact]
    public void TorqueAndMouseLook()
    {
        var t = Add<TorqueController>(t => t.torque = 1e4f);
        var rb = t.rb = Add<Rigidbody>();
        var look = Add<MouseLook>().transform;
        var inputs = t.inputs = Add<StarterAssetsInputs>();
        inputs.move = Vector2.right;
        inputs.look = new Vector2(100, 0);
        Host.Frame(0.1f);
        Assert.True(rb.angularDrag == 1 && rb.angularVelocity.y < -7);
        // A look input of 100 over the 0.1 s frame turns the view 1.5 degrees in yaw.
        Assert.Equal(Quaternion.Euler(0, 1.5f, 0), look.localRotation);
        inputs.look = new Vector2(0, 1e4f);
        Host.Frame(0.1f);
        Assert.InRange(rb.angularDrag, 0.2f, 0.9f);
        // A huge upward look is clamped to -60 degrees of pitch while yaw stays at 1.5.
        Assert.Equal(Quaternion.Euler(-60, 1.5f, 0), look.localRotation);
    }

    [Fact]
    public void LazyFollowTrails()
    {
        var f = Add<LazyFollow>(f => { f.target = At(0); f.maxSeparation = Vector2.one; });
        Host.Frame();
        f.target.position += Vector3.one * .5f;
        Host.Frames(50);
        // A half-unit move lies within the maxSeparation of one, so the follower stays at the
        // origin.
        Assert.Equal(Vector3.zero, f.transform.position);
        f.target.position = new Vector3(5, 1, 7);
        Host.Frames(50);
        // Moved far away, the target is expected to leave the follower at (4, 0, 6): one unit
        // short on x and z, with y kept at 0.
        Assert.Equal(new Vector3(4, 0, 6), f.transform.position);
    }

    [Fact]
    public void PerlinAndFreezeScale()
    {
        var t = Add<PerlinMovement>(p => p.scale = 10).transform;
        t.gameObject.AddComponent<FreezeScale>();
        float lo = 0, hi = 0;
        for (int i = 0; i < 300; i++)
        {
            Host.Frame(0.1f);
            Assert.Equal(Vector3.one, t.localScale);
            lo = Mathf.Min(lo, t.position.x, t.position.y);
            hi = Mathf.Max(hi, Mathf.Max(t.position.x, t.position.y));
            // Setting the scale to 2 after each check lets the next frame show FreezeScale putting
            // it back to one.
            t.localScale = Vector3.one * 2;
        }
        // With scale 10 the position is expected to wander both ways on x and y but stay within 5.
        Assert.True(lo >= -5 && lo < -1 && hi > 1 && hi <= 5);
    }

    [Fact]
    public void CopyTransforms()
    {
        Transform from = At(3), a = At(4, from), to = At(0), a2 = At(4, to);
        At(5, from);
        a.localRotation = Quaternion.Euler(0, 30, 0);
        a.localScale = Vector3.one * 2;
        var c = Add<CopyTransformsRecursive>(c => { c.copyFrom = from; c.copyTo = to; c.copy = true; });
        Host.Frame();
        // Children are matched by name: a copies onto a2, both called 4, the copy flag clears
        // itself, and child 5, absent under 0, is reported as a warning.
        Assert.Equal((from.localPosition, a.localRotation, a.localScale, false), (to.localPosition, a2.localRotation, a2.localScale, c.copy));
        Assert.Contains("Warning: Expected child of 0 named 5", Debug.lines);
    }

    [Fact]
    public void ApplyAnimation()
    {
        var a = Add<ApplyAnimationInEditor>(a => { a.speed = 2; a.deltaTime = 0.5f; a.stateName = "Walk"; });
        var m = a.animator = Add<Animator>();
        a.Apply();
        // stateTime is speed times deltaTime: 2 × 0.5 = 1.
        Assert.Equal(("Walk", 1f, 2f), (m.state, m.stateTime, m.speed));
    }

    [Fact]
    public void IKPass()
    {
        Transform t = At(1), h = At(3);
        t.rotation = Quaternion.Euler(0, 45, 0);
        var p = Add<PinFeet>(p => { p.leftFootObj = p.rightFootObj = t; p.ikActive = true; });
        var s = p.gameObject.AddComponent<SetIKTarget>();
        s.goal = LeftHand;
        s.positionTarget = s.rotationTarget = t;
        s.positionHint = p.gameObject.AddComponent<SetLookAtTarget>().target = h;
        s.weight = 0.5f;
        var r = p.gameObject.AddComponent<RandomOffset>();
        r.random = true;
        r.val = 5;
        Host.Frame();
        var m = p.GetComponent<Animator>();
        // Both feet take t's pose at full rotation weight, the left hand takes it at weight 0.5
        // with its elbow hint on h, and the head looks at h.
        Assert.Equal((t.position, t.rotation, 1f, t.position, t.rotation, 0.5f, h.position, h.position),
            (m.GetIKPosition(LeftFoot), m.GetIKRotation(RightFoot), m.GetIKRotationWeight(LeftFoot), m.GetIKPosition(LeftHand),
             m.GetIKRotation(LeftHand), m.GetIKPositionWeight(LeftHand), m.GetIKHintPosition(AvatarIKHint.LeftElbow), m.lookAtPosition));
        // With random set, RandomOffset is expected to bring val to at most 1 and write it to the
        // Offset animator float.
        Assert.True(r.val <= 1 && m.GetFloat("Offset") == r.val);
        p.ikActive = false;
        Host.Frame();
        Assert.Equal(0, m.GetIKRotationWeight(LeftFoot));
    }

    [Fact]
    public void RefocusAndCursorLock()
    {
        var go = new GameObject("g", typeof(EventSystem), typeof(ControllerRefocus), typeof(CursorControl));
        var es = EventSystem.current;
        es.SetSelectedGameObject(go);
        Host.Frame();
        Assert.Equal((CursorLockMode.Locked, false), (Cursor.lockState, Cursor.visible));
        es.SetSelectedGameObject(null);
        Cursor.lockState = CursorLockMode.None;
        Host.Frame();
        // With nothing selected ControllerRefocus selects the object again, and an unlocked cursor
        // stays unlocked until a click locks it.
        Assert.Equal((go, CursorLockMode.None), (es.currentSelectedGameObject, Cursor.lockState));
        Host.Mouse(Vector2.zero, 0, true);
        Host.Frame();
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
    }

    [Fact]
    public void RaycastThroughImage()
    {
        var cam = Add<Camera>();
        var ray = cam.ViewportPointToRay(new Vector3(0.75f, 0.5f));
        Add<SphereCollider>().transform.position = ray.origin + ray.direction * 10;
        var img = (RectTransform)new GameObject("i", typeof(RectTransform), typeof(Canvas)).transform;
        img.sizeDelta = new Vector2(200, 100);
        img.position = new Vector3(300, 200);
        img.localScale *= 1.5f;
        // The image is 200 by 100 scaled 1.5, so 300 by 150 centred on (300, 200); 375 is 75
        // pixels right of centre, three quarters across, matching the viewport ray that hits the
        // sphere.
        Assert.True(UITools.RaycastThroughImage(cam, img, new Vector2(375, 200), out _));
        Assert.False(UITools.RaycastThroughImage(cam, img, new Vector2(300, 200), out _));
    }

    [Fact]
    public void SetTimescaleRestores()
    {
        Time.timeScale = 2;
        Time.fixedDeltaTime = 0.04f;
        var s = Add<SetTimescale>(s => s.timeScale = 0.5f);
        Host.Frame();
        // fixedDeltaTime is scaled by the timescale ratio: 0.04 × 0.5 / 2 = 0.01.
        Assert.Equal((0.5f, 0.01f), (Time.timeScale, Time.fixedDeltaTime));
        s.enabled = false;
        Assert.Equal((2f, 0.04f), (Time.timeScale, Time.fixedDeltaTime));
    }

    [Fact]
    public void SetTimeoutUnlessInactive()
    {
        int n = 0;
        var b = Add<MonoBehaviour>();
        Utility.SetTimeout(Add<MonoBehaviour>(), () => n++, 0.5f);
        Utility.SetTimeout(b, () => n++, 0.5f);
        b.gameObject.SetActive(false);
        b.gameObject.SetActive(true);
        Host.Frames(4, 0.1f);
        Assert.Equal(0, n);
        Host.Frames(2, 0.1f);
        // Deactivating b drops its timeout, so only the other one fires, after 0.5 s.
        Assert.Equal(1, n);
    }

    [Fact]
    public void Helpers()
    {
        int edges = 0;
        var b = new Bounds(new Vector3(1, 4, 9), Vector3.one * 2);
        for (float i = 0; i < 200; i++)
        {
            var p = Utility.RandomPointOnRectPerimeter(new Rect(1, 2, 4, 2));
            // Bits mark which edge of the rect (x 1 to 5, y 2 to 4) a point lies on: y 2 gives 1,
            // x 5 gives 2, y 4 gives 4, x 1 gives 8; 15 means all four were hit.
            int e = (p.y == 2 ? 1 : 0) | (p.x == 5 ? 2 : 0) | (p.y == 4 ? 4 : 0) | (p.x == 1 ? 8 : 0);
            Assert.True(e > 0 && p.x >= 1 && p.x <= 5 && p.y >= 2 && p.y <= 4);
            edges |= e;
            var q = Utility.RandomPointInBounds(b);
            // Clamping into the bounds (0,3,8) to (2,5,10) changes nothing only when the point is
            // already inside.
            Assert.Equal(q, Vector3.Min(b.max, Vector3.Max(b.min, q)));
            Assert.InRange(Utility.PerlinNoise3D(i / 3, i / 7, -i), 0, 1);
            Assert.InRange(Utility.PerlinNoise3D_2(i / 3, -i, i / 7), 0, 1);
        }
        Assert.Equal(15, edges);
        Assert.Equal("{1, 2}", DebugUtils.ToString(new[] { 1, 2 }));
        Assert.Equal("{a:1, b:2}", DebugUtils.ToString(new Dictionary<string, int> { ["a"] = 1, ["b"] = 2 }));
        Assert.Equal("null", DebugUtils.ToString((int[])null));
        var v = new Vector3(1, 2, 3);
        Assert.Equal((new Vector2(1, 2), new Vector2(1, 3), new Vector2(2, 3)), (v.XY(), v.XZ(), v.YZ()));
    }
}

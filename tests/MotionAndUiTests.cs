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
        t.localPosition = new Vector3(x, 1, 2);
        return t;
    }

    [Fact]
    public void BuoyantLiftsAndDragsInTheSeaOnly()
    {
        var b = Add<Buoyant>(b => { b.sea = Add<BoxCollider>(); b.density = 1; });
        var rb = b.gameObject.AddComponent<Rigidbody>();
        b.gameObject.AddComponent<CapsuleCollider>();
        b.sea.transform.position = Vector3.up * -.5f;
        b.transform.position = Vector3.up * 5;
        Host.Frame();
        Assert.Equal((Vector3.zero, 0.5f), (rb.velocity, rb.drag));
        b.transform.position = Vector3.zero;
        Host.Frame();
        Assert.True(rb.velocity.y > 0 && rb.drag == 2.75f);
    }

    [Fact]
    public void TorqueYawsAndDragFallsWithSpeed()
    {
        var t = Add<TorqueController>(t => t.torque = 1e4f);
        var rb = t.rb = t.gameObject.AddComponent<Rigidbody>();
        t.inputs = t.gameObject.AddComponent<StarterAssetsInputs>();
        t.inputs.move = Vector2.right;
        Host.Frame(0.1f);
        Assert.True(rb.angularDrag == 1 && rb.angularVelocity.y < -7);
        Host.Frame(0.1f);
        Assert.InRange(rb.angularDrag, 0.2f, 0.9f);
    }

    [Fact]
    public void ButtonIsATriggerAndSphereGrowsOnHover()
    {
        var s = Add<BoxCollider>().gameObject.AddComponent<ClickableSphere>();
        s.gameObject.AddComponent<ColliderButtonInteraction>();
        Assert.True(s.GetComponent<Collider>().isTrigger);
        s.Hover();
        Host.Frame();
        Assert.Equal(Vector3.one * .18f, s.transform.localScale);
        Host.Frame();
        Assert.Equal(Vector3.one * .17f, s.transform.localScale);
    }

    [Fact]
    public void MouseLookYawsAndClampsPitch()
    {
        var inputs = Add<StarterAssetsInputs>();
        var look = Add<MouseLook>().transform;
        look.localRotation = Quaternion.Euler(0, 90, 0);
        inputs.look = new Vector2(100, 0);
        Host.Frame();
        Assert.Equal(Quaternion.Euler(0, 91.5f, 0), look.localRotation);
        inputs.look = new Vector2(0, 1e5f);
        Host.Frame();
        Assert.Equal(Quaternion.Euler(-60, 91.5f, 0), look.localRotation);
    }

    [Fact]
    public void LazyFollowTrailsOutsideTheBox()
    {
        var f = Add<LazyFollow>(f => { f.target = At(0); f.maxSeparation = Vector2.one; });
        Host.Frame();
        f.target.position += new Vector3(0.5f, 0, -0.5f);
        Host.Frames(50);
        Assert.Equal(Vector3.zero, f.transform.position);
        f.target.position = new Vector3(5, 1, 7);
        Host.Frames(50);
        Assert.Equal(new Vector3(4, 0, 4), f.transform.position);
    }

    [Fact]
    public void PerlinMovesAroundTheStartAndScaleStays()
    {
        var t = Add<PerlinMovement>(p => p.scale = 10).transform;
        t.gameObject.AddComponent<FreezeScale>();
        float lo = 0, hi = 0;
        for (int i = 0; i < 300; i++)
        {
            Host.Frame(0.1f);
            lo = Mathf.Min(lo, t.position.x, t.position.y);
            hi = Mathf.Max(hi, Mathf.Max(t.position.x, t.position.y));
            t.localScale = Vector3.one * 2;
        }
        Assert.True(lo >= -5 && lo < -1 && hi > 1 && hi <= 5);
        Host.Frame();
        Assert.Equal(Vector3.one, t.localScale);
    }

    [Fact]
    public void CopyTransformsByChildName()
    {
        Application.isPlaying = false;
        Transform from = At(3), a = At(4, from), to = At(0), a2 = At(4, to);
        At(5, from);
        a.localRotation = Quaternion.Euler(0, 30, 0);
        a.localScale = Vector3.one * 2;
        var c = Add<CopyTransformsRecursive>(c => { c.copyFrom = from; c.copyTo = to; c.copy = true; });
        Host.Frame();
        Assert.Equal((from.localPosition, a.localRotation, a.localScale, false), (to.localPosition, a2.localRotation, a2.localScale, c.copy));
        Assert.Contains("Warning: Expected child of 0 named 5", Debug.lines);
    }

    [Fact]
    public void ApplyAnimationPlaysAtSpeed()
    {
        var a = Add<ApplyAnimationInEditor>(a => { a.speed = 2; a.deltaTime = 0.5f; });
        var anim = a.animator = a.gameObject.AddComponent<Animator>();
        a.Apply();
        Assert.Equal((null, 1f), (anim.state, anim.stateTime));
        a.stateName = "Walk";
        a.Apply();
        Assert.Equal(("Walk", 1f, 2f), (anim.state, anim.stateTime, anim.speed));
    }

    [Fact]
    public void IKPassSetsFeetHandLookAtAndOffset()
    {
        Transform t = At(1), h = At(3);
        t.rotation = Quaternion.Euler(0, 45, 0);
        var p = Add<PinFeet>(p => { p.leftFootObj = p.rightFootObj = t; p.ikActive = true; });
        var go = p.gameObject;
        var s = go.AddComponent<SetIKTarget>();
        s.goal = LeftHand;
        s.positionTarget = s.rotationTarget = t;
        s.positionHint = go.AddComponent<SetLookAtTarget>().target = h;
        s.weight = 0.5f;
        go.AddComponent<RandomOffset>().val = 0.3f;
        var r = go.AddComponent<RandomOffset>();
        r.offsetParamName = "R";
        r.random = true;
        r.val = 5;
        Host.Frame();
        var anim = p.GetComponent<Animator>();
        Assert.Equal((t.position, t.rotation, 1f, t.position, t.rotation, 0.5f, h.position, h.position),
            (anim.GetIKPosition(LeftFoot), anim.GetIKRotation(RightFoot), anim.GetIKRotationWeight(LeftFoot), anim.GetIKPosition(LeftHand),
             anim.GetIKRotation(LeftHand), anim.GetIKPositionWeight(LeftHand), anim.GetIKHintPosition(AvatarIKHint.LeftElbow), anim.lookAtPosition));
        Assert.True(anim.GetFloat("Offset") == 0.3f && r.val <= 1 && anim.GetFloat("R") == r.val);
        p.ikActive = false;
        Host.Frame();
        Assert.Equal(0, anim.GetIKRotationWeight(LeftFoot));
    }

    [Fact]
    public void RefocusAndCursorLock()
    {
        var es = Add<EventSystem>();
        es.gameObject.AddComponent<ControllerRefocus>();
        es.gameObject.AddComponent<CursorControl>();
        es.SetSelectedGameObject(es.gameObject);
        Host.Frame();
        Assert.Equal((CursorLockMode.Locked, false), (Cursor.lockState, Cursor.visible));
        es.SetSelectedGameObject(null);
        Cursor.lockState = CursorLockMode.None;
        Host.Frame();
        Assert.Equal((es.gameObject, CursorLockMode.None), (es.currentSelectedGameObject, Cursor.lockState));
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
        var img = (RectTransform)new GameObject("i", typeof(RectTransform)).transform;
        img.parent = Add<Canvas>().transform;
        img.sizeDelta = new Vector2(200, 100);
        img.position = new Vector3(300, 200);
        Assert.True(UITools.RaycastThroughImage(cam, img, new Vector2(350, 200), out _));
        Assert.False(UITools.RaycastThroughImage(cam, img, new Vector2(300, 200), out _));
    }

    [Fact]
    public void SetTimescaleAndRestore()
    {
        Time.timeScale = 2;
        Time.fixedDeltaTime = 0.04f;
        var s = Add<SetTimescale>(s => s.timeScale = 0.5f);
        Host.Frame();
        Assert.Equal((0.5f, 0.01f), (Time.timeScale, Time.fixedDeltaTime));
        s.enabled = false;
        Assert.Equal((2f, 0.04f), (Time.timeScale, Time.fixedDeltaTime));
    }

    [Fact]
    public void SetTimeoutUnlessDeactivated()
    {
        int n = 0;
        var b = Add<MonoBehaviour>();
        Utility.SetTimeout(Add<MonoBehaviour>(), () => n++, 0.5f);
        Utility.SetTimeout(b, () => n++, 0.5f);
        b.gameObject.SetActive(false);
        Host.Frames(4, 0.1f);
        Assert.Equal(0, n);
        b.gameObject.SetActive(true);
        Host.Frames(2, 0.1f);
        Assert.Equal(1, n);
    }

    [Fact]
    public void RandomPointsAndNoiseInRange()
    {
        int edges = 0;
        var b = new Bounds(Vector3.one, new Vector3(2, 4, 6));
        for (float i = 0; i < 200; i++)
        {
            var p = Utility.RandomPointOnRectPerimeter(new Rect(1, 2, 4, 2));
            int e = (p.y == 2 ? 1 : 0) | (p.x == 5 ? 2 : 0) | (p.y == 4 ? 4 : 0) | (p.x == 1 ? 8 : 0);
            Assert.True(e > 0 && p.x >= 1 && p.x <= 5 && p.y >= 2 && p.y <= 4);
            edges |= e;
            var q = Utility.RandomPointInBounds(b);
            Assert.Equal(q, Vector3.Min(b.max, Vector3.Max(b.min, q)));
            Assert.InRange(Utility.PerlinNoise3D(i * .37f, i * .11f, -i), 0, 1);
            Assert.InRange(Utility.PerlinNoise3D_2(i, -i, i * .7f), 0, 1);
        }
        Assert.Equal(15, edges);
    }

    [Fact]
    public void DebugStringsAndVec3()
    {
        Assert.Equal("{1, 2}", DebugUtils.ToString(new[] { 1, 2 }));
        Assert.Equal("{a:1, b:2}", DebugUtils.ToString(new Dictionary<string, int> { ["a"] = 1, ["b"] = 2 }));
        Assert.Equal(("null", "null"), (DebugUtils.ToString((int[])null), DebugUtils.ToString((Dictionary<int, int>)null)));
        var v = new Vector3(1, 2, 3);
        Assert.Equal((new Vector2(1, 2), new Vector2(1, 3), new Vector2(2, 3)), (v.XY(), v.XZ(), v.YZ()));
    }
}

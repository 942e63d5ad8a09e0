/*
 * Tests three map parts against expected UI coordinates. The first test moves a target and reads
 * where the marker lands on an 800×600 canvas. The marker is first offset to each side of the
 * target, then follows the target's screen projection on whichever axes stay on screen. The second
 * pauses twice through MenuManager and checks the player marker, the markers' parent and each
 * place marker against map coordinates scaled from world x and z. Between the pauses, places move,
 * hide or are destroyed. The third checks the minimap arrow's world turn before and after the
 * controller gets the player, and the inner map's radius.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.EngineHost;

// The target marker, the pause map and the minimap parts. The scene's camera at the origin looks along +z.
public class MapTests
{
    [Fact]
    public void MarkerStandsBesideItsTargetFollowsOnlyVisibleAxesAndIgnoresOtherCanvases()
    {
        using var s = new Scene();
        var canvas = TestHelpers.Ui<Canvas>("Canvas");
        ((RectTransform)canvas.transform).sizeDelta = new Vector2(800, 600);
        var m = TestHelpers.Ui<TargetController>("Marker", canvas);
        var marker = (RectTransform)m.transform;
        var t = Scene.Add<Transform>("Tv", new Vector3(0, 0, 10));
        m.distance = 0.1f;
        // With distance 0.1 the marker sits that fraction of the canvas from the target's screen
        // point, which is the canvas centre here: 0.1 × 800 = 80 sideways, 0.1 × 600 = 60 up or
        // down.
        foreach (var (side, at) in new[] { (Position.right, new Vector2(80, 0)), (Position.left, new Vector2(-80, 0)), (Position.up, new Vector2(0, 60)), (Position.down, new Vector2(0, -60)) })
        {
            m.SetDialog(t.gameObject, side);
            Frame();
            TestHelpers.Near(at, marker.anchoredPosition);
        }
        m.distance = 0;
        // At depth 10 (60 degree view, 1280x720 screen) x maps to 400 x / (10 tan 30 * 16 / 9) and y to 300 y / (10 tan 30).
        foreach (var (p, at) in new[] { (new Vector3(2, 20, 10), new Vector2(77.9423f, -60)), (new Vector3(-1, -20, 10), new Vector2(-38.9711f, -60)),
            (new Vector3(30, 1, 10), new Vector2(-38.9711f, 51.9615f)), (new Vector3(-30, -2, 10), new Vector2(-38.9711f, -103.9230f)), (new Vector3(30, 20, 10), new Vector2(-38.9711f, -103.9230f)) })
        {
            // An axis whose projection falls off screen keeps its last value. y = 20 maps past
            // 1000, beyond the 300 half-height, so the first case keeps −60 from the down side. x
            // = 30 maps past the 400 half-width, so it keeps −38.97 from x = −1. The last case
            // keeps both values from the case before it.
            t.position = p;
            Frame();
            TestHelpers.Near(at, marker.anchoredPosition);
        }
        t.position = new Vector3(0, 0, 10);
        // On a world-space canvas the marker is left where it was, so this frame must not move it.
        canvas.renderMode = RenderMode.WorldSpace;
        Vector3 kept = marker.anchoredPosition;
        Frame();
        TestHelpers.Near(kept, marker.anchoredPosition);
    }

    // The map: a 1000-unit texture over a 500-unit world (half-extent 250) offset by (10, 0, 10).
    [Fact]
    public void PauseMapsPlayerAndMarkersToScaleRefreshingThemOnEachPause()
    {
        using var s = new Scene();
        var menu = new GameObject("Menus").AddComponent<MenuManager>();
        menu.PauseMenu = Scene.Ui("PauseMenu");
        menu.PauseMenu.SetActive(false);
        var map = TestHelpers.Ui<PauseMapCanvas>("Map", menu.PauseMenu.transform);
        var player = TestHelpers.Ui<Image>("PlayerMarker", map);
        var markers = (RectTransform)TestHelpers.Ui<Image>("Markers", map).transform;
        var prefab = TestHelpers.Ui<Image>("Marker", Scene.Add<Transform>("Prefabs")).gameObject;
        // The prefab's parent is inactive, so the prefab itself stays out of the live scene.
        prefab.transform.parent.gameObject.SetActive(false);
        foreach (var (field, value) in new (string, object)[] { ("Area", new Vector2(250, 250)), ("MapTextureSize", new Vector2(1000, 1000)),
            ("Offset", new Vector3(10, 0, 10)), ("PlayermMarker", player), ("MarkersParent", markers), ("MarkerPrefab", prefab) })
            TestHelpers.Set(map, field, value);
        var places = new[] { "Shop", "Box", "Bin" }.Select(n => Scene.Add<PauseMapMarker>(n, new Vector3(110, 0, 60))).ToArray();
        var sprites = places.Select(p => p.markerSprite = new Sprite()).ToArray();
        // Markers are found by their place's sprite rather than by child order.
        RectTransform Of(int i) => markers.Cast<RectTransform>().Single(t => t.GetComponent<Image>().sprite == sprites[i]);
        s.Player.transform.position = new Vector3(60, 0, -40);
        s.Player.transform.eulerAngles = new Vector3(0, 90, 0);
        Frame();
        menu.OnButtonPress("Pause");
        Frame();
        // A map position is (world x or z minus offset) × 1000 / (2 × 250): (60 − 10) × 2 = 100
        // and (−40 − 10) × 2 = −100. The player's yaw of 90 shows as a z turn of 270.
        TestHelpers.Near(new Vector2(100, -100), player.rectTransform.anchoredPosition);
        Assert.Equal(270, player.rectTransform.localEulerAngles.z, 1);
        // The markers' parent is shifted by the player's negated map position, and each marker
        // sits at its place's map position: (110 − 10) × 2 = 200, (60 − 10) × 2 = 100.
        TestHelpers.Near(new Vector2(-100, 100), markers.anchoredPosition);
        TestHelpers.Near(new Vector2(200, 100), Of(0).anchoredPosition);
        menu.OnButtonPress("Resume");

        places[0].transform.position = new Vector3(-40, 0, 110);
        places[1].gameObject.SetActive(false);
        Object.Destroy(places[2].gameObject);
        s.Player.transform.position = new Vector3(310, 0, -1000);
        Frame();
        menu.OnButtonPress("Pause");
        Frame();
        // All three markers remain. The moved one follows its place to (−50 × 2, 100 × 2), while
        // those of the hidden and the destroyed place are switched off.
        Assert.Equal(3, markers.childCount);
        TestHelpers.Near(new Vector2(-100, 200), Of(0).anchoredPosition);
        Assert.False(Of(1).gameObject.activeSelf || Of(2).gameObject.activeSelf);
        TestHelpers.Near(new Vector2(600, -2020), player.rectTransform.anchoredPosition);
        // With the player far out at (600, −2020), the parent no longer takes the mirror (−600,
        // 2020); it is held nearer the centre.
        TestHelpers.Near(new Vector2(-362.5f, 512.5f), markers.anchoredPosition);
    }

    [Fact]
    public void MiniMapArrowTurnsAgainstThePlayersHeadingOverItsGroupAndTheRadiusIsTheSmallerHalfSide()
    {
        using var s = new Scene();
        var map = TestHelpers.Ui<MapCanvasController>("MiniMap");
        var group = TestHelpers.Ui<MarkerGroup>("Markers", map);
        group.MarkerGroupRect.localEulerAngles = new Vector3(0, 0, 30);
        var arrow = map.mapArrow = TestHelpers.Ui<Image>("Arrow", group).gameObject.AddComponent<MapArrow>();
        Run(1);
        // Before Initialize, the arrow carries only its group's 30-degree turn.
        Assert.Equal(30, arrow.transform.eulerAngles.z, 1);
        MapCanvasController.Instance.Initialize(s.Player.transform);
        s.Player.transform.eulerAngles = new Vector3(0, 90, 0);
        Frame();
        // With the player at yaw 90 the arrow reads 270, that is −90, in world space; the group's
        // 30 degrees no longer appear in it.
        Assert.Equal(270, arrow.ArrowRect.eulerAngles.z, 1);
        var inner = TestHelpers.Ui<InnerMap>("Inner");
        inner.InnerMapRect.sizeDelta = new Vector2(200, 100);
        // The radius is half the smaller side: min(200, 100) / 2 = 50.
        Assert.Equal(50, inner.getMapRadius());
    }
}

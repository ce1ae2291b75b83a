/*
 * Covers the level scene's built parts: the UI, islands, road tiling, bobbing and spinning items,
 * control hints, wireframe, object layout, sprite sorting and touch layers. Most tests open the
 * level, let components build or animate over timed frames, and check transforms, materials or
 * state fields. Private or editor-side helpers are called directly, one through reflection. Prefs
 * and SystemInfo are set before a scene opens so that its start-up picks them up.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The level scene's parts and the editor and touch settings.</summary>
public class LevelPartsTests : SceneTest
{
    [Fact]
    public void TheLevelMakesItsUIIslandsAndRoadTiling()
    {
        Open("Ingame");
        Assert.NotNull(GameObject.Find("UI(Clone)"));
        Transform islands = Named("Islands");
        Assert.Equal(1, islands.childCount);
        Transform island = islands.GetChild(0);
        // The single island is placed at (30, 0, 20), turned 45 degrees and scaled (5, 1, 5); the
        // maker's list is empty afterwards.
        Assert.Equal(new Vector3(30, 0, 20), island.localPosition);
        Assert.Equal(45, island.localEulerAngles.y, 3);
        Assert.Equal(new Vector3(5, 1, 5), island.localScale);
        Assert.Empty(One<IsLandsMaker>().isLandList);

        // Each road material gets its own tiling: (2, 10), (4, 20) and (1, 20).
        Material[] road = Named("Road").GetComponent<Renderer>().materials;
        Assert.Equal(new Vector2(2, 10), road[0].mainTextureScale);
        Assert.Equal(new Vector2(4, 20), road[1].mainTextureScale);
        Assert.Equal(new Vector2(1, 20), road[2].mainTextureScale);
    }

    [Fact]
    public void TheBoatBobsWithAHeightThatOnlyShrinks()
    {
        Open("Ingame");
        boatMovey bob = One<boatMovey>();
        // Near 0.95 s the boat is at its peak of about 0.5, and by 1.5 s it is below zero with
        // posY shrunk but above 0.
        Host.Run(0.95f);
        Assert.InRange(bob.transform.localPosition.y, 0.45f, 0.5f);
        Assert.Equal(0.5f, bob.posY);
        Host.Run(0.55f);
        Assert.InRange(bob.transform.localPosition.y, -0.5f, -0.3f);
        Assert.InRange(bob.posY, 0.01f, 0.5f);
    }

    [Fact]
    public void AnItemSpinsAndBobsAndOncePassedShrinksAndIsDestroyed()
    {
        Open("Ingame");
        ItemCtrl item = One<ItemCtrl>();
        Vector3 start = item.transform.position;
        // In half a second an item rises 2–3 units and spins about half a turn.
        Host.Run(0.5f);
        Assert.InRange(item.transform.position.y - start.y, 2, 3);
        Assert.InRange(item.inside.eulerAngles.y, 170, 190);

        // The boat needs two frames on the item to set isover, count one star and add 50 money.
        DW_BoatController.GetSingle().transform.position = item.transform.position;
        Host.Step();
        Host.Step();
        Assert.True(item.isover);
        Assert.Equal(1, GameRunCtrl.GetSingle().trigerStarNums);
        Assert.Equal(50, GameRunCtrl.GetSingle().eatMoneyTotal);
        Host.Run(0.5f);
        Assert.InRange(item.transform.localScale.x, 0.001f, 0.1f);
        Host.Run(0.6f);
        // Unity's == reports a destroyed object as null, which proves the item was removed after
        // it shrank.
        Assert.True(item == null);
    }

    [Fact]
    public void ControlSpritesAlternateAndASoundPlaysAndStops()
    {
        PlayerPrefs.SetInt("CtrlType", 1);
        Open("Ingame");
        UnityEngine.UI.Image hint = One<ControlTypeSprite>().GetComponent<UnityEngine.UI.Image>();
        // With tilt control, the hint sprite changes every 101 frames at 60 frames per second.
        Host.Run(101 / 60f);
        Assert.Equal("TiltLeft", hint.sprite.name);
        Host.Run(101 / 60f);
        Assert.Equal("TiltRight", hint.sprite.name);

        PlayAudioSource engine = One<PlayAudioSource>();
        engine.Play();
        Assert.True(engine.targetAudio.isPlaying);
        engine.Stop();
        Assert.False(engine.targetAudio.isPlaying);
    }

    [Fact]
    public void TheWireframeToggleShowsOrHidesEveryMeshAndHidesOnOldShaders()
    {
        Open("Ingame");
        MeshRenderer[] meshes = One<Wireframe>().GetComponentsInChildren<MeshRenderer>();
        // A mouse click at (20, 700) toggles both meshes off, and a second click turns them back
        // on.
        Event click = new Event { type = EventType.MouseDown, mousePosition = new Vector2(20, 700) };
        Host.Gui(click);
        Host.Step();
        Assert.Equal(2, meshes.Length);
        Assert.All(meshes, mesh => Assert.False(mesh.enabled));
        Host.Gui(click);
        Host.Step();
        Assert.All(meshes, mesh => Assert.True(mesh.enabled));

        // Shader level 30 at load removes the Wireframe object; the level is set back to 50 so
        // that later scenes are not affected.
        SystemInfo.graphicsShaderLevel = 30;
        Restart("Ingame");
        SystemInfo.graphicsShaderLevel = 50;
        Assert.Null(GameObject.Find("Wireframe"));
    }

    [Fact]
    public void ObjectLayoutCollectsDropsNullsSortsAndLaysOutByRowsColumnsAndLayers()
    {
        Open("Ingame");
        ObjectLayout layout = new GameObject("Layout").AddComponent<ObjectLayout>();
        foreach (string name in new[] { "e", "d", "c", "b", "a" }) new GameObject(name).transform.SetParent(layout.transform);
        layout.GetSortedObjectList();
        // The two inserted nulls are dropped by sorting, leaving the five named children.
        layout.sortedObjectList.Insert(1, null);
        layout.sortedObjectList.Insert(1, null);

        layout.SortListByName();
        Assert.Equal("abcde", string.Concat(layout.sortedObjectList.ConvertAll(go => go.name)));
        // Sorting by transform index gives creation order, edcba, which is the reverse of by name.
        layout.SortListByTransformIndex();
        Assert.Equal("edcba", string.Concat(layout.sortedObjectList.ConvertAll(go => go.name)));

        layout.horizontalEachCount = 2;
        layout.verticalEachCount = 2;
        layout.startOffset = new Vector3(5, 0, 0);
        layout.interval = new Vector3(1, 10, 100);
        // SortObjects is private, so it is invoked through reflection: two per row along x, two
        // rows along z (step 100), then the next layer at y 10, so the fifth object starts layer
        // two at (5, 10, 0).
        typeof(ObjectLayout).GetMethod("SortObjects", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(layout, null);
        Vector3[] expected = { new Vector3(5, 0, 0), new Vector3(6, 0, 0), new Vector3(5, 0, 100), new Vector3(6, 0, 100), new Vector3(5, 10, 0) };
        for (int i = 0; i < 5; i++) Assert.Equal(expected[i], layout.sortedObjectList[i].transform.localPosition);
    }

    [Fact]
    public void DigitSpritesSortByName()
    {
        Open("gamecover");
        LevelItem item = One<LevelItem>();
        // Sprites named 2, 0, 1 come out sorted by name as 0, 1, 2.
        item.numberSpritArray = new List<Sprite> { new Sprite { name = "2" }, new Sprite { name = "0" }, new Sprite { name = "1" } };
        item.SortNumberSprite();
        Assert.Equal("012", string.Concat(item.numberSpritArray.ConvertAll(sprite => sprite.name)));
    }

    [Fact]
    public void TouchLayersAreAddedOrClearedAndTheOthersKept()
    {
        Open("Ingame");
        MultiLayerUI layers = One<MultiLayerUI>();
        EasyTouch.Set3DPickableLayer((1 << 3) | (1 << 9));
        // Layer1, Layer2 and Layer3 set or clear bits 8, 9 and 10 of the pickable mask and keep
        // the others; bit 3 survives every call.
        layers.Layer1(true);
        Assert.Equal((1 << 3) | (1 << 8) | (1 << 9), (int)EasyTouch.Get3DPickableLayer());
        layers.Layer2(false);
        layers.Layer3(true);
        Assert.Equal((1 << 3) | (1 << 8) | (1 << 10), (int)EasyTouch.Get3DPickableLayer());
        layers.Layer1(false);
        layers.Layer3(false);
        Assert.Equal(1 << 3, (int)EasyTouch.Get3DPickableLayer());
    }
}

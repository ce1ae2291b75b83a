/*
 * Drives the level scene and the cover scene through simulated touches, tilt, GUI events, axes and
 * frame steps, then checks steering, throttle, parking, cameras and the minimap. Each test opens
 * its scene through the shared base, grabs the single live component it needs, feeds input through
 * Host, and advances time with Step or Run before asserting. Touches and events apply only on the
 * following Step, so each input is paired with a step. Tests share no state; each opens its scene
 * again, and the saved-settings test reopens the level with Restart.
 */
using UnityEngine;
using Xunit;

/// <summary>Steering, parking, cameras and the minimap.</summary>
public class BoatTests : SceneTest
{
    /// <summary>
    /// Opens the level scene and returns the boat controller singleton, which every boat test
    /// steers or teleports.
    /// </summary>
    private static DW_BoatController OpenLevel()
    {
        Open("Ingame");
        return DW_BoatController.GetSingle();
    }

    [Fact]
    public void ATouchOnTheWheelTurnsTheBoatAcrossTheVerticalAndCancelOrReleaseSpringsBack()
    {
        DW_BoatController boat = OpenLevel();
        PanCtrl wheel = One<PanCtrl>();

        // A touch that begins at (900, 500) is off the wheel, so dragging afterwards must leave
        // the angle at 0.
        Host.Touch(Finger(900, 500, TouchPhase.Began));
        Host.Step();
        Host.Touch(Finger(240, 260, TouchPhase.Moved));
        Host.Step();
        Assert.Equal(0, wheel.angle);

        // A touch that begins on the wheel and drags to (240, 260) turns it a quarter turn, which
        // reads as full steering (percent 1).
        Host.Touch(Finger(320, 160, TouchPhase.Began));
        Host.Step();
        Host.Touch(Finger(240, 260, TouchPhase.Moved));
        Host.Step();
        Assert.Equal(90, wheel.angle, 3);
        Assert.Equal(1, wheel.SteerAnglePercent);
        // Thirty frames of full steering are expected to swing the boat's yaw into 325–335, about
        // thirty degrees.
        for (int i = 0; i < 30; i++)
        {
            Host.Touch(Finger(240, 260, TouchPhase.Moved));
            Host.Step();
        }
        Assert.InRange(boat.transform.eulerAngles.y, 325, 335);

        // With no touches at all the wheel keeps its angle; it springs back only on Canceled or
        // Ended.
        Host.Touch();
        Host.Step();
        Assert.Equal(90, wheel.angle, 3);
        // A Moved touch with no new Began still drives the wheel, here to 180.
        Host.Touch(Finger(140, 160, TouchPhase.Moved));
        Host.Step();
        Assert.Equal(180, wheel.angle, 3);
        // After a cancel the wheel springs back only part of the way in one second (125–135), and
        // all the way to 0 once a later touch ends and three seconds pass.
        Host.Touch(Finger(140, 160, TouchPhase.Canceled));
        Host.Run(1);
        Assert.InRange(wheel.angle, 125, 135);
        Host.Touch(Finger(320, 160, TouchPhase.Began));
        Host.Step();
        Host.Touch(Finger(320, 160, TouchPhase.Ended));
        Host.Run(3);
        Assert.Equal(0, wheel.angle);
    }

    [Fact]
    public void TheThrottleDrivesTheBoatThroughEveryItemAndSnapsToZeroWhenReleasedNearZero()
    {
        DW_BoatController boat = OpenLevel();
        PowerCtrl power = One<PowerCtrl>();

        // OnDown before setting the slider marks the throttle as held; at full throttle, 3.5 s
        // should move the boat to z ≈ 35, collect three items and bring the follow camera to the
        // same z.
        power.OnDown();
        power.powerSlider.value = 1;
        Host.Run(3.5f);
        Assert.InRange(boat.transform.position.z, 34.8f, 35.2f);
        Assert.Equal(3, GameRunCtrl.GetSingle().trigerStarNums);
        Assert.Equal(boat.transform.position.z, ShipCamera.GetSingle().transform.position.z, 3);

        // A throttle of 0.04 is kept while held and snaps to exactly 0 only on release.
        power.powerSlider.value = 0.04f;
        Host.Step();
        Assert.Equal(0.04f, power.powerSlider.value);
        power.OnUp();
        Host.Step();
        Assert.Equal(0, power.powerSlider.value);
    }

    [Fact]
    public void TheControlTypeIsSavedAndPicksTheTiltUIWhereGasDrivesAndTiltSteers()
    {
        OpenLevel();
        ControlChoose choose = One<ControlChoose>();
        // Switching the toggles to the second entry and refreshing saves CtrlType 1, so the next
        // level load picks the tilt controls and leaves out ArrowCtrl.
        choose.ctrls[0].isOn = false;
        choose.ctrls[1].isOn = true;
        choose.Freash();
        Assert.Equal(1, PlayerPrefs.GetInt("CtrlType"));

        Restart("Ingame");
        Assert.Null(GameObject.Find("ArrowCtrl"));
        ShipCtrlor gas = One<ShipCtrlor>();
        Transform boat = DW_BoatController.GetSingle().transform;
        // A left tilt of -0.5 steers, and a touch at (1040, 160) holds the gas; after one second
        // the yaw is 325–335, z is 9–10 and x is below -2.
        Host.Tilt(new Vector3(-0.5f, 0, 0));
        Host.Touch(Finger(1040, 160, TouchPhase.Began));
        Host.Run(1);
        Assert.True(gas.isPress);
        Assert.InRange(boat.eulerAngles.y, 325, 335);
        Assert.InRange(boat.position.z, 9, 10);
        Assert.True(boat.position.x < -2);
        Host.Touch(Finger(1040, 160, TouchPhase.Ended));
        Host.Step();
        Assert.False(gas.isPress);
        // Once the gas is released the boat stops at once: two steps apart, its position is
        // identical.
        Vector3 stopped = boat.position;
        Host.Step();
        Assert.Equal(stopped, boat.position);
    }

    [Fact]
    public void ParkingInTheBoxForKeeptimeWinsAndTheWinCameraLooksAtTheBoat()
    {
        DW_BoatController boat = OpenLevel();
        ParkZone zone = One<ParkZone>();
        Camera winCamera = One<WinCamera>().GetComponent<Camera>();
        // Places the boat inside the zone, facing 180 so it is aligned.
        boat.transform.position = new Vector3(0, 0, 40);
        boat.transform.eulerAngles = new Vector3(0, 180, 0);

        Host.Run(2);
        // Leaving the box for one frame resets nowtime to keeptime, so the parking timer restarts
        // instead of resuming.
        boat.transform.position = new Vector3(5, 0, 40);
        Host.Step();
        Assert.Equal(zone.keeptime, zone.nowtime);
        boat.transform.position = new Vector3(0, 0, 40);
        // Two seconds after the reset is not yet a win, but 3.1 seconds in all is.
        Host.Run(2);
        Assert.False(GameRunCtrl.GetSingle().iswin);
        Assert.False(winCamera.enabled);

        Host.Run(1.1f);
        Assert.True(GameRunCtrl.GetSingle().iswin);
        // The win camera turns on one frame after iswin and points straight at the boat.
        Host.Step();
        Assert.True(winCamera.enabled);
        Vector3 look = winCamera.transform.rotation * Vector3.forward;
        Assert.Equal((boat.transform.position - winCamera.transform.position).normalized, look);
    }

    [Fact]
    public void AlignmentIsCheckedAcrossTheSeamAndReversedAndNotOnceLost()
    {
        DW_BoatController boat = OpenLevel();
        ParkZone zone = One<ParkZone>();

        // Alignment holds within 20 degrees of either 0 or 180: 340 and -15 pass, 339 fails; 160
        // and 200 pass, 201 fails; 90 fails.
        Assert.True(zone.CheckInAngle(340));
        Assert.True(zone.CheckInAngle(-15));
        Assert.False(zone.CheckInAngle(339));
        Assert.True(zone.CheckInAngle(160));
        Assert.True(zone.CheckInAngle(200));
        Assert.False(zone.CheckInAngle(201));
        Assert.False(zone.CheckInAngle(90));

        boat.transform.position = new Vector3(0, 0, 40);
        // At yaw 90 the boat is not aligned, so the timer stays at keeptime.
        boat.transform.eulerAngles = new Vector3(0, 90, 0);
        Host.Run(1);
        Assert.Equal(zone.keeptime, zone.nowtime);

        // Even when aligned, isLose stops the countdown.
        boat.transform.eulerAngles = new Vector3(0, 350, 0);
        GameRunCtrl.GetSingle().isLose = true;
        Host.Run(1);
        Assert.Equal(zone.keeptime, zone.nowtime);
    }

    /// <summary>
    /// Each axis of the offset box reaches ±0.3: 0.3 is inside, 0.31 is outside, in both
    /// directions.
    /// </summary>
    [Theory]
    [InlineData(0.3f, 0, 0, true)]
    [InlineData(0.31f, 0, 0, false)]
    [InlineData(-0.31f, 0, 0, false)]
    [InlineData(0, 0.31f, 0, false)]
    [InlineData(0, -0.3f, 0, true)]
    [InlineData(0, 0, 0.31f, false)]
    [InlineData(0, 0, -0.31f, false)]
    public void TheOffsetBoxHoldsEachEdge(float x, float y, float z, bool inside)
    {
        OpenLevel();
        ParkZone zone = One<ParkZone>();
        // CheckInPosition is called with the offset just stored, so the edge check stands apart
        // from where the boat is.
        zone.inverseDistance = new Vector3(x, y, z);
        Assert.Equal(inside, zone.CheckInPosition(zone.inverseDistance));
    }

    [Fact]
    public void TheFollowCameraKeepsItsHeightAndExactlyOneCameraRenders()
    {
        DW_BoatController boat = OpenLevel();
        ShipCamera follow = ShipCamera.GetSingle();
        Camera own = follow.GetComponent<Camera>();
        Assert.True(own.enabled);
        // At start only the follow camera renders; the first-person camera is off.
        Assert.False(follow.firstCamera.enabled);

        boat.transform.position = new Vector3(3, 5, 7);
        Host.Step();
        // The follow camera tracks x and z but stays at height 20 whatever the boat's y, looking
        // straight down.
        Assert.Equal(new Vector3(3, 20, 7), follow.transform.position);
        Assert.Equal(new Vector3(0, -1, 0), follow.transform.rotation * Vector3.forward);

        GameRunCtrl.GetSingle().isFristCamera = true;
        // Switching to first person turns the follow camera off and the first camera on, placed 2
        // below and 1 behind the boat in z: (3, 3, 6) for a boat at (3, 5, 7).
        follow.SetCamera(true);
        Assert.False(own.enabled);
        Assert.True(follow.firstCamera.enabled);
        Host.Step();
        Assert.Equal(new Vector3(3, 3, 6), follow.firstCamera.transform.position);
    }

    [Fact]
    public void AMouseDragTurnsAndTiltsWithinLimitsAndTheWheelScales()
    {
        Open("gamecover");
        CameraRotation view = One<CameraRotation>();

        // The numbers match a factor of 0.2 on the drag delta: x −20 gives −4, wrapped to 356, and
        // y 100 gives 20.
        Host.Gui(new Event { type = EventType.MouseDrag, delta = new Vector2(-20, 100) });
        Host.Step();
        Assert.Equal(356, view.X, 3);
        Assert.Equal(20, view.Y, 3);
        // A further +100 in y is clamped to 60, and a scroll of 3 scales the view by 0.99 to the
        // power −3.
        Host.Gui(new Event { type = EventType.MouseDrag, delta = new Vector2(0, 500) });
        Host.Gui(new Event { type = EventType.ScrollWheel, delta = new Vector2(0, 3) });
        Host.Step();
        Assert.Equal(60, view.Y);
        Assert.Equal(Mathf.Pow(0.99f, -3), view.transform.localScale.x, 4);
        Assert.Equal(new Vector3(60, 356, 0), view.transform.eulerAngles);
    }

    [Fact]
    public void TheGarageCameraTurnsWithinLimitsLightsFollowAndResetRestores()
    {
        Open("gamecover");
        CameraTouchCtrl garage = One<CameraTouchCtrl>();
        Assert.True(GameObject.Find("Light0").activeSelf);

        // At yaw 250 the garage lighting switches from Light0 to Light1; Find no longer sees
        // Light0 because it is inactive or gone.
        garage.angle = new Vector3(0, 250, 0);
        Host.Run(0.6f);
        Assert.Null(GameObject.Find("Light0"));
        Assert.True(GameObject.Find("Light1").activeSelf);

        garage.angle = new Vector3(8, 413, 0);
        Host.Axis("TX", 100);
        Host.Axis("TY", -100);
        Host.Step();
        // With axes TX 100 and TY −100 one frame moves (8, 413) to (8.5, 413.48); the yaw is not
        // wrapped back under 360.
        Assert.Equal(new Vector3(8.5f, 413.48f, 0), garage.angle);

        // The ResetCamera notification takes effect at once, restoring (0, 180, 0) without a frame
        // step.
        NotificationCenter.DefaultCenter.PostNotification(null, "ResetCamera");
        Assert.Equal(new Vector3(0, 180, 0), garage.angle);
    }

    [Fact]
    public void MinimapIconsFollowTheirObjectsWithinTheLimits()
    {
        DW_BoatController boat = OpenLevel();
        MiniMap map = MiniMap.single;
        Assert.Equal(new Vector2(10, -20), map.centeroffset);
        Assert.Equal("Map1", map.mapImage.sprite.name);
        Assert.Equal(2, map.points.Count);

        boat.transform.position = new Vector3(20, 0, -30);
        boat.transform.eulerAngles = new Vector3(0, 90, 0);
        Host.Step();
        MiniMapPoint point = boat.GetComponent<MiniMapPoint>();
        // The icon position fits world x and z times 2 plus centeroffset: 20·2+10 = 50 and
        // −30·2−20 = −80; a yaw of 90 turns the icon to 270.
        Assert.Equal(new Vector2(50, -80), point.inMiniMapUI.rectTransform.anchoredPosition);
        Assert.Equal(270, point.inMiniMapUI.transform.localEulerAngles.z, 3);

        boat.transform.position = new Vector3(0, 0, 500);
        Host.Step();
        // Far beyond the map, the icon is clamped to the y of the first limit.
        Assert.Equal(map.limits[0].position.y, point.inMiniMapUI.transform.position.y);

        // With useRange, a far object's icon sits exactly 100 from the map centre.
        map.useRange = true;
        boat.transform.position = new Vector3(500, 0, 0);
        Host.Step();
        Assert.Equal(100, Vector3.Distance(point.inMiniMapUI.transform.position, map.center.position), 3);

        // Adding a point that is already listed keeps the count at 2, and disabling the parking
        // zone removes its point.
        map.AddPoint(point);
        Assert.Equal(2, map.points.Count);
        One<ParkZone>().gameObject.SetActive(false);
        Assert.Single(map.points);
    }

    [Fact]
    public void TheMinimapSpriteAndOffsetFollowTheSceneIndex()
    {
        Host.Open("Ingame");
        // Scene index 3 selects the sprite Map4 and an offset of (10, 0), read on the next frame.
        SceneInitManager.GetSingle().index = 3;
        Host.Step();
        Assert.Equal(new Vector2(10, 0), MiniMap.single.centeroffset);
        Assert.Equal("Map4", MiniMap.single.mapImage.sprite.name);
    }
}

/*
 * Checks the world around the bus: traffic cars following waypoints, cars cleared near a level's
 * start, the indicator text, the music panel, the pedal's press states and hidden waypoint meshes.
 * Where frame-by-frame control is needed, the tests call Engine.Frame directly instead of host
 * commands.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests
{
    [Fact]
    public void CarsSpawnOnWaypointsAndFollowThemAtTheirZoneSpeed()
    {
        Play.Begin();
        Play.StartLevel0();
        Car car = GameObject.FindGameObjectsWithTag("car")[0].GetComponent<Car>();
        NavMeshAgent agent = car.GetComponent<NavMeshAgent>();
        // Outside a brake zone the car drives at 15; setting inBrakeZone drops it to 8 within one
        // frame.
        Assert.Equal(15, agent.speed);
        Transform target = car.current_wp;
        // Steps at most 300 frames until current_wp changes; the car must then be within 5.5 of
        // the old waypoint and have taken its first next waypoint.
        for (int i = 0; i < 300 && car.current_wp == target; i++)
            Engine.Frame();
        Assert.Same(target.GetComponent<WP>().next_wps[0], car.current_wp);
        Assert.InRange((target.position - car.transform.position).magnitude, 0, 5.5f);
        car.inBrakeZone = true;
        Engine.Frame();
        Assert.Equal(8, agent.speed);
    }

    [Fact]
    public void StartingALevelClearsCarsWithinSevenUnitsOfItsStart()
    {
        Play.Begin();
        Play.Do("click Shop", "click Play");
        GameObject[] cars = GameObject.FindGameObjectsWithTag("car");
        Assert.Equal("WP0", cars[0].GetComponent<Car>().current_wp.name);
        // Placed 7.5 units from the start, just outside the seven-unit radius, cars[1] survives
        // while cars[0] on WP0 is removed.
        cars[1].transform.position = new Vector3(0, 0, 7.5f);
        Play.Do("click Level0");
        GameObject[] left = GameObject.FindGameObjectsWithTag("car");
        Assert.DoesNotContain(cars[0], left);
        Assert.Contains(cars[1], left);
    }

    [Fact]
    public void TheIndicatorStandsStillWhileFrozenAndHidesAfterTenSeconds()
    {
        Play.Begin();
        // While the picker keeps time frozen, the 11 seconds waited do not count toward the
        // ten-second timeout; once Level0 unfreezes time, 9.5 seconds leave the text shown and one
        // more hides it.
        Play.Do("click Shop", "click Play", "send IndicatorBihaviour IndicatorOn", "wait 11");
        Text text = Play.Get<Text>("Indicator");
        Assert.True(text.enabled);
        Play.Do("click Level0", "wait 9.5");
        Assert.True(text.enabled);
        Play.Do("wait 1");
        Assert.False(text.enabled);
    }

    [Fact]
    public void TheMusicPanelSlidesDownAndBackOnEachClick()
    {
        Play.Begin();
        Transform box = Play.Find("MusicBox").transform;
        Play.Do("click Music", "wait 1");
        // Each Music click moves the box between y 0 and -100 within the one-second wait.
        Assert.Equal(-100, box.localPosition.y);
        Play.Do("click Music", "wait 1");
        Assert.Equal(0, box.localPosition.y);
    }

    [Fact]
    public void ThePedalGoesDownStaysAndComesUpByMouseOrTouch()
    {
        Play.Begin();
        Play.Do("click Shop", "click Play");
        PLeft pedal = Play.Get<PLeft>("PLeft");
        PLeft.ButtonState[] states = new PLeft.ButtonState[6];
        // The pedal's rect is counted from the top of the screen, the mouse and touches from the bottom.
        Input.mousePosition = new Vector3(500, 100, 0);
        Input.mouseHeld = true;
        Engine.Frame();
        states[0] = pedal.buttonState;
        Engine.Frame();
        states[1] = pedal.buttonState;
        Input.mouseHeld = false;
        Engine.Frame();
        states[2] = pedal.buttonState;
        Input.mousePosition = Vector3.zero;
        // The touch uses the same bottom-origin position as the mouse did, so it hits the same
        // pedal rect.
        Input.touches = new[] { new Touch { position = new Vector2(500, 100), phase = TouchPhase.Began } };
        Engine.Frame();
        states[3] = pedal.buttonState;
        Input.touches[0].phase = TouchPhase.Moved;
        Engine.Frame();
        states[4] = pedal.buttonState;
        Input.touches = new Touch[0];
        Engine.Frame();
        states[5] = pedal.buttonState;
        // A mouse held for two frames and then released, and a touch that begins, moves and ends,
        // must each give Down, Stay, Up.
        PLeft.ButtonState[] cycle = { PLeft.ButtonState.Down, PLeft.ButtonState.Stay, PLeft.ButtonState.Up };
        Assert.Equal(cycle.Concat(cycle), states);
    }

    [Fact]
    public void WaypointsHideTheirMeshInPlay()
    {
        Play.Begin();
        Play.Do("click Shop", "click Play");
        // Once the game scene runs, WP0's MeshRenderer must be off.
        Assert.False(Play.Get<MeshRenderer>("WP0").enabled);
    }
}

/*
 * Drives the road scene from Scenes.Road on the stub engine's frame clock and checks traffic and
 * the camera only through what they move. Spawned cars are found by their destoryItem components,
 * which only clones carry in the scene, since the prefabs were taken out as assets. Each test
 * rebuilds the scene, which destroys the previous one.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RoadTests
{
    static destoryItem[] Cars() => GameObject.FindObjectsOfType<destoryItem>();

    [Fact]
    public void TrafficSpawnsAheadOfThePlayerInALaneAfterStartTimeThenEachRepeatTime()
    {
        var road = Scenes.Road();
        var lanes = new[] { road.traffic.lane1, road.traffic.lane2, road.traffic.lane3, road.traffic.lane4, road.traffic.lane5 };
        for (int i = 0; i < lanes.Length; i++)
        {
            // Rotations of 0, 10, 20, 30 and 40 degrees make every lane's rotation distinct, so
            // the last check shows the car copied its own lane's rotation.
            lanes[i].transform.rotation = Quaternion.Euler(0, 10 * i, 0);
        }
        // The player stands still at z 100, so every car must appear at z 160, which is 100 plus
        // the distance of 60.
        road.player.GetComponent<Drive>().speed = 0;
        road.player.transform.position = new Vector3(0, 0, 100);
        Engine.Run(road.traffic.Start_time);
        Assert.Empty(Cars());
        // The extra 0.1 s moves each check off the frames on which a spawn is due.
        Engine.Run(0.1f);
        var seen = new HashSet<destoryItem>();
        var kinds = new HashSet<string>();
        for (int spawn = 1; spawn <= 100; spawn++)
        {
            // Exactly one car must be new after each repeat; Except skips earlier cars, destroyed
            // or not.
            var car = Cars().Except(seen).Single();
            seen.Add(car);
            kinds.Add(car.gameObject.name);
            var lane = lanes.Single(l => l.transform.position.x == car.transform.position.x).transform;
            Assert.Equal(lane.position.y, car.transform.position.y);
            Assert.Equal(100 + road.traffic.distance, car.transform.position.z);
            Assert.Equal(lane.rotation, car.transform.rotation);
            Engine.Run(road.traffic.Repeat_time);
        }
        // All six prefab kinds must turn up among the 100 spawns.
        Assert.Equal(road.traffic.traffic.Length, kinds.Count);
    }

    [Fact]
    public void ASpawnedCarIsRemovedAfterItsDestroyTime()
    {
        var road = Scenes.Road();
        Engine.Run(road.traffic.Start_time + 0.1f);
        var car = Cars().Single();
        Engine.Run(car.destroyTime - 0.1f);
        // An Object converts to false once destroyed, so the car must still exist 0.1 s before its
        // destroy time and be gone 0.1 s after it.
        Assert.True(car.gameObject);
        Engine.Run(0.2f);
        Assert.False(car.gameObject);
        Assert.DoesNotContain(car, Cars());
    }

    [Fact]
    public void TheCameraSettlesBehindAndAboveThePlayerAndSwingsRoundWhenItTurns()
    {
        var road = Scenes.Road();
        var player = road.player.transform;
        var camera = road.camera.transform;
        Engine.Run(5);
        Assert.Equal(player.position.x, camera.position.x, 0.01);
        Assert.Equal(player.position.y + road.camera.height, camera.position.y, 0.01);
        Assert.Equal(player.position.z - road.camera.distance, camera.position.z, 0.01);

        // Turning 90 degrees about y points the player's forward along +x, so behind now means
        // smaller x: the camera should settle at x minus distance, the player's z, and heading 90.
        player.rotation = Quaternion.Euler(0, 90, 0);
        Engine.Run(5);
        Assert.Equal(90, camera.eulerAngles.y, 0.1);
        Assert.Equal(player.position.x - road.camera.distance, camera.position.x, 0.01);
        Assert.Equal(player.position.z, camera.position.z, 0.01);
    }
}

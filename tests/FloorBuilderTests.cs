using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

/// <summary>
/// Runs FloorBuilder through the example's scene, as the program joins it. The stand-in's scene is
/// one for the whole process, so these tests stay in one class and run one after another.
/// </summary>
public class FloorBuilderTests
{
    [Theory]
    [InlineData(1)]
    // On this seed a room was placed against another one, with an entrance on the shared side.
    [InlineData(69)]
    public void startBuildsAFloor(int seed)
    {
        StringWriter log = new StringWriter();
        Console.SetError(log);
        UnityEngine.Random.InitState(seed);
        FloorBuilder builder = Program.loadScene();
        assertFloor(builder, log.ToString());
    }

    [Fact]
    public void rebuildReplacesTheFloor()
    {
        // The log is captured only after this first build, so only the rebuild's printed graph is
        // checked.
        UnityEngine.Random.InitState(2);
        FloorBuilder builder = Program.loadScene();
        // Objects of the first floor are kept here so that the check after the rebuild can see
        // each one destroyed.
        List<UnityEngine.Object> earlier = new List<UnityEngine.Object> { GameObject.Find("hallParent") };
        earlier.AddRange(builder.rooms);
        earlier.AddRange(builder.floor.Cast<FloorTile>().Where(tile => tile != null));

        StringWriter log = new StringWriter();
        Console.SetError(log);
        builder.rebuild();

        Assert.All(earlier, old => Assert.True(old == null));
        assertFloor(builder, log.ToString());
    }

    [Fact]
    public async Task startEndsWhenADrawnSideIsFull()
    {
        StringWriter log = new StringWriter();
        Console.SetError(log);
        // On this seed a room's links draw one side more often than it has spots.
        UnityEngine.Random.InitState(8);
        // Runs on a worker task so that a hang fails after ten seconds instead of stopping the
        // run; WhenAny returns start only if it finished first.
        Task<FloorBuilder> start = Task.Run(Program.loadScene);
        Assert.Same(start, await Task.WhenAny(start, Task.Delay(TimeSpan.FromSeconds(10))));
        assertFloor(await start, log.ToString());
    }

    static void assertFloor(FloorBuilder builder, string log)
    {
        // Dimension 0 is rows (y) and dimension 1 is columns (x).
        Assert.Equal(new[] { 90, 90 }, new[] { builder.floor.GetLength(0), builder.floor.GetLength(1) });
        Assert.Null(GameObject.Find("destroyer"));
        GameObject hallParent = GameObject.Find("hallParent");
        HashSet<FloorTile> roomTiles = new HashSet<FloorTile>();
        IEnumerable<int> graphRow(int room) => Enumerable.Range(0, FloorBuilder.graphWidth).Select(j => builder.graph[room, j]);
        IEnumerable<FloorTile> neighbours(FloorTile tile) => new[] { (tile.y + 1, tile.x), (tile.y - 1, tile.x), (tile.y, tile.x + 1), (tile.y, tile.x - 1) }
            .Where(at => at.Item1 >= 0 && at.Item1 < 90 && at.Item2 >= 0 && at.Item2 < 90 && builder.floor[at.Item1, at.Item2] != null)
            .Select(at => builder.floor[at.Item1, at.Item2]);
        for (int i = 0; i < 5; i++)
        {
            // A room's links end at the first negative entry of its graph row.
            List<int> links = graphRow(i).TakeWhile(room => room >= 0).ToList();
            Assert.InRange(links.Count, 1, 4);
            // Links go both ways: if room 1 lists 3, room 3 must list 1.
            Assert.All(links, other => Assert.Contains(i, graphRow(other)));
            // The trailing space stops room 1's line from matching a longer line that starts the
            // same way.
            Assert.Contains($"{i}: {string.Join(" ", graphRow(i))} ", log);

            Room room = builder.rooms[i];
            Assert.Same(GameObject.Find("room" + i), room.gameObject);
            Assert.InRange(room.sizeX, 5, 9);
            Assert.InRange(room.sizeY, 5, 9);
            HashSet<FloorTile> entrances = new HashSet<FloorTile>();
            for (int j = 0; j < room.sizeY; j++)
            {
                for (int k = 0; k < room.sizeX; k++)
                {
                    FloorTile tile = room.floor[j, k];
                    bool row = j == 0 || j == room.sizeY - 1;
                    bool column = k == 0 || k == room.sizeX - 1;
                    // Add returns false for a tile already seen, so no tile may count for two
                    // rooms.
                    Assert.True(roomTiles.Add(tile));
                    Assert.True(tile.keeping && tile.roomNumber == i);
                    Assert.Equal(row || column, tile.edge);
                    Assert.Same(tile.hallTile ? hallParent.transform : room.transform, tile.transform.parent);
                    if (tile.entranceTile)
                    {
                        // Exactly one of row or column: an entrance sits on a side, never on a
                        // corner such as j=0, k=0.
                        Assert.True(row != column);
                        entrances.Add(tile);
                    }
                }
            }
            Assert.Equal(links.Count, entrances.Count);
            // The placed entrances must be the first links.Count entries of the room's entrance
            // list.
            Assert.True(entrances.SetEquals(room.entranceTiles.Take(links.Count)));
        }

        // No room tile may touch a tile of a different room.
        Assert.All(roomTiles, tile => Assert.DoesNotContain(neighbours(tile), near => roomTiles.Contains(near) && near.roomNumber != tile.roomNumber));

        List<FloorTile> kept = builder.floor.Cast<FloorTile>().Where(tile => tile != null).ToList();
        Assert.All(builder.floor.Cast<FloorTile>(), tile => Assert.Equal(tile.keeping, tile != null));
        Assert.Contains(kept, tile => tile.hallTile);
        // Kept tiles outside rooms must be hallway tiles under hallParent.
        Assert.All(kept.Where(tile => !roomTiles.Contains(tile)), tile => Assert.True(tile.hallTile && tile.transform.parent == hallParent.transform));

        // A breadth-first walk from room 0's corner over non-null neighbours; reached.Add as the
        // filter enqueues each tile once.
        HashSet<FloorTile> reached = new HashSet<FloorTile> { builder.rooms[0].floor[0, 0] };
        Queue<FloorTile> next = new Queue<FloorTile>(reached);
        while (next.Count > 0)
        {
            foreach (FloorTile near in neighbours(next.Dequeue()).Where(reached.Add))
            {
                next.Enqueue(near);
            }
        }
        Assert.All(builder.rooms, room => Assert.Contains(room.floor[0, 0], reached));
    }
}

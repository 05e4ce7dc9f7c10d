using System;
using System.Text;
using UnityEngine;

/// <summary>
/// Does the engine's part: loads the scene that would hold a FloorBuilder, starts it, and draws the
/// floor as text. Each line typed rebuilds the floor; end of input quits.
/// </summary>
public static class Program
{
    public static void Main()
    {
        FloorBuilder builder = loadScene();
        Console.Write(draw(builder.floor));
        while (Console.ReadLine() != null)
        {
            builder.rebuild();
            Console.Write(draw(builder.floor));
        }
    }

    /// <summary>
    /// What the scene holds: a FloorBuilder with its prefab fields set, started as the engine starts
    /// it before the first frame. Loading it clears the scene that was loaded before.
    /// </summary>
    public static FloorBuilder loadScene()
    {
        foreach (GameObject old in UnityEngine.Object.FindObjectsOfType<GameObject>())
        {
            UnityEngine.Object.Destroy(old);
        }
        FloorBuilder builder = new GameObject("floorBuilder").AddComponent<FloorBuilder>();
        builder.floorTilePrefab = new GameObject("floorTilePrefab").AddComponent<FloorTile>();
        builder.roomHolder = new GameObject("roomHolder").AddComponent<Room>();
        builder.wallPrefab = new GameObject("wallPrefab").AddComponent<Wall>();
        builder.destroyHolder = new GameObject("destroyHolder");
        builder.hallHolder = new GameObject("hallHolder");
        builder.gameObject.SendMessage("Start");
        return builder;
    }

    /// <summary>
    /// One line a row, top row first: the room's number for a room tile, + for an entrance tile, #
    /// for a hallway tile and a blank for a destroyed tile.
    /// </summary>
    public static string draw(FloorTile[,] floor)
    {
        StringBuilder text = new StringBuilder();
        for (int y = floor.GetLength(0) - 1; y >= 0; y--)
        {
            for (int x = 0; x < floor.GetLength(1); x++)
            {
                FloorTile tile = floor[y, x];
                text.Append(tile == null ? ' ' : tile.entranceTile ? '+' : tile.hallTile ? '#' : (char)('0' + tile.roomNumber));
            }
            text.AppendLine();
        }
        return text.ToString();
    }
}

using UnityEngine;

public class FloorTile : MonoBehaviour
{
    /// <summary>
    /// Set when a room or a hallway claims this tile; it is what room placement checks for overlap.
    /// </summary>
    public bool keeping = false;
    public bool edge = false;
    public bool beingUsed = false;

    public bool entranceTile = false;
    public bool exitTile = false;

    public bool hallTile = false;
    public bool connectedEntranceTile = false;

    public int roomNumber;

    public int nesw;


    /// <summary>
    /// Grid column and row of this tile, as placed into FloorBuilder.floor[y, x].
    /// </summary>
    public int x;
    public int y;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

using UnityEngine;

public class Room : MonoBehaviour
{
    public int sizeX;
    public int sizeY;

    public int roomNumber;

    /// <summary>
    /// Copy of this room's graph row: room numbers first, then -1 or -2.
    /// </summary>
    public int[] connections;


    /// <summary>
    /// Indexed [row, column] from the bottom-left corner; FloorBuilder replaces this array with one
    /// sized [sizeY, sizeX].
    /// </summary>
    public FloorTile[,] floor;

    public FloorTile[] entranceTiles = new FloorTile[4];
    /// <summary>
    /// Next unused slot in entranceTiles while hallways are being built.
    /// </summary>
    public int entranceTileItterator = 0;

    public Room(int sizeXn, int sizeYn)
    {
        sizeX = sizeXn;
        sizeY = sizeYn;
        floor = new FloorTile[sizeX, sizeY];
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public Room()
    {

    }

    void initializeEntranceTileArray()
    {

    }
}

using UnityEngine;

/// <summary>
/// Builds one dungeon floor: a 90 by 90 tile grid, five rooms linked by a random graph, entrance
/// tiles on room walls, and hallways between connected rooms.
/// </summary>
public class FloorBuilder : MonoBehaviour
{

    public FloorTile floorTilePrefab;
    public FloorTile[,] floor;
    public GameObject floorHolder;
    public GameObject destroyHolder;
    public GameObject hallHolder;
    public Wall wallPrefab;
    public Room roomHolder;
    private int sizeOfMapX = 90;
    private int sizeOfMapY = 90;
    /// <summary>
    /// Each row holds room numbers in its first slots, then -1 for an empty slot, or -2 once a link
    /// has been dropped; the row is read up to the first negative value.
    /// </summary>
    public int[,] graph = new int[graphHeight, graphWidth];
    public Room[] rooms = new Room[graphHeight];
    /// <summary>
    /// Five rows in the graph, one per room; rooms, destroyRooms and instantiate all use this
    /// count.
    /// </summary>
    private static int graphHeight = 5;
    /// <summary>
    /// Eleven columns per graph row, so a room with four links still has slots left over for -1 and
    /// -2 markers.
    /// </summary>
    public static int graphWidth = 11;

    // Start is called before the first frame update
    void Start()
    {
        floor = new FloorTile[sizeOfMapX, sizeOfMapY];
        instantiateRooms();
        buildMapFloor();
        fillGraphWithNulls();
        buildGraph();
       
        // A graph that holds any -2 is thrown away and rolled again, so the layout is only used
        // once no link has been dropped.
        while (checkForError() == true)
        {
            fillGraphWithNulls();
            buildGraph();
        }
        printGraph();
        // Room placement has to come after the graph is final, because each placed room copies its
        // graph row and picks one entrance tile per link.
        decideRoomTiles();
        // Hallways read the entrance tiles chosen during room placement, so this must run after
        // decideRoomTiles.
        buildHalls(graphHeight);
        // Tiles that were never moved under a room or a hallway stay under the "destroyer" object,
        // so destroying it clears every unused tile.
        GameObject destroyer = GameObject.Find("destroyer");
        Destroy(destroyer);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Runs the same steps as Start after the earlier rooms and hallways are destroyed, with a new
    /// tile grid and a new graph.
    /// </summary>
    public void rebuild()
    {
        destroyRoomsAndHalls();
        floor = new FloorTile[sizeOfMapX, sizeOfMapY];
        instantiateRooms();
        buildMapFloor();
        fillGraphWithNulls();
        buildGraph();

        while (checkForError() == true)
        {
            fillGraphWithNulls();
            buildGraph();
        }
        printGraph();
        decideRoomTiles();
        buildHalls(graphHeight);
        GameObject destroyer = GameObject.Find("destroyer");
        Destroy(destroyer);
    }
    void destroyRooms()
    {
        for(int i = 0; i < graphHeight;i++)
        {
            // Finds rooms by the names given in decideRoomTiles, "room0" through "room4".
            Destroy(GameObject.Find("room" + i));
        }
    }
    void destroyRoomsAndHalls()
    {
        GameObject hallParent = GameObject.Find("hallParent");
        Destroy(hallParent);
        destroyRooms();
    }


    //This function will instantiate all the rooms so that we wont run into any null value errors while trying to simply add values to the rooms.
    void instantiateRooms()
    {
        for (int i = 0; i < graphHeight; i++)
        {
            rooms[i] = new Room();
        }
    }

    void addWallsToMap()
    {
        for (int i = 0; i < sizeOfMapY; i++)
        {
            for (int j = 0; j < sizeOfMapX; j++)
            {
            }
        }
    }

    void addWallsToTile(FloorTile tile)
    {
        // Indexes the grid as [y, x], the same order buildMapFloor uses.
        if (floor[tile.y+1, tile.x].keeping == true)
        {
            float yPos = floor[tile.y, tile.x].transform.position.y + 0.1f;
            float xPos = floor[tile.y, tile.x].transform.position.x;
            Vector3 newPos = new Vector3(xPos, yPos, 0);
            Wall newWall = Instantiate(wallPrefab, newPos, Quaternion.identity);
            newWall.nesw = 1;
            newWall.transform.Rotate(new Vector3(0, 0, 90));
        }


    }

    void buildMapFloor()
    {
        Vector3 destroyerPos = new Vector3(0, 0, 0.001f);
        // Every tile is parented here first; later steps move kept tiles under a room or the hall
        // parent before this holder is destroyed.
        GameObject destroyer = Instantiate(destroyHolder, destroyerPos, Quaternion.identity);
        destroyer.name = "destroyer";

        //Each iteration of this function instantiates a Floor object and ads it to the floor list.
        float xPos = transform.position.x;
        float yPos = transform.position.y;
        for (int i = 0; i < sizeOfMapY ; i++)
        {
            // The x position goes back to the left edge at the start of each row, while y moves up
            // 0.3 per row, so tile [i, j] sits 0.3 * j to the right and 0.3 * i up from this
            // object.
            xPos = transform.position.x;

            for (int j = 0; j < sizeOfMapX; j++)
            {

                Vector3 newPos = new Vector3(xPos, yPos, 0.001f);

                //Instantiates a new floor tile, increments the x position everytime through the loop to make it so the floors are just lined up with eachother with no over lap
                FloorTile newTile = Instantiate(floorTilePrefab, newPos, Quaternion.identity);
                xPos = xPos + 0.3f;
                newTile.transform.parent = gameObject.transform;

                //Adds the location and new floor to the floor list.
                floor[i, j] = newTile;
                // Each tile stores its own grid indices so hall code can go from a tile back to
                // its neighbours in floor.
                floor[i, j].x = j;
                floor[i, j].y = i;
                floor[i, j].transform.parent = destroyer.transform;
            }
            yPos = yPos + 0.3f;

        }
    }
    void decideRoomTiles()
    {
        for (int i = 0; i < graphHeight; i++)
        {
            bool passed = true;
            // The corner is drawn from 10 to 79; a room is at most 9 wide, so its far edge is at
            // index 87 at most, and the ring around it checked below stays inside the 90 tile grid.
            int bottomLeftX = UnityEngine.Random.Range(10, sizeOfMapX -10);
            int bottomLeftY = UnityEngine.Random.Range(10, sizeOfMapY -10);
            int sizeX = UnityEngine.Random.Range(5, 10);
            int sizeY = UnityEngine.Random.Range(5, 10);
            for(int j = -1; j <= sizeY; j++)
            {
                for(int k = -1; k <= sizeX; k++)
                {
                    // Both sizes are under 10, so this condition always holds and the overlap test
                    // always runs. It also covers the ring of tiles around the room, so rooms never
                    // touch and no room stands right outside another room's entrance.
                    if((sizeX +10) < sizeOfMapX || (sizeY +10) < sizeOfMapY)
                    if (floor[bottomLeftY + j, bottomLeftX +k].keeping == true)
                    {
                        passed = false;
                    }
                }
            }
            // Also rejects the spot if any tile in the 5 by 5 block down and to the left of the
            // corner is taken; the corner is at least 10, so the index never drops below 6.
            for (int w = 0; w < 5; w++)
            {
                for (int e = 0; e < 5; e++)
                {
                    if (floor[bottomLeftY - w, bottomLeftX - e].keeping == true)
                    {
                        passed = false;
                    }
                }
            }
            if (!passed)
            {
                // A failed placement repeats the same room index with a new random spot and size,
                // so the loop ends only once all five rooms are placed.
                i--;
            }
            if (passed)
            {
                Vector3 roomPos = new Vector3(bottomLeftX, bottomLeftY, 0.001f);
                Room newRoomParent = Instantiate(roomHolder, roomPos, Quaternion.identity);
                newRoomParent.name = "room" + i;
                newRoomParent.sizeX = sizeX;
                newRoomParent.sizeY = sizeY;
                newRoomParent.floor = new FloorTile[sizeY, sizeX];
                newRoomParent.roomNumber = i;
                print(newRoomParent.floor.Length);
                for (int j =0; j < sizeY ; j++)
                {
                    // Tiles in the left and right columns are marked as edges; the inner loop then
                    // marks the top and bottom rows.
                    floor[bottomLeftY + j, bottomLeftX].edge = true;
                    floor[bottomLeftY + j, bottomLeftX].transform.parent= newRoomParent.transform;
                    floor[bottomLeftY + j, bottomLeftX + sizeX -1].edge = true;
                    for(int k =0; k < sizeX ; k++)
                    {
                        floor[bottomLeftY + j, bottomLeftX + k].keeping = true;
                        floor[bottomLeftY + j, bottomLeftX + k].roomNumber = i;
                        // The room keeps its own [row, column] view of its tiles, with [0, 0] at
                        // the bottom-left corner.
                        newRoomParent.floor[j, k] = floor[bottomLeftY + j, bottomLeftX + k];
                        print(i);
                        floor[bottomLeftY + j, bottomLeftX + k].transform.parent = newRoomParent.transform;
                        if (j == 0 || j == sizeY - 1 )
                        {
                            floor[bottomLeftY + j, bottomLeftX + k].edge = true;
                        }
                    }
                }

                rooms[i] = newRoomParent;
                // Connections have to be copied before entrance tiles are picked, since
                // runDecideEntranceTiles walks this array.
                addConnectionsToRoom(rooms[i]);
                runDecideEntranceTiles(rooms[i]);
            }
        }
    }
    /// <summary>
    /// Puts wall objects along all four sides of a rectangle, skipping entrance tiles; nesw uses
    /// the codes listed on Wall.
    /// </summary>
    void addWallsToBorders(int bottomLeftX, int bottomLeftY, int sizeX, int sizeY)
    {
        for (int i = 0; i < sizeX; i++)
        {
            if (floor[bottomLeftY, bottomLeftX + i].entranceTile == false)
            {
                float yPos = floor[bottomLeftY, bottomLeftX].transform.position.y - 0.1f;
                float xPos = floor[bottomLeftY, bottomLeftX + i].transform.position.x;
                Vector3 newPos = new Vector3(xPos, yPos, 0);
                Wall newWall = Instantiate(wallPrefab, newPos, Quaternion.identity);
                newWall.nesw = 3;
                newWall.transform.Rotate(new Vector3(0, 0, 90));
            }
        }
        for (int i = 0; i < sizeX; i++)
        {
            if (floor[bottomLeftY + sizeY - 1, bottomLeftX + i].entranceTile == false)
            {
                float yPos = floor[bottomLeftY + sizeY - 1, bottomLeftX].transform.position.y + 0.1f;
                float xPos = floor[bottomLeftY + sizeY -1, bottomLeftX + i ].transform.position.x;
                Vector3 newPos = new Vector3(xPos, yPos, 0);
                Wall newWall = Instantiate(wallPrefab, newPos, Quaternion.identity);
                newWall.nesw = 1;
                newWall.transform.Rotate(new Vector3(0, 0, 90));
            }
        }
        for (int i = 0; i < sizeY; i++)
        {
            if (floor[bottomLeftY + i, bottomLeftX + sizeX -1].entranceTile == false)
            {
                float yPos = floor[bottomLeftY + i, bottomLeftX + sizeX -1].transform.position.y;
                float xPos = floor[bottomLeftY + i, bottomLeftX + sizeX - 1].transform.position.x + 0.1f;
                Vector3 newPos = new Vector3(xPos, yPos, 0);
                Wall newWall = Instantiate(wallPrefab, newPos, Quaternion.identity);
                newWall.nesw = 2;
            }
        }
        for (int i = 0; i < sizeY; i++)
        {
            if (floor[bottomLeftY + i, bottomLeftX].entranceTile == false)
            {
                float yPos = floor[bottomLeftY + i, bottomLeftX].transform.position.y;
                float xPos = floor[bottomLeftY + i, bottomLeftX].transform.position.x - 0.1f;
                Vector3 newPos = new Vector3(xPos, yPos, 0);
                Wall newWall = Instantiate(wallPrefab, newPos, Quaternion.identity);
                newWall.nesw = 4;
            }
        }
    }


    void addConnectionsToRoom(Room room)
    {
        // Copies this room's graph row so the room can later be read without the shared graph.
        room.connections = new int[graphWidth];
        for(int i =0;i < graphWidth;i++)
        {
            room.connections[i] = graph[room.roomNumber, i];
        }
    }


    //Fills the graph with 0's
    void fillGraphWithZeros()
    {
        for (int i = 0; i < graphHeight; i++)
        {
            for (int j = 0; j < graphWidth; j++)
            {
                graph[i, j] = 0;
            }
        }
    }

    //This is just filler for th function everything meant to be done in instantiateRooms so pay no attention to this function
    void instantiate()
    {
        for(int i = 0; i < graphHeight; i++)
        {
            
        }
    }
    //Fills the graph with -1's, basically saying that there is not a path to move down at that connection
    void fillGraphWithNulls()
    {
        for (int i = 0; i < graphHeight; i++)
        {
            for (int j = 0; j < graphWidth; j++)
            {
                graph[i, j] = -1;
            }
        }
    }

    //Calls the add-connections function to create all of the paths for all rooms on the map.
    void buildGraph()
    {
        for (int i = 0; i < graphHeight; i++)
        {
            addConnections(graph, i);
        }


    }

    //add connections makes two connections between two random rooms and tracks the number of connections between all rooms with the numOfConnectionstracker. 
    void addConnections(int[,] graph, int room)
    {
        int connections = countConnections(graph, room);

        // Starting at 999 makes the loop below run at least once; a room that already has four
        // links is left as it is.
        int numOfConnections = 999;

        if (connections == 4)
        {
            numOfConnections = 4;
        }

        while (numOfConnections > 4)
        {
            // Draws a total of current links plus 1 to 4 and repeats until it is 4 or less; with 3
            // links the only allowed total is 4.
            numOfConnections = countConnections(graph, room) + UnityEngine.Random.Range(1, 5);
        }

        // i counts added links; the i++ and i-- below cancel each other, and a duplicate or self
        // pick rolls again by undoing the step.
        for (int i = 0; i < numOfConnections - connections; i++)
        {
            int roomToAdd = UnityEngine.Random.Range(0, graphHeight);
            if (!checkIfConnectionExists(graph, room, roomToAdd) && room != roomToAdd)
            {
                // Writes into the slot just after this room's existing links, so the row stays
                // filled from the left.
                graph[room, connections + i] = roomToAdd;
                if (!checkIfConnectionExists(graph, roomToAdd, room))
                {

                    int roomConnections = countConnections(graph, roomToAdd);
                    graph[roomToAdd, roomConnections] = room;
                    roomConnections++;
                    i++;

                    // When the other room ends up with more than four links, the new pair is
                    // marked -2, which later makes checkForError roll the whole graph again.
                    if (roomConnections > 4 || numOfConnections > 4)
                    {
                        removeConnection(graph, room, roomToAdd);
                        numOfConnections--;
                        roomConnections--;

                    }
                    i--;


                }
            }
            else
            {
                i--;
            }
        }
    }
    void printGraph()
    {
        for (int i = 0; i < graphHeight; i++)
        {
            print("hitting output");
            print(
                $"{i}" +
                $": {graph[i, 0]} " +
                $"{graph[i, 1]} " +
                $"{graph[i, 2]} " +
                $"{graph[i, 3]} " +
                $"{graph[i, 4]} " +
                $"{graph[i, 5]} " +
                $"{graph[i, 6]} " +
                $"{graph[i, 7]} " +
                $"{graph[i, 8]} " +
                $"{graph[i, 9]} " +
                $"{graph[i, 10]} ");
        }
    }


    //Fills the last two blanks with -2 signifying there is a connection, but we wont be able to move down that path, will make a hallway when building that path from room to room on the game scene
    void removeConnection(int[,] graph, int room1, int room2)
    {
        // Overwrites the last counted slot in both rows with -2, and each row then counts one link
        // fewer.
        int room1Conncetions = countConnections(graph, room1);
        int room2Connections = countConnections(graph, room2);
        graph[room1, (room1Conncetions - 1)] = -2;
        graph[room2, (room2Connections - 1)] = -2;
    }

    //Checks all connections of a room to see if the room being added is already connected to the room, while returning a boolean.
    bool checkIfConnectionExists(int[,] graph, int room, int roomToAdd)
    {
        for (int i = 0; i < graphWidth; i++)
        {
            if (graph[room, i] == roomToAdd)
            {
                return true;
            }
        }
        return false;
    }

    void completeConnection(int[,] graph, int room, int connection, int numOfConnectionsTracker)
    {
        int connectionsForConnection = countConnections(graph, connection);
        graph[connection, (connectionsForConnection)] = room;
        numOfConnectionsTracker++;
    }

    //Counts the current number of connections a room has
    int countConnections(int[,] graph, int room)
    {
        //index can also be used to know which of the numbers are not -1 internally, could be used later.
        int index = 0;

        //itterates through the graph row, and keeps going if the column being looked at has a connection or a removed connection.
        for (int i = 0; i < graphWidth; i++)
        {
            // Counts every slot that holds a room number; -1 and -2 slots are skipped wherever
            // they sit in the row.
            if (graph[room, i] != -1 && graph[room, i] != -2)
            {
                index++;
            }
        }
        return index;
    }

    //Function that is more complex and handles more direct procedures for the dungeon creation, not used at all at the moment, more just here as filler.
    void addRoomsThatAreAllreadyConnected(int[,] graph, int room, int arrayAddress)
    {
        for (int i = 0; i < graphHeight; i++)
        {
            for (int j = 0; j < graphWidth; j++)
            {
                if (graph[i, j] == room)
                {
                    graph[room, arrayAddress] = i;
                    arrayAddress++;
                }
            }
        }
    }

    //Checks if there is an error in the dungeon building phase by seeing if any rooms have no connections who aren't already supposed to have them, That is the number after the first number that is greater than -1
    bool checkForError()
    {
        for (int i = 0; i < graphHeight; i++)
        {
            for (int j = 0; j < graphWidth; j++)
            {
                if (graph[i, j] == -2)
                {
                    return true;
                }
            }
        }
        return false;
    }

    void buildHallways()
    {
        for (int i = 0; i < rooms.Length; i++)
        {

        }

    }
    void buildHallwayBetweenRoom1and2()
    {

    }

    void pickEntranceTiles()
    {
    }

    void runDecideEntranceTiles(Room room)
    {
        bool running = true;
        int index = 0;
        // Stops at the first -1 or -2, so the row must end in a negative value; with eleven
        // columns and at most four links it always does.
        while (running == true)
        {
                if (room.connections[index] == -1 || room.connections[index] == -2)
                {
                    running = false;
                }
                else
                {
                    decideEntranceTiles(room, index);
                    index++;
                }
        }
    }

    void decideEntranceTiles(Room room, int curr)
    {
        // Picks one side: 1 is the bottom row, 2 the right column, 3 the top row, 4 the left
        // column of room.floor. A side with no free spot left is drawn again.
        int wall = UnityEngine.Random.Range(1, 5);
        while (!hasFreeSpot(room, wall))
        {
            wall = UnityEngine.Random.Range(1, 5);
        }
        print("this is the fucking wall" + wall);
        if (wall == 1)
        {
            bool passed = false;
            while (!passed)
            {
                // Corners are left out, so the entrance is picked from index 1 to size - 2; with
                // the smallest size, 5, that is 1 to 3, so a side can fill up before a room's
                // four links are placed.
                int random = UnityEngine.Random.Range(1, room.sizeX - 1);
                if (room.floor[0, random].entranceTile != true)
                {
                    room.floor[0, random].entranceTile = true;
                    // curr is the link's slot in connections, so entrance tile n goes with link n;
                    // entranceTiles has four slots.
                    room.entranceTiles[curr] = room.floor[0, random];
                    passed = true;
                }
            }
        }
        if (wall == 2)
        {
            bool passed = false;
            while (!passed)
            {
                int random = UnityEngine.Random.Range(1, room.sizeY - 1);
                if (room.floor[random, room.sizeX - 1].entranceTile != true)
                {
                    room.floor[random, room.sizeX - 1].entranceTile = true;
                    room.entranceTiles[curr] = room.floor[random, room.sizeX - 1];
                    passed = true;
                }
            }
        }
        if (wall == 3)
        {
            bool passed = false;
            while (!passed)
            {
                int random = UnityEngine.Random.Range(1, room.sizeX - 1);
                if (room.floor[room.sizeY - 1, random].entranceTile != true)
                {
                    room.floor[room.sizeY - 1, random].entranceTile = true;
                    room.entranceTiles[curr] = room.floor[room.sizeY - 1, random];
                    passed = true;
                }
            }
        }
        if (wall == 4)
        {
            bool passed = false;
            while (!passed)
            {
                int random = UnityEngine.Random.Range(1, room.sizeY - 1);
                if (room.floor[random, 0].entranceTile != true)
                {
                    room.floor[random, 0].entranceTile = true;
                    room.entranceTiles[curr] = room.floor[random, 0];
                    passed = true;
                }
            }
        }
    }

    /// <summary>
    /// Whether the given side of the room, corners left out, still has a tile that is not an
    /// entrance; sides are numbered as in decideEntranceTiles.
    /// </summary>
    bool hasFreeSpot(Room room, int wall)
    {
        int length = (wall == 1 || wall == 3) ? room.sizeX : room.sizeY;
        for (int i = 1; i < length - 1; i++)
        {
            FloorTile tile = wall == 1 ? room.floor[0, i] : wall == 2 ? room.floor[i, room.sizeX - 1] : wall == 3 ? room.floor[room.sizeY - 1, i] : room.floor[i, 0];
            if (tile.entranceTile != true)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Turns the neighbouring tile in the given direction into a hallway tile; 1 is +y, 2 is +x, 3
    /// is -y, 4 is -x.
    /// </summary>
    public void incrementHallByOne(FloorTile prevTile, int direction, GameObject hallParent)
    {
        if (direction == 3)
        {
            floor[prevTile.y - 1, prevTile.x].hallTile = true;
            floor[prevTile.y - 1, prevTile.x].keeping = true;
                floor[prevTile.y - 1, prevTile.x].transform.parent = hallParent.transform;
        }
        if (direction == 2)
        {
            floor[prevTile.y, prevTile.x + 1].hallTile = true;
            floor[prevTile.y, prevTile.x + 1].keeping = true;
                floor[prevTile.y, prevTile.x + 1].transform.parent = hallParent.transform;
        }
        if (direction == 1)
        {
            print("working");
            floor[prevTile.y + 1, prevTile.x].hallTile = true;
            floor[prevTile.y + 1, prevTile.x].keeping = true;
                floor[prevTile.y + 1, prevTile.x].transform.parent = hallParent.transform;
        }
        if (direction == 4)
        {
            floor[prevTile.y, prevTile.x - 1].hallTile = true;
            floor[prevTile.y, prevTile.x - 1].keeping = true;
                floor[prevTile.y, prevTile.x - 1].transform.parent = hallParent.transform;
        }
    }

    /// <summary>
    /// Walks from start along one axis until it lines up with end on that axis, marking every tile
    /// it passes as hallway, and returns the tile it stops on.
    /// </summary>
    public FloorTile buildHallInADirection(FloorTile start, int direction, FloorTile end, GameObject hallParent)
    {
        int x = start.x;
        int y = start.y;
        if (direction == 1)
        {
            print(y);
            while (y < end.y)
            {
                print("Hey this is hitting the loop");
                y++;
                floor[y, x].hallTile = true;
                floor[y, x].keeping = true;
                    floor[y, x].transform.parent = hallParent.transform;
            }
        }
        if (direction == 2)
        {
            print(x);
            while (x < end.x)
            {
                print("Hey this is hitting the loop");
                x++;
                floor[y, x].hallTile = true;
                floor[y, x].keeping = true;
                    floor[y, x].transform.parent = hallParent.transform;
            }
        }
        if (direction == 3)
        {
            print(y);
            while (y > end.y)
            {
                print("Hey this is hitting the loop");
                y--;
                floor[y, x].hallTile = true;
                floor[y, x].keeping = true;
                    floor[y, x].transform.parent = hallParent.transform;
            }
        }
        if (direction == 4)
        {
            print(x);
            while (x > end.x)
            {
                print("Hey this is hitting the loop");
                x--;
                floor[y, x].hallTile = true;
                floor[y, x].keeping = true;
                    floor[y, x].transform.parent = hallParent.transform;
            }
        }
        return floor[y, x];
    }

    /// <summary>
    /// Returns 1 when the end is higher (larger y) and 0 otherwise; the last branch can never be
    /// reached.
    /// </summary>
    int aboveOrBelow(FloorTile startingTile, FloorTile endTile)
    {
        if(startingTile.y >= endTile.y)
        {
            return 0;
        }else if(startingTile.y < endTile.y)
        {
            return 1;
        }
        else
        {
            return 2;
        }
    }
    /// <summary>
    /// Returns 1 when the end is at the same x or to the left, and 0 when it is to the right; the
    /// last branch can never be reached.
    /// </summary>
    int leftOrRight(FloorTile startingTile, FloorTile endTile)
    {
        if (startingTile.x >= endTile.x)
        {
            return 1;
        }
        else if (startingTile.x < endTile.x)
        {
            return 0;
        }
        else
        {
            return 2;
        }
    }

    /// <summary>
    /// For each free neighbour of the start tile, leads two tiles outward and then runs along both
    /// axes to line up with the end tile.
    /// </summary>
    public void buildHallFromOneEntranceToAnother(FloorTile startingTile, FloorTile endTile, GameObject hallParent)
    {
        if (floor[startingTile.y, startingTile.x - 1].keeping == false)
        {
            int vertical = aboveOrBelow(startingTile, endTile);
            int horizontal = leftOrRight(startingTile, endTile);

            incrementHallByOne(startingTile, 4, hallParent);
            incrementHallByOne(floor[startingTile.y, startingTile.x - 1], 4, hallParent);

            // The hallway's bend point is two tiles out from the entrance, beyond the tiles just
            // marked.
            FloorTile prevStart = floor[startingTile.y, startingTile.x - 2];

            if (vertical == 1)
            {
                prevStart = buildHallInADirection(prevStart, 1, endTile, hallParent);
            }
            if (vertical == 0)
            {
                prevStart = buildHallInADirection(prevStart, 3, endTile, hallParent);
            }
            if (horizontal == 1)
            {
                prevStart = buildHallInADirection(prevStart, 4, endTile, hallParent);
            }
            if (horizontal == 0)
            {
                prevStart = buildHallInADirection(prevStart, 2, endTile, hallParent);
            }
        }
        if (floor[startingTile.y, startingTile.x + 1].keeping == false)
        {
            int vertical = aboveOrBelow(startingTile, endTile);
            int horizontal = leftOrRight(startingTile, endTile);

            incrementHallByOne(startingTile, 2, hallParent);
            incrementHallByOne(floor[startingTile.y, startingTile.x + 1], 2, hallParent);

            FloorTile prevStart = floor[startingTile.y, startingTile.x + 2];

            if (vertical == 0)
            {
                prevStart = buildHallInADirection(prevStart, 3, endTile, hallParent);
            }
            if (vertical == 1)
            {
                prevStart = buildHallInADirection(prevStart, 1, endTile, hallParent);
            }
            if (horizontal == 1)
            {
                prevStart = buildHallInADirection(prevStart, 4, endTile, hallParent);
            }
            if (horizontal == 0)
            {
                prevStart = buildHallInADirection(prevStart, 2, endTile, hallParent);
            }
        }
        if (floor[startingTile.y-1, startingTile.x].keeping == false)
        {
            int vertical = aboveOrBelow(startingTile, endTile);
            int horizontal = leftOrRight(startingTile, endTile);

            incrementHallByOne(startingTile, 3, hallParent);
            incrementHallByOne(floor[startingTile.y-1, startingTile.x], 3, hallParent);

            // Paths leaving vertically run horizontally first, while paths leaving sideways run
            // vertically first.
            FloorTile prevStart = floor[startingTile.y - 2, startingTile.x];

            if (horizontal == 1)
            {
                prevStart = buildHallInADirection(prevStart, 4, endTile, hallParent);
            }
            if (horizontal == 0)
            {
                prevStart = buildHallInADirection(prevStart, 2, endTile, hallParent);
            }
            if (vertical == 1)
            {
                prevStart = buildHallInADirection(prevStart, 1, endTile, hallParent);
            }
            if (vertical == 0)
            {
                prevStart = buildHallInADirection(prevStart, 3, endTile, hallParent);
            }
        }
        if (floor[startingTile.y + 1, startingTile.x].keeping == false)
        {
            int vertical = aboveOrBelow(startingTile, endTile);
            int horizontal = leftOrRight(startingTile, endTile);

            incrementHallByOne(startingTile, 1, hallParent);
            incrementHallByOne(floor[startingTile.y + 1, startingTile.x], 1, hallParent);

            FloorTile prevStart = floor[startingTile.y + 2, startingTile.x];

            if (horizontal == 1)
            {
                prevStart = buildHallInADirection(prevStart, 4, endTile, hallParent);
            }
            if (horizontal == 0)
            {
                prevStart = buildHallInADirection(prevStart, 2, endTile, hallParent);
            }
            if (vertical == 1)
            {
                prevStart = buildHallInADirection(prevStart, 1, endTile, hallParent);
            }
            if (vertical == 0)
            {
                prevStart = buildHallInADirection(prevStart, 3, endTile, hallParent);
            }
        }
    }


    public void buildHalls(int numberOfRooms)
    {
        Vector3 hallPos = new Vector3(0, 0, 0.001f);
        GameObject hallParent = Instantiate(hallHolder, hallPos, Quaternion.identity);
        hallParent.name = "hallParent";
        for (int i = 0; i < numberOfRooms; i++)
        {
            int index = 0;
            // Walks this room's links up to the first negative slot.
            while (rooms[i].connections[index] >= 0)
            {
                // Each link is listed in both rooms' rows, so only the lower numbered room builds
                // it, which stops any hallway being built twice.
                if (rooms[i].connections[index] > rooms[i].roomNumber)
                {
                    Room connectingRoom = rooms[rooms[i].connections[index]];
                    buildHallFromOneEntranceToAnother(rooms[i].entranceTiles[rooms[i].entranceTileItterator], connectingRoom.entranceTiles[connectingRoom.entranceTileItterator], hallParent);
                    // Both rooms move on to their next entrance tile, so every hallway uses a
                    // separate entrance at each end.
                    rooms[i].entranceTileItterator++;
                    connectingRoom.entranceTileItterator++;
                }
                index++;
            }
        }
    }


}

using UnityEngine;

public class Wall : MonoBehaviour
{
    public bool hall = false;
    public bool room = false;

    /// <summary>
    /// Which side of a tile the wall stands on.
    /// </summary>
    public int nesw; // n=1 e=2 s=3, w=4
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

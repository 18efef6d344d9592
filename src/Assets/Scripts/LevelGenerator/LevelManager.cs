/*
 * Builds a level over several frames: copies of the room template go row by row onto a square
 * grid, then empty "Point" objects are scattered within it, and OnlevelWasGenerated fires once,
 * when the last piece is placed. Awake publishes the instance as current.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public static LevelManager current { get; private set; }
    public int MapSize;
    public int CountOfPoints;
    public int CurrentSize { get; private set; }
    public GameObject room;

    public event System.Action OnlevelWasGenerated;

    private void Awake()
    {
        current = this;
    }

    // Places one piece a frame: MapSize rooms on a square grid, then CountOfPoints points inside it.
    void Update()
    {
        if (CurrentSize >= MapSize + CountOfPoints)
        {
            return;
        }
        int side = (int)System.Math.Ceiling(System.Math.Sqrt(MapSize));
        int spacing = room.GetComponent<RoomOutline>().size;
        GameObject piece = CurrentSize < MapSize ? Instantiate(room) : new GameObject("Point");
        piece.transform.SetParent(transform);
        if (CurrentSize < MapSize)
        {
            // With MapSize 5, side is 3, so rooms 0 to 4 take the cells (0,0), (1,0), (2,0), (0,1)
            // and (1,1), in units of spacing.
            piece.transform.position = transform.position + new Vector3(CurrentSize % side, 0, CurrentSize / side) * spacing;
            piece.SetActive(true);
        }
        else
        {
            piece.transform.position = transform.position + new Vector3(Random.Range(0f, side - 1), 0, Random.Range(0f, side - 1)) * spacing;
        }
        CurrentSize++;
        if (CurrentSize == MapSize + CountOfPoints)
        {
            OnlevelWasGenerated?.Invoke();
        }
    }
}

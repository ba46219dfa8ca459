/*
 * Builds a level from prefab rooms. RandomWorld resets the player, places one of three start rooms
 * at the origin and loads the room list paired with it. Once startWorld begins polling, AddScene
 * places random rooms from that list ahead of the player until stopWorld cancels the polling.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class WorldManager : MonoBehaviour
{
    public List<GameObject> availableRooms;
    public Player player;
    public NotificationsManager notificationsManager;
    public GameObject ForestStart;
    public GameObject IndustryStart;
    public GameObject CityStart;
    public List<GameObject> R1;
    public List<GameObject> R2;
    public List<GameObject> R3;
    public float world_prefab_width;
    public float respownDistance = 27;
    public float respownPoint;
    int randomRoomIndex;
    int randomStartRoomIndex;
    public Transform player_tr;
    GameObject room;
    GameObject startRoom;
    Vector3 spawningpos;
    Vector3 spawningposStart;

    void Start()
    {
        RandomWorld();
    }

    public void RandomWorld()
    {
        availableRooms.Clear();
        // Spawning starts three prefab widths out, so with a width of 10 the first room is placed
        // at x 30.
        respownPoint = world_prefab_width * 3;
        player.trPlayer.position = new Vector2(0, -2.61f);
        // The player is frozen while the start room is built and then released with only rotation
        // locked; the assignment just below that line is overwritten by the one after it.
        player.rigibody2D.constraints = RigidbodyConstraints2D.FreezeAll;
        spawningposStart = new Vector3(0, 0, 0);
        // The upper bound of integer Random.Range is excluded, so this yields 1, 2 or 3. When
        // first_run is false, forest is forced. Forest pairs with R3, industry with R1 and city
        // with R2.
        randomStartRoomIndex = Random.Range(1, 4);
        if (notificationsManager.first_run == false)
            randomStartRoomIndex = 1;
        if (randomStartRoomIndex == 1)
        {
            startRoom = Instantiate(ForestStart, spawningposStart, Quaternion.identity);
            availableRooms.AddRange(R3);
        }
        if (randomStartRoomIndex == 2)
        {
            startRoom = Instantiate(IndustryStart, spawningposStart, Quaternion.identity);
            availableRooms.AddRange(R1);
        }
        if (randomStartRoomIndex == 3)
        {
            startRoom = Instantiate(CityStart, spawningposStart, Quaternion.identity);
            availableRooms.AddRange(R2);
        }
        player.rigibody2D.constraints = RigidbodyConstraints2D.None;
        player.rigibody2D.constraints = RigidbodyConstraints2D.FreezeRotation;
    }

    public void startWorld()
    {

        InvokeRepeating("AddScene", 0.2f, 0.2f);
    }
    public void stopWorld()
    {
        CancelInvoke("AddScene");
    }

    void AddScene()
    {
        // At most one room is placed per 0.2 s tick. For example, with the player at x 4 and
        // respownPoint 30, 4 + 27 > 30, so a room spawns at 30 and the point moves to 40. If
        // availableRooms is empty, the index access throws.
        if (player_tr.position.x + respownDistance > respownPoint)
        {
            spawningpos = new Vector3(respownPoint, 0, 0);
            randomRoomIndex = Random.Range(0, availableRooms.Count);
            room = Instantiate(availableRooms[randomRoomIndex], spawningpos, Quaternion.identity);
            respownPoint += world_prefab_width;
        }
    }
}

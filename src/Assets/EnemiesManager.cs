/*
 * Spawns randomly chosen prefabs at growing x positions ahead of the player, and widens the pool
 * and the game speed as distance grows. startEnemies resets the pool to L0 and the level flags,
 * then schedules LevelUp every second and AddEnemy every 0.2 seconds; stopEnemies cancels both.
 * LevelUp appends the L1 to L4 lists and raises Time.timeScale at each distance threshold.
 * AddEnemy draws from that shared pool and advances em_respownPoint so that consecutive spawns do
 * not overlap.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

public class EnemiesManager : MonoBehaviour
{

    public List<GameObject> availableObjects;
    
    
    public Player player;
    public GameManager gameManager;
    public WorldManager worldManager;
    public MainCamera mainCamera;

    public ObscuredFloat objMinDistance = 25f;
    public ObscuredFloat objMaxDistance = 50f;
    public ObscuredFloat objMinY = 0f;
    public ObscuredFloat objMaxY = 0;
    
    /// <summary>
    /// Working copies of the inspector values, set in Start; AddEnemy switches the Y pair between
    /// zero and the inspector range for each spawn.
    /// </summary>
    ObscuredFloat objectsMinDistance;
    ObscuredFloat objectsMaxDistance;
    ObscuredFloat objectsMinY;
    ObscuredFloat objectsMaxY;

    public List<GameObject> LPU; 
    public List<GameObject> LPU2; 

    public List<GameObject> L0;
    public List<GameObject> L1;
    public List<GameObject> L2;
    public List<GameObject> L3;
    public List<GameObject> L4;

    

    public float L1_cost = 400;
    public float L2_cost = 800;
    public float L3_cost = 1200;
    public float L4_cost = 1600;
    public float L5_cost = 2000;
    public float L6_cost = 3000;
    public float L7_cost = 4000;
    /// <summary>
    /// Each flag lets its threshold fire once per run; startEnemies sets them back to true.
    /// </summary>
    bool boolL1 = true;
    bool boolL2 = true;
    bool boolL3 = true;
    bool boolL4 = true;
    bool boolL5 = true;
    bool boolL6 = true;
    bool boolL7 = true;
    int previous_index;

    
    int randomIndex;


    public bool still_in_scene;


    //-----------------for enmies--------------------
    public float em_respownDistance;
    public float em_respownPoint;

    int em_randomObjectIndex;
    public Transform em_player_tr;
    GameObject em_obj;
    Vector3 em_spawningpos;

    float objWidth;
    float objWidthOld;
    GameObject obj;
    float randomY;
    float randomX;
    // Start is called before the first frame update
    void Start()
    {
        objectsMinDistance = objMinDistance;
        objectsMaxDistance = objMaxDistance;
        objectsMinY = objMinY;
        objectsMaxY = objMaxY;
    }


    public void startEnemies() {
        em_respownPoint = 25f;
        boolL1 = true;
        boolL2 = true;
        boolL3 = true;
        boolL4 = true;
        boolL5 = true;
        boolL6 = true;
        boolL7 = true;
        availableObjects.Clear();
        availableObjects.AddRange(L0);
        InvokeRepeating("LevelUp", 1f, 1f);
        InvokeRepeating("AddEnemy", 0.2f, 0.2f);
        

    }    

    public void stopEnemies() {
        CancelInvoke("LevelUp");
        CancelInvoke("AddEnemy");
    }

    /// <summary>
    /// Runs only once gameManager.learn_once_help is true. Several thresholds may be passed in one
    /// call, and the last one reached sets the time scale; for example, pDist 1300 gives 1.3.
    /// Thresholds 5 to 7 only speed the game up and add no prefabs.
    /// </summary>
    void LevelUp() {
        if (gameManager.learn_once_help)
        {
                   
        
        if (player.pDist > L1_cost && boolL1) {
            Time.timeScale = 1.1f;
            availableObjects.AddRange(L1);
            
            boolL1 = false;
        }
        if (player.pDist > L2_cost && boolL2) {
            Time.timeScale = 1.2f;
            availableObjects.AddRange(L2);            
            boolL2 = false;
        }
        if (player.pDist > L3_cost && boolL3) {
            Time.timeScale = 1.3f;
            availableObjects.AddRange(L3);            
             boolL3 = false;
        }
        if (player.pDist > L4_cost && boolL4) {
            Time.timeScale = 1.4f;
            availableObjects.AddRange(L4);            
             boolL4 = false;
        }
        if (player.pDist > L5_cost && boolL5) {
             boolL5 = false;
            Time.timeScale = 1.5f;
        }
         if (player.pDist > L6_cost && boolL6) {
             boolL6 = false;
            Time.timeScale = 1.6f;
        }
         if (player.pDist > L7_cost && boolL7) {
             boolL7 = false;
            Time.timeScale = 1.7f;
        }
        }
    }
    
    void AddEnemy(){
        if (em_player_tr.position.x + em_respownDistance > em_respownPoint )
        {
            previous_index = em_randomObjectIndex;
            
            // Integer Range excludes the maximum, so the index is always within the pool, which
            // must hold at least one prefab. A repeat of the previous pick is rerolled once, which
            // lowers the chance of repeats but does not rule them out.
            em_randomObjectIndex = UnityEngine.Random.Range(0,availableObjects.Count);

            if(previous_index == em_randomObjectIndex)
                em_randomObjectIndex = UnityEngine.Random.Range(0,availableObjects.Count);


            
            obj = availableObjects[em_randomObjectIndex];
            // Prefabs tagged Active are always placed at y 0.
            if (obj.tag == "Active")
            {
                objectsMinY = 0f;
                objectsMaxY = 0;
            }
            else
            {
                objectsMinY = objMinY; 
                objectsMaxY = objMaxY; 
            }


            randomY = UnityEngine.Random.Range(objectsMinY,objectsMaxY);
            randomX = UnityEngine.Random.Range(objectsMinDistance,objectsMaxDistance); // random distance between objects
            // width of a room we will add
            objWidth = obj.transform.Find("boundary").localScale.x;
            
            // Centers are spaced by half the new width plus half the previous width, so the edges
            // meet; for example, point 25, previous width 4 and new width 10 give 32. The random
            // gap below is added only to this spawn's position and does not accumulate.
            em_respownPoint = em_respownPoint + (objWidth/2 + objWidthOld/2);
            em_spawningpos = new Vector3(em_respownPoint+randomX,randomY,0);
            obj = Instantiate(obj,em_spawningpos,Quaternion.identity);
            objWidthOld = objWidth;
        }
    }

}

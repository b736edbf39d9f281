/*
 * Spawns startSpawn enemies at Start, and one more each time Spawn is called. Each enemy appears
 * at a random spawn point away from the player with random stats scaled by the current level.
 * Spawn points are drawn as red gizmo spheres.
 */
using UnityEngine;

public class SpawnEnemy : MonoBehaviour
{

    public GameObject[] enemies;
    public GameObject[] spawn_points;
    private int spawnIndex = 0;
    private int enemyIndex = 0;
    private int lastSpawnIndex = 0;
    private int secondLastSpawnIndex = 0;
    Quaternion rotation = new Quaternion(0, 0, 0, 0);
    private float distance;
    public GameObject player;
    public int startSpawn = 15;
    public float sphereRadius = 1f;
    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        for (int i = 0; i < startSpawn; i++)
        {
            Spawn();
        }
    }

    public void Spawn()
    {
        bool found = false;
        // Draws again until the point differs from the two previous draws, rejected draws
        // included, and lies more than 20 units from the player.
        while (!found)
        {
            secondLastSpawnIndex = lastSpawnIndex;
            lastSpawnIndex = spawnIndex;
            spawnIndex = Random.Range(0, spawn_points.Length);
            if ((spawnIndex == lastSpawnIndex) || (spawnIndex == secondLastSpawnIndex))
                continue;
            distance = Vector3.Distance(player.transform.position, spawn_points[spawnIndex].transform.position);
            found = distance > 20;
        }

        enemyIndex = Random.Range(0, enemies.Length);
        GameObject enemy = (GameObject) Instantiate(enemies[enemyIndex], spawn_points[spawnIndex].transform.position, rotation);
        // Integer Random.Range excludes its upper bound, so at level 2 HP falls between 300 and
        // 800.
        enemy.GetComponent<DamageManager>().HP = Random.Range(300, 601+ 100*MApplication.CurrentLevel);
        // Attack distance runs from 40 to 40 + 10 × level, and attention time runs from 3 to 3 +
        // level, both inclusive.
        enemy.GetComponentInChildren<AILook>().distanceToAttack = Random.Range(40, 41 + 10 * MApplication.CurrentLevel);
        enemy.GetComponent<AITankMover>().loseAttentionTime = Random.Range(3, 4 + 1 * MApplication.CurrentLevel);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        foreach (GameObject g in spawn_points)
        {
            Gizmos.DrawSphere(g.transform.position, sphereRadius);
        }
    }
}

/*
 * Keeps a present in the level and chooses between two cameras. Each physics step it counts
 * objects tagged Present. When none remain, it spawns one of five present prefabs at one of twelve
 * named spawn points, both picked at random. When the player leaves this trigger, the player's
 * horizontal scale decides which camera is active; the movement script flips that scale to 1 or -1
 * when turning.
 */
using System;
using UnityEngine;

public class CameraScript : MonoBehaviour
{
    public GameObject Camera1;
    public GameObject Camera2;
    public GameObject Player;
    public GameObject Present1;
    public GameObject Present2;
    public GameObject Present3;
    public GameObject Present4;
    public GameObject Present5;
    /// <summary>
    /// Recounted every physics step, so it only holds the latest count.
    /// </summary>
    int presents; 
    int respawnNumber;
    int respawnObject; 
    GameObject spawnPoint; 


    void Start()
    {
        Camera1.SetActive(true);
        Camera2.SetActive(false);
    }

    void Update()
    {
    }

    void FixedUpdate()
    {
        //finds all the presents and stores that number
        presents = GameObject.FindGameObjectsWithTag("Present").Length;

        if (presents < 1)
        {
            // Integer Range excludes the upper bound, so this gives 0 to 11 and looks up objects
            // named SpawnPoint(0) to SpawnPoint(11).
            respawnNumber = UnityEngine.Random.Range(0, 12); 
            respawnObject = UnityEngine.Random.Range(0, 5);
            spawnPoint = GameObject.Find("SpawnPoint(" + respawnNumber.ToString() + ")");

            if (respawnObject == 0)
            {
                Instantiate(Present1, spawnPoint.transform.position, spawnPoint.transform.rotation); 
            }
            else if (respawnObject == 1)
            {

                Instantiate(Present2, spawnPoint.transform.position, spawnPoint.transform.rotation);

            }
            else if (respawnObject == 2)
            {

                Instantiate(Present3, spawnPoint.transform.position, spawnPoint.transform.rotation);

            }
            else if (respawnObject == 3)
            {
                Instantiate(Present4, spawnPoint.transform.position, spawnPoint.transform.rotation);

            }
            else if (respawnObject == 4)
            {
                Instantiate(Present5, spawnPoint.transform.position, spawnPoint.transform.rotation);

            }
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        switch(collision.tag)
        {
            case "Player":
                // A scale x of 1 switches to the second camera and -1 switches back to the first;
                // any other value leaves both cameras as they are.
                switch(Player.transform.localScale.x)
                {
                    case 1:
                        Camera1.SetActive(false);
                        Camera2.SetActive(true);
                        break;
                    case -1:
                        Camera1.SetActive(true);
                        Camera2.SetActive(false);
                        break;
                }
                break;
        }

    }
}

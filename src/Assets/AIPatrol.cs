/*
 * Each physics step turns this object about the z axis to face the player, then moves it forward
 * along that heading.
 */
using UnityEngine;

public class AIPatrol : MonoBehaviour
{
    public float speed;
    public GameObject player; 

    void Start()
    {
        
    }

    void FixedUpdate()
    {
        var move = player.transform.position - transform.position;
       var angle = Mathf.Atan2(move.y, move.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(0, 0, angle);

        transform.Translate(speed, 0, 0); 
    }
}

/*
 * Removes this object as soon as a collider tagged Player enters its trigger.
 */
using UnityEngine;

public class Got : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D collision)
    {
        switch (collision.tag)
        {
            case "Player":
                Destroy(gameObject);
                break;
        }
    }
}

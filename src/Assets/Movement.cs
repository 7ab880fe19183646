/*
 * Controls the player character: jumping in Update, running and facing in physics steps, and
 * trigger contacts for landing, death and pickups. A jumping flag links them; a jump sets it, and
 * only entering a Ground trigger clears it. A count of collected presents changes the background
 * music twice and finally loads the ending scene.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public class Movement : MonoBehaviour
{
    public float speed;
    public float jump;
    public Rigidbody2D player;
    public Animator animator;
    public AudioClip Music1;
    public AudioClip Music2;
    public AudioClip Music3;
    public GameObject Speaker;

    /// <summary>
    /// This flag also blocks further jumps until the player touches Ground, so there is no mid-air
    /// jump.
    /// </summary>
    bool jumping = false;
    int collectibles = 0;

    void Start()
    {
        Speaker.GetComponent<AudioSource>().clip = Music1;
        Speaker.GetComponent<AudioSource>().Play();
    }

    void Update()
    {
        if (jumping)
            animator.SetBool("jump", true);
        else
            animator.SetBool("jump", false);

        if (Input.GetButtonDown("Fire2") && jumping == false)
        {
            // Sets vertical speed directly, scaled by the fixed step; with jump 500 and a 0.02 s
            // step the upward speed is 10.
            player.velocity = new Vector2(player.velocity.x, jump * Time.fixedDeltaTime);
            jumping = true;
        }
    }



    void FixedUpdate()
    {
        Vector3 scale = transform.localScale;

        switch (Input.GetAxisRaw("Horizontal"))
        {
            case 1:
                animator.SetFloat("speed", 1); 
                // Facing comes from the sign of scale x. When it disagrees with the input, this
                // step only flips the sprite, so motion starts on the next step.
                switch (transform.localScale.x)
                {
                    case 1:
                        player.velocity = new Vector2(speed * Time.fixedDeltaTime, player.velocity.y);
                        break;
                    case -1:
                        scale.x *= -1;
                        transform.localScale = scale;
                        break;
                }
                break;
            case -1:
                animator.SetFloat("speed", 1);
                switch (transform.localScale.x)
                {
                    case 1:
                        scale.x *= -1;
                        transform.localScale = scale;
                        break;
                    case -1:
                        player.velocity = new Vector2(-speed * Time.fixedDeltaTime, player.velocity.y);
                        break;
                }
                break;
            case 0:
                animator.SetFloat("speed", 0);
                // With no input, horizontal speed stops at once while vertical speed is kept for
                // falling and jumping.
                player.velocity = new Vector2(0, player.velocity.y);
                break;
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        switch(collision.tag)
        {
            case "Ground":
                jumping = false; 
                break;
            case "Enemy":
                SceneManager.LoadScene("Scenes/MainMenu");
                break;
            case "Present":
                // Checked before the increment, so the 11th present switches to Music2, the 21st
                // to Music3 and the 32nd loads the ending.
                switch(collectibles)
                {
                    case 10:
                        Speaker.GetComponent<AudioSource>().clip = Music2;
                        Speaker.GetComponent<AudioSource>().Play();
                        break;

                    case 20:
                        Speaker.GetComponent<AudioSource>().clip = Music3;
                        Speaker.GetComponent<AudioSource>().Play();
                        break;

                    case 31:
                        SceneManager.LoadScene("Scenes/Ending");
                        break;


                }


                collectibles += 1; 
                break;
        }
    }

}

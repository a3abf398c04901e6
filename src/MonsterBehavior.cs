/*
 * Shared monster logic: subclasses call StartData from Start and, once foundCC is set, call
 * AngerAlertControl, AttackControl, BehaviorControl, Dead and TurnAround each frame, overriding
 * LaunchAnAttack for their own attack. AngerAlertControl refreshes the squared distance and offset
 * to the player that the later steps read. Anger widens the alert radius, and alert decides
 * between chasing and wandering. Damage lowers hp, and Dead spawns soal objects and destroys the
 * monster once hp reaches zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MonsterBehavior : MonoBehaviour
{

    public ControlCenter ControlCenter;
    /// <summary>
    /// Stays false until OnTriggerStay2D meets a ControlCenter-tagged collider; subclasses skip
    /// their per-frame steps until then, since several of them read ControlCenter.
    /// </summary>
    protected bool foundCC = false;
    public GameObject soal;//soul
    public Animator an;
    public Rigidbody2D rd;
    public int hp;
    public int max_hp;
    public float speed;
    public Face face;//face
    protected Transform myTransform;
    protected SpriteRenderer spr;
    protected Color original_color;
    public enum Face {Right, Left}
    //monstorBehavior
    public float dis;//與玩家距離
    public bool alert;
    public Vector2 player_position;
    public int attrandom;
    public double anger = 10d;
    public float atttime;
    public float immobile_timer;
    /// <summary>
    /// Reads flipX so face matches TurnAround's convention, staggers the first move and attack with
    /// 1-2 s random timers, and adds a random impulse of up to ±6 per axis.
    /// </summary>
    protected virtual void StartData(int H, float S)//HP Speed
    {
        an = gameObject.GetComponent<Animator>();
        spr = transform.GetComponent<SpriteRenderer>();
        if (spr.flipX) { face = Face.Right; }
        else {face = Face.Left; }
        myTransform = transform;
        rd = gameObject.GetComponent<Rigidbody2D>();
        original_color = gameObject.GetComponent<SpriteRenderer>().color;
        max_hp = hp = H;
        speed = S;
        immobile_timer = Random.Range(1f, 2f);
        atttime = Random.Range(1f, 2f);
        rd.AddForce((new Vector2(Random.Range(-3f, 3f), Random.Range(-3f, 3f))) * 2, ForceMode2D.Impulse);
    }
    protected virtual void AngerAlertControl()
    {
        dis = (transform.position - ControlCenter.PlayerTransform.position).sqrMagnitude;
        player_position = new Vector2(ControlCenter.PlayerTransform.position.x - transform.position.x, ControlCenter.PlayerTransform.position.y - transform.position.y);
        // Anger decays per frame, not per second: 0.1 while not alert, 0.02 while alert, stopping
        // once it is no longer positive.
        if (anger > 0 && !alert) {
            anger -= 0.1;
        }
        if (anger > 0 && alert) {
            anger -= 0.02;
        }
        // dis is squared, so 350 is about 18.7 units. Example: anger 4 and dis 220 fail every
        // check down to dis <= 50, so alert becomes false.
        if (anger >= 10 && dis <= 350f) { alert = true; }
        else if(anger >= 7 && dis <= 300f) { alert = true; }
        else if (anger >= 5 && dis <= 250f) { alert = true; }
        else if (anger >= 3 && dis <= 200f) { alert = true; }
        else if (anger >= 2 && dis <= 150f) { alert = true; }
        else if (dis <= 50f) { alert = true; }
        else alert = false;



    }

    protected virtual void BehaviorControl()
    {
        // Picks a new move every 1 s. When alert, values 1..10 give 10% stop, 10% wander at speed
        // 3 and 80% chase at speed; otherwise it is a 50/50 wander or stop.
        immobile_timer -= Time.deltaTime;
        if (immobile_timer < 0)
        {
            if (alert)
            {
                int behavior = Random.Range(1, 11);
                if (behavior == 1)
                {
                    an.SetBool("run", false);
                    rd.velocity = new Vector2(0, 0);
                    
                }
                else if (behavior == 2)
                {
                    an.SetBool("run", true);
                    var direction = new Vector2(Random.Range(-1f, 1f), Random.Range(-1f, 1f));
                    rd.velocity = (direction.normalized) * 3;
                    //randmon
                }
                else
                {
                    an.SetBool("run", true);
                    rd.velocity = (player_position.normalized) * speed;
                }
                immobile_timer = 1f;
            }
            else
            {
                if (Random.Range(1, 11) > 5)
                {
                    an.SetBool("run", true);
                    var direction = new Vector2(Random.Range(-1f, 1f), Random.Range(-1f, 1f));
                    rd.velocity = (direction.normalized) * 3;
                }
                else {
                    an.SetBool("run", false);
                    rd.velocity = new Vector2(0, 0);
                }
                
                immobile_timer = 1f;
            }
        }
        
    }
    protected virtual void LaunchAnAttack()
    {
    }
    protected virtual void AttackControl()
    {
        atttime -= Time.deltaTime;
        if (alert)
        {
            if (atttime <= 0)
            {
                attrandom = Random.Range(1, 11);
                if (attrandom <= 5)
                {
                    // Holds off BehaviorControl for 2 s so the attack's motion is not replaced;
                    // when no attack is rolled, the next try comes after 1.5 s instead of 3.
                    immobile_timer = 2f;
                    atttime = 3f;
                    LaunchAnAttack();
                    an.SetBool("att", true);
                }
                else {
                    atttime = 1.5f;
                }

            }
        }
    }

    protected void TurnAround()
    {
        // flipX false means facing left, the same convention StartData uses; a monster level with
        // the player faces left.
        if(myTransform.position.x >= ControlCenter.PlayerTransform.position.x) {
            spr.flipX = false;
            face = Face.Left;
        }
        else {
            spr.flipX = true;
            face = Face.Right;
        }
    }

    protected virtual IEnumerator Hurt_effect(int damage)
    {

        an.SetBool("hurt", true);
        // hp drops at once; only the hurt animation flag waits 0.3 s.
        hp -= damage;
        yield return new WaitForSeconds(0.3f);
        an.SetBool("hurt", false);
    }

    protected virtual void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "playerSkill_A")
        {
            // Full anger gives the widest alert radius, and the knockback impulse is the vector
            // from the skill to the monster, so it grows with the distance between their centres.
            anger = 10;
            StartCoroutine(Hurt_effect(1));
            rd.AddForce((new Vector2(myTransform.position.x - col.transform.position.x, myTransform.position.y - col.transform.position.y)) * 1, ForceMode2D.Impulse);
        }
        if (col.gameObject.tag == "cleaner")
        {
            // The subclass's call to Dead then destroys it and drops its soal objects.
            hp = 0;
        }
    }
    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "ControlCenter")
        {
            ControlCenter = col.gameObject.GetComponent<ControlCenter>();
            foundCC = true;
        }
    }

    protected void Dead(int n)
    {
        if (hp <= 0)
        {
            for (int i = 0; i < n; i++) {
                Instantiate(soal, transform.position, Quaternion.identity);
            }
            Destroy(gameObject);
        }

    }
}

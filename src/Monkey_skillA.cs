/*
 * A projectile that aims at the player when it enters a ControlCenter-tagged trigger, flying at
 * speed 15 with up to ±1.5 units of random error per axis. Touching a Player, wall or
 * playerSkill_A object starts the touch animation and sets boom; otherwise the 3 s fuse sets it.
 * Once boom is set, Update holds it still and destroys it after boomtime's 0.3 s.
 */
using UnityEngine;

public class Monkey_skillA : MonoBehaviour
{
    public ControlCenter ControlCenter;
    public float timer = 3;
    public float boomtime = 0.3f;
    public Rigidbody2D rd;
    public Animator an;
    private bool boom;
    private Vector2 attack_direction;
    public float speed = 15f;
    void Start()
    {
        rd = gameObject.GetComponent<Rigidbody2D>();
        an = gameObject.GetComponent<Animator>();
    }
    /// <summary>
    /// Sets z rotation to the direction's angle minus 45 degrees, with the x&lt;0 branch adding 180
    /// to Atan's -90..90 range. Example: (1, 1) gives 45 - 45 = 0, and (0, -1) gives 225.
    /// </summary>
    private void Toface()
    {
        if (attack_direction.x > 0)
        {

            transform.rotation = Quaternion.Euler(0, 0, -45 + Mathf.Atan(attack_direction.y / attack_direction.x) * 180 / Mathf.PI);
        }
        else if (attack_direction.x == 0 && attack_direction.y >= 0)
        {

            transform.rotation = Quaternion.Euler(0, 0, 45);

        }
        else if (attack_direction.x == 0 && attack_direction.y < 0)
        {

            transform.rotation = Quaternion.Euler(0, 0, 225);

        }
        else
        {

            transform.rotation = Quaternion.Euler(0, 0, 135 + Mathf.Atan(attack_direction.y / attack_direction.x) * 180 / Mathf.PI);

        }
    }
    void Update()
    {
        timer -= Time.deltaTime;
        if (boom)
        {
            boomtime -= Time.deltaTime;

            rd.velocity = new Vector2(0, 0);
        }
        if (timer <= 0)
        {
            boom = true;
        }
        if (boomtime <= 0)
        {
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player" || col.gameObject.tag == "wall" || col.gameObject.tag == "playerSkill_A")
        {
            an.SetBool("touch", true);
            boom = true;
        }
        if (col.gameObject.tag == "ControlCenter")
        {
            ControlCenter = col.gameObject.GetComponent<ControlCenter>();
            attack_direction = new Vector2(ControlCenter.PlayerTransform.position.x - transform.position.x + Random.Range(-1.5f, 1.5f), ControlCenter.PlayerTransform.position.y - transform.position.y + Random.Range(-1.5f, 1.5f));
            rd.velocity = (attack_direction.normalized) * speed;
            Toface();
        }
    }

}

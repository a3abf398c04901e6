/*
 * A projectile that, on entering a ControlCenter-tagged trigger, flies toward the player with a
 * random aim error. It pins any overlapping Player-tagged object to itself and is destroyed on
 * touching a wall. Update runs its two timers in sequence: when the 3 s fuse ends, boom is set,
 * the bomb stops, and after boomtime's 0.3 s it is destroyed.
 */
using UnityEngine;

public class Bom : MonoBehaviour
{
    public ControlCenter ControlCenter;
    public Rigidbody2D rd;
    public Animator an;
    public float speed = 20;
    /// <summary>
    /// Offset from the bomb to the player, set once on the ControlCenter trigger and read by both
    /// the aiming step and Toface.
    /// </summary>
    private Vector2 attack_direction;
    public float timer = 3;
    public float boomtime = 0.3f;
    private bool boom;

    void Start()
    {
        rd = gameObject.GetComponent<Rigidbody2D>();
        an = gameObject.GetComponent<Animator>();
    }

    void Update()
    {
        timer -= Time.deltaTime;
        if (boom) {
            boomtime -= Time.deltaTime;
            rd.velocity = new Vector2 (0,0);
        }
        if (timer <= 0) {
            boom = true;
        }
        if (boomtime <= 0) {
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// Sets z rotation to the direction's angle minus 45 degrees; Atan only covers -90..90, so the
    /// x&lt;0 branch adds 180 (135 = 180 - 45). Example: (-1, 1) gives atan(-1) = -45, so 135 - 45
    /// = 90.
    /// </summary>
    private void Toface() {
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

            transform.rotation = Quaternion.Euler(0, 0, 135+Mathf.Atan(attack_direction.y / attack_direction.x) * 180 / Mathf.PI);

        }
    }
    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player") {
            // Runs every physics step while they overlap, so the player follows the bomb until it
            // is destroyed.
            col.transform.position = transform.position;
        }
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "wall")
        {
            Destroy(gameObject);
        }
        if (col.gameObject.tag == "ControlCenter") {
            ControlCenter = col.gameObject.GetComponent<ControlCenter>();
            // Each axis gets up to ±1.5 units of random error, so bombs released together spread
            // out.
            attack_direction = new Vector2(ControlCenter.PlayerTransform.position.x - transform.position.x + Random.Range(-1.5f, 1.5f), ControlCenter.PlayerTransform.position.y - transform.position.y + Random.Range(-1.5f, 1.5f));
            rd.velocity = (attack_direction.normalized) * speed;
            Toface();
        }

    }
}

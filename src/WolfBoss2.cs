/*
 * The boss has 30 hp, is always alert, and has a health bar, a periodic shield and three random
 * attacks. Each Update holds any dash velocity first, then runs the shield cycle, refreshes the
 * bar and updates the player offset. It attacks only while unshielded, then runs the shared
 * movement, death and facing steps. While the shield is up, playerSkill_A hits heal it by 2
 * instead of hurting it, and death drops ten soal objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WolfBoss2 : MonsterBehavior
{
    public GameObject Hp_bar;
    public GameObject army;
    public GameObject bom;
    public GameObject protect;
    private Color protect_original_color;
    /// <summary>
    /// The bar's starting x scale, read in Start and treated as full health.
    /// </summary>
    private float hpbar_max;
    private bool isProtect = false;
    private float protect_CD = 6;
    private float isProtect_timer = 4;
    private float Attacking_timer = 0.5f;
    private bool Attacking;
    private Vector2 attack_direction;
    /// <summary>
    /// Scales the bar to hp/max_hp of its full width; e.g. 15 of 30 hp with a full width of 4 gives
    /// 2. Out-of-range hp is clamped instead, and the bar catches up on the next frame.
    /// </summary>
    void Hp()
    {
        if (hp >= 0 && hp <= max_hp)
        {
            Hp_bar.transform.localScale = new Vector2((float)hp / max_hp * hpbar_max, Hp_bar.transform.localScale.y);
        }
        else if (hp >= max_hp) { hp = max_hp; }
        else if (hp <= 0) { hp = 0; }
    }

    private void Skill_summon()
    {
        // Int Random.Range excludes its maximum, so 2 or 3 minions spawn within 3 units of the
        // boss on each axis.
        int count = Random.Range(2, 4);
        for (int i = 0; i < count; i++)
        {

            Vector2 armypos = new Vector2(transform.position.x + Random.Range(-3f, 3f), transform.position.y + Random.Range(-3f, 3f));
            Instantiate(army, armypos, Quaternion.identity);
        }
    }
    private void Skill_bom()
    {
        StartCoroutine(bomatt());

    }
    /// <summary>
    /// Drops five bom objects at the boss's current position 0.3 s apart, then clears att after
    /// about 1.2 s.
    /// </summary>
    IEnumerator bomatt()
    {
        Instantiate(bom, transform.position, Quaternion.identity);
        yield return new WaitForSeconds(0.3f);
        Instantiate(bom, transform.position, Quaternion.identity);
        yield return new WaitForSeconds(0.3f);
        Instantiate(bom, transform.position, Quaternion.identity);
        yield return new WaitForSeconds(0.3f);
        Instantiate(bom, transform.position, Quaternion.identity);
        yield return new WaitForSeconds(0.3f);
        Instantiate(bom, transform.position, Quaternion.identity);
        an.SetBool("att", false);
    }
    private void Skill_protect()
    {

        // The 6 s cooldown only counts while unshielded; when it expires, minions are summoned and
        // the shield runs for 4 s, after which the cooldown restarts.
        if (!isProtect)
        {
            protect_CD -= Time.deltaTime;
            if (protect_CD <= 0)
            {
                an.SetBool("protect", true);
                Skill_summon();
                isProtect = true;
            }
        }
        if (isProtect)
        {
            isProtect_timer -= Time.deltaTime;
            protect.SetActive(true);
            if (isProtect_timer <= 0)
            {
                an.SetBool("protect", false);
                isProtect = false;
                protect_CD = 6f;
            }
        }
        else
        {
            // Resetting on every unshielded frame gives each shield a full 4 s.
            isProtect_timer = 4;
            protect.SetActive(false);
        }
    }
    private void Skill_dash()
    {
        Attacking = true;
        // A dash at speed 50 for Attacking_timer seconds, held by Update.
        attack_direction = (player_position.normalized) * 50;
        rd.velocity = attack_direction;
    }
    protected override void AngerAlertControl()
    {
        // Always alert, unlike the base class, so anger plays no part and the boss acts whenever
        // atttime runs out.
        alert = true;
        dis = (transform.position - ControlCenter.PlayerTransform.position).sqrMagnitude;
        player_position = new Vector2(ControlCenter.PlayerTransform.position.x - transform.position.x, ControlCenter.PlayerTransform.position.y - transform.position.y);

    }
    protected override void OnTriggerEnter2D(Collider2D col)
    {
        if (isProtect)
        {
            if (col.gameObject.tag == "playerSkill_A")
            {
                // Protect_effect adds hp, so shielded hits heal by 2, with Hp() clamping the total
                // to max_hp.
                StartCoroutine(Protect_effect(2));
            }
        }
        else
        {
            if (col.gameObject.tag == "playerSkill_A")
            {
                StartCoroutine(Hurt_effect(1));
                rd.AddForce((new Vector2(transform.position.x - col.transform.position.x, transform.position.y - col.transform.position.y)) * 1, ForceMode2D.Impulse);
            }
        }
        if (col.gameObject.tag == "cleaner")
        {
            hp = 0;
        }
    }
    protected override void AttackControl()
    {
        atttime -= Time.deltaTime;
        if (alert)
        {
            if (atttime <= 0)
            {
                attrandom = Random.Range(1, 11);
                // Acts on 80% of rolls: of values 1..10, 1-6 dash, 7-8 summon and 9-10 fire the
                // bomb volley; the next roll comes after 1.5 s, or after 1 s when it does not act.
                if (attrandom <= 8)
                {
                    int skill = Random.Range(1, 11);
                    if (skill <= 6)
                    {
                        Skill_dash();
                    }
                    else if (skill <= 8)
                    {
                        Skill_summon();
                    }
                    else if (skill <= 10)
                    {
                        an.SetBool("att", true);
                        Skill_bom();

                    }
                    atttime = 1.5f;
                }
                else
                {
                    atttime = 1f;
                }

            }
        }
    }
    IEnumerator Protect_effect(int damage)
    {
        protect.GetComponent<SpriteRenderer>().color = new Color(0f, 255f, 0f, 0.5f);
        hp += damage;
        yield return new WaitForSeconds(0.1f);
        protect.GetComponent<SpriteRenderer>().color = protect_original_color;
    }

    void Start()
    {
        // Saved so Protect_effect can restore the shield's colour after its 0.1 s tint.
        protect_original_color = protect.GetComponent<SpriteRenderer>().color;
        StartData(30, 3f);
        hpbar_max = Hp_bar.transform.localScale.x;
    }

    void Update()
    {
        if (foundCC)
        {
            if (Attacking)
            {
                Attacking_timer -= Time.deltaTime;
                // Re-applied every frame until Attacking_timer runs out, since BehaviorControl
                // later in this Update can also set the velocity.
                rd.velocity = attack_direction;
                if (Attacking_timer <= 0)
                {
                    Attacking = false;
                    Attacking_timer = 0.5f;
                    rd.velocity = new Vector2(0, 0);
                }
            }
            Skill_protect();
            Hp();
            AngerAlertControl();
            // No attacks while shielded, and atttime stays frozen because only AttackControl
            // counts it down.
            if (!isProtect) { AttackControl(); }
            BehaviorControl();
            Dead(10);
            TurnAround();

        }
    }
}

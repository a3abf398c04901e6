/*
 * A monster with 3 hp and speed 3 whose attack is a 0.5 s straight dash toward the player at speed
 * 40; it drops one soal on death.
 */
using UnityEngine;

public class Hog : MonsterBehavior
{
    private float Attacking_timer = 0.5f;
    private bool Attacking;
    private Vector3 attack_direction;

    void Start()
    {
        StartData(3, 3f);
    }
    protected override void LaunchAnAttack() {
        Attacking = true;
        attack_direction = player_position.normalized * 40;
        rd.velocity = attack_direction;

    }
    void Update()
    {
        if (foundCC)
        {
            if (Attacking)
            {
                Attacking_timer -= Time.deltaTime;
                // Re-applied every frame so the dash holds its velocity until Attacking_timer runs
                // out, after which the timer resets to 0.5 for the next dash.
                rd.velocity = attack_direction;
                if (Attacking_timer <= 0)
                {
                    an.SetBool("att", false);
                    Attacking = false;
                    Attacking_timer = 0.5f;
                    rd.velocity = new Vector2(0, 0);
                }
            }
            AngerAlertControl();
            AttackControl();
            BehaviorControl();
            Dead(1);
            TurnAround();
        }
    }

}

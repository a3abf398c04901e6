/*
 * A monster with 3 hp and speed 3 that attacks by pushing itself toward the player with a force of
 * 1000, clears the att flag 0.3 s later, and drops one soal on death.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Wolf : MonsterBehavior
{
    void Start()
    {
        StartData(3, 3f);
    }
    protected override void LaunchAnAttack()
    {
        // Sets immobile_timer before AttackControl does, to the same 2 s.
        immobile_timer = 2f;
        rd.AddForce(player_position.normalized*1000);
        StartCoroutine(AttClose());
    }
    IEnumerator AttClose()
    {
        yield return new WaitForSeconds(0.3f);
        an.SetBool("att", false);
    }


    void Update()
    {
        if (foundCC)
        {
            AngerAlertControl();
            AttackControl();
            BehaviorControl();
            Dead(1);
            TurnAround();
        }
    }
}

/*
 * A monster with 2 hp and speed 1.5 that attacks by spawning three skillA objects one unit out on
 * the side it faces, and drops one soal on death.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Monkey : MonsterBehavior
{
    public GameObject skillA;

    void Start()
    {
        StartData(2, 1.5f);
    }
    protected override void LaunchAnAttack()
    {
        Vector3 scpos;
        if (face == Face.Left)
        {
            scpos = new Vector2(transform.position.x - 1f, transform.position.y);
        }
        else
        {
            scpos = new Vector2(transform.position.x + 1f, transform.position.y);

        }
        Instantiate(skillA, scpos, Quaternion.identity);
        Instantiate(skillA, scpos, Quaternion.identity);
        Instantiate(skillA, scpos, Quaternion.identity);
        StartCoroutine(AttClose());

    }
    /// <summary>
    /// AttackControl sets att true right after LaunchAnAttack returns; this clears it 0.3 s later.
    /// </summary>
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

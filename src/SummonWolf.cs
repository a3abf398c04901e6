/*
 * A monster with 1 hp and speed 2 whose attack spawns five skillA objects one unit out on the side
 * it faces; Dead(0) means it drops no soal.
 */
using UnityEngine;

public class SummonWolf : MonsterBehavior
{
    public GameObject skillA;
    void Start()
    {

        StartData(1, 2f);

    }


    protected override void LaunchAnAttack()
    {
        
        Vector3 scpos;
        if (face == Face.Left) { scpos = new Vector2(transform.position.x - 1f, transform.position.y); }
        else { scpos = new Vector2(transform.position.x + 1f, transform.position.y); }
        Instantiate(skillA, scpos, Quaternion.identity);
        Instantiate(skillA, scpos, Quaternion.identity);
        Instantiate(skillA, scpos, Quaternion.identity);
        Instantiate(skillA, scpos, Quaternion.identity);
        Instantiate(skillA, scpos, Quaternion.identity);
    }



    void Update()
    {
        // Until the inherited trigger check sets foundCC, the wolf only drifts from its StartData
        // impulse.
        if (foundCC)
        {
            AngerAlertControl();
            AttackControl();
            BehaviorControl();
            Dead(0);
            TurnAround();
        }
    }
}

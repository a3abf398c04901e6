/*
 * Runs the waves of the game from the soul count in ControlCenter. When a round is flagged as
 * started, the current count selects one of three things: a timed series of monster waves, a
 * delayed wolf boss spawn, or a single cleaner at this object's position. round_start is cleared
 * as each one starts. Monsters appear at one of four marker objects picked at random. Their kind
 * is weighted 3:3:1 across monsterA, monsterB and monsterC.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Summon_block : MonoBehaviour
{
    public ControlCenter ControlCenter;
    public GameObject A;
    public GameObject B;
    public GameObject C;
    public GameObject D;
    public GameObject monsterA;
    public GameObject monsterB;
    public GameObject monsterC;
    public GameObject WolfBoss;
    public GameObject cleaner;

    void Summon(int count)
    {   //總共召喚的怪
        for(int n=0;n<count;n++)
        {   
            // Random.Range with integers excludes the maximum, so this yields 1 to 4, one per
            // spawn marker.
            int point=Random.Range(1,5); // 四個地點隨機 公式常式注意(min=1;max=n(你想要的隨機定義域);(1=1)&(x<n+1))
            // Yields 1 to 7: values 1 to 3 give monsterA, 4 to 6 give monsterB and 7 gives
            // monsterC, so C has a 1 in 7 chance.
            int kind=Random.Range(1,8);//     switch的隨機範圍顯示號決定在分配怪物數量
            Vector2 spawn=new Vector2(0,0);
            // Default prefab, kept if no case matches.
            GameObject monster=monsterA;
            switch(point)
            {
                case 1:
                        spawn=new Vector2(A.transform.position.x,A.transform.position.y);
                        break;
                case 2:
                        spawn=new Vector2(B.transform.position.x,B.transform.position.y);
                        break;
                case 3:
                        spawn=new Vector2(C.transform.position.x,C.transform.position.y);
                        break;  
                case 4:
                        spawn=new Vector2(D.transform.position.x,D.transform.position.y);
                        break;  
            }
            switch(kind)
            {        
                case 1:
                        monster=monsterA;
                        break;  
                case 2:
                        monster=monsterA;
                        break;
                case 3:
                        monster=monsterA;
                        break;
                case 4:
                        monster=monsterB;
                        break;
                case 5:
                        monster=monsterB;
                        break;  
                case 6:
                        monster=monsterB;
                        break;
                case 7:
                        monster=monsterC;
                        break;
            }
            Instantiate(monster,spawn,Quaternion.identity);
        }
    }
    void Update()
    {
        // round_start is cleared in each case, so a round is launched once rather than on every
        // frame while the soul count matches.
        if(ControlCenter.start==true&&ControlCenter.round_start==true)
        {
            // Only exact counts launch anything; any other value leaves the round flag set and
            // waits.
            switch(ControlCenter.soul)
            {
                case 0:
                        // time(3) spawns 2 waves of 5, which is 10 monsters. time(4) spawns 15 and
                        // time(5) spawns 20.
                        StartCoroutine(time(3));
                        ControlCenter.round_start=false;
                        break;
                case 10:
                        StartCoroutine(time(4));
                        ControlCenter.round_start=false;
                        break;
                case 25:
                        StartCoroutine(time(5));
                        ControlCenter.round_start=false;
                        break;
                case 45:
                        StartCoroutine(wolf());
                        ControlCenter.round_start=false;
                        break;
                case 55:
                        // The cleaner appears at this spawner's own position rather than at a
                        // marker.
                        Instantiate(cleaner,gameObject.transform.position,Quaternion.identity);
                        ControlCenter.round_start=false;
                        break;
            }
        }
    }
    IEnumerator time(int z)
    {
        // The loop runs z-1 times, each after a 3-second wait.
        for(int m=1;m<z;m++){
            yield return new WaitForSeconds(3);
            // Checked after each wait, so a wave is skipped if the round stopped in the meantime.
            if(ControlCenter.start==true){
                Summon(5);
            }
        }
    }
    IEnumerator wolf()
    {
        Vector2 summon_position=new Vector2(0,0);
        // The boss marker is chosen before the 3-second delay, using the same 1 to 4 mapping as
        // Summon.
        switch(Random.Range(1,5))
            {
                case 1:
                        summon_position=new Vector2(A.transform.position.x,A.transform.position.y);
                        break;
                case 2:
                        summon_position=new Vector2(B.transform.position.x,B.transform.position.y);
                        break;
                case 3:
                        summon_position=new Vector2(C.transform.position.x,C.transform.position.y);
                        break;  
                case 4:
                        summon_position=new Vector2(D.transform.position.x,D.transform.position.y);
                        break;  
            }
        yield return new WaitForSeconds(3);
        if(ControlCenter.start==true){
        Instantiate(WolfBoss,summon_position,Quaternion.identity);
        }
    }
}

/*
 * A sweeper that destroys itself after 1 s; only instances flagged isCleanerMaster delete
 * monster-tagged objects entering their trigger, while MonsterBehavior zeroes hp on cleaner-tagged
 * contact.
 */
using UnityEngine;

public class Cleaner : MonoBehaviour
{
    private float timer;
    public bool isCleanerMaster;
    void Start()
    {
        timer = 1f;
    }

    void Update()
    {

        timer -= Time.deltaTime;
        if (timer < 0)
        {
            Destroy(gameObject);
        }
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (isCleanerMaster)
        {
            if (col.gameObject.tag == "monster")
            {
                Destroy(col.gameObject);
            }
        }
    }
}

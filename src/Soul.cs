/*
 * Spawns as a pickup with a random kick, then homes in on the player held by ControlCenter. It
 * disappears when it touches the Player-tagged collider.
 */
using UnityEngine;

public class Soul : MonoBehaviour
{
    public Rigidbody2D rd;
    public Transform tr;
    public ControlCenter ControlCenter;
    float timer=0.2f;
    Vector2 player_position;
    float x,y;
    void Start()
    {
        rd=gameObject.GetComponent<Rigidbody2D>();
        tr=gameObject.GetComponent<Transform>();
        x=Random.Range(-3f,3f);
        y=Random.Range(-3f,3f);
        // Each axis of the impulse is random in -3..3.
        rd.AddForce(new Vector2(x,y),ForceMode2D.Impulse);
    }
    void Update()
    {
        timer-=Time.deltaTime;
        if(timer<0){
            player_position=new Vector2(ControlCenter.PlayerTransform.position.x-transform.position.x,ControlCenter.PlayerTransform.position.y-transform.position.y);
            // Speed scales with distance: a soul 2 units away moves at 20 units per second,
            // slowing as it closes in.
            rd.velocity=player_position*10;
            }
        }
    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag=="Player")
        {
            Destroy(gameObject);
        }
    }
    void OnTriggerStay2D(Collider2D col)
    {
        if(col.gameObject.tag=="ControlCenter")
        {
            // The ControlCenter reference is taken from whatever ControlCenter-tagged trigger the
            // soul overlaps.
            ControlCenter=col.gameObject.GetComponent<ControlCenter>();
        }
    }
}

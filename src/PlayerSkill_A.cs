/*
 * Moves a player shot in a straight line at the aim stored in New_player.skillA_direction and
 * rotates it to match. It explodes after 3 seconds or on touching a monster or wall. It then stops
 * for boomtime before it is destroyed.
 */
using UnityEngine;

public class PlayerSkill_A : MonoBehaviour
{
    //方向靠New_player那邊給的,速度用speed   s=vt
    public float timer=3;
    public float boomtime=0.1f;
    public float speed=25;
    public Rigidbody2D rd;
    public Animator an;
    public New_player Player;
    bool boom=false;
    void Start()
    {
        rd=gameObject.GetComponent<Rigidbody2D>();
        an=gameObject.GetComponent<Animator>();
        // The direction is normalized in Launch_SkillA, so speed is the actual speed, 25 units per
        // second.
        rd.velocity=New_player.skillA_direction*speed;
        TofaceMouse();
    }
    
    void TofaceMouse()
    {
        if(New_player.skillA_direction.x>0){   //處理方向的一堆陰間除以0和負數的地方
            // Converts the direction to degrees. Example: (0.6, 0.8) gives atan(1.333), about
            // 53.1°. For negative x, 180 is added, so (-1, 0) gives 180°.
            transform.rotation=Quaternion.Euler(0,0, Mathf.Atan(New_player.skillA_direction.y/New_player.skillA_direction.x)*180/Mathf.PI);
        }else if(New_player.skillA_direction.x==0&&New_player.skillA_direction.y>=0){
            transform.rotation=Quaternion.Euler(0,0, 90);
        }else if(New_player.skillA_direction.x==0&&New_player.skillA_direction.y<0){
            transform.rotation=Quaternion.Euler(0,0,270);
        }else{
            transform.rotation=Quaternion.Euler(0,0,180+Mathf.Atan(New_player.skillA_direction.y/New_player.skillA_direction.x)*180/Mathf.PI);
        }
    }
    void Update()
    {
        timer-=Time.deltaTime;
        // Once exploding, the shot is held still every frame while boomtime runs down.
        if(boom==true){
            boomtime-=Time.deltaTime;
            rd.velocity=new Vector2(0,0);
        }
        if(timer<=0){
            boom=true;
        }
        if(boomtime<=0){
            Destroy(gameObject);
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag=="monster"||col.gameObject.tag=="wall")
        {
            an.SetBool("touch",true);
            boom=true;
        }
    }
}

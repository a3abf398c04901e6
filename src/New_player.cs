/*
 * Drives the player character: each frame it resizes the health and special-cooldown bars, then,
 * while ControlCenter.start is true, runs a small state machine over the mode enum. In normal mode
 * it reads keyboard movement, turns the sprite toward the mouse and handles the two skills. In
 * victory and die modes it stops the body and turns its collider into a trigger. Collisions with
 * tagged objects change hp, ControlCenter.soul and the cooldowns. The static skillA_direction
 * passes the aim of each shot to the PlayerSkill_A instance spawned with it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class New_player : MonoBehaviour
{
    public ControlCenter ControlCenter;
    public Rigidbody2D rd;
    public Animator an;
    public Transform tr;
    /// <summary>
    /// Read from the SpriteRenderer in Start; nothing in this class uses it afterwards.
    /// </summary>
    Color original_color;
    public GameObject skillA;
    /// <summary>
    /// Counts down to below zero; a new shot is only allowed once it goes negative.
    /// </summary>
    float skillA_CD=0f;
    /// <summary>
    /// Static, so the PlayerSkill_A created in Launch_SkillA can read the aim in its own Start.
    /// </summary>
    public static Vector2 skillA_direction;
    float skillZ_CD=0f;
    public GameObject heal_effect;

    public GameObject Hp_bar;
    /// <summary>
    /// Bar width at full health, taken from the bar's starting x scale in Start.
    /// </summary>
    float hpbar_max;
    public int hp;
    public int max_hp;
    public GameObject skillZ_CD_bar;
    /// <summary>
    /// Bar width for a fully recharged special, also taken from the starting x scale.
    /// </summary>
    float skillZCDbar_max;
    public float max_skillZ_CD;
    bool left=false;
    /// <summary>
    /// True for the 0.2 s that Hurt_effect runs.
    /// </summary>
    bool hurt=false;
    //boss控制
    public mode playermode;
    
    //受傷
    IEnumerator Hurt_effect(int damage)
    {
        hurt=true;
        an.SetBool("hurt",true);
        // hp may drop below zero here; Hp_bar_Control clamps it to 0 on the next frame.
        hp-=damage;
        yield return new WaitForSeconds(0.2f);
        hurt=false;
        an.SetBool("hurt",false);
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        // Hits are processed when the player is not already hurt, or whenever the round has
        // started.
        if(hurt==false||ControlCenter.start==true){
            if (col.gameObject.tag == "soul") {
            ControlCenter.soul++;
            }
            if (col.gameObject.tag == "monster")
            {
                StartCoroutine(Hurt_effect(1));
                }
            if (col.gameObject.tag == "cleaner")
            {
                    // Restores full health and clears both cooldowns at once.
                    hp=10;
                    skillA_CD=0;
                    skillZ_CD=0;
                }
            }
        }
    void OnCollisionEnter2D(Collision2D col)
    {
        if(hurt==false||ControlCenter.start==true){
            if (col.gameObject.tag == "monster")
            {
                StartCoroutine(Hurt_effect(1));
            }
        }
    }

    void Start()
    {
        original_color=gameObject.GetComponent<SpriteRenderer>().color;
        hpbar_max=Hp_bar.transform.localScale.x;
        skillZCDbar_max=skillZ_CD_bar.transform.localScale.x;
        rd=gameObject.GetComponent<Rigidbody2D>();
        an=gameObject.GetComponent<Animator>();
        tr=gameObject.GetComponent<Transform>();
        max_hp=10;
        hp=10;
        max_skillZ_CD=5;
        playermode=mode.normal;
        // Input and the state machine stay idle until start is set true elsewhere.
        ControlCenter.start=false;
        gameObject.GetComponent<Collider2D>().isTrigger=false;
    }
    //移動
    void move()
    {
        if(Input.GetKey(KeyCode.A)||Input.GetKey(KeyCode.LeftArrow)){
            an.SetBool("run",true);
            // xlock and ylock record whether that axis had any key this frame; an unpressed axis
            // is zeroed below.
            xlock=false;
            rd.velocity=new Vector2(-speed,rd.velocity.y);
        }else if(Input.GetKey(KeyCode.D)||Input.GetKey(KeyCode.RightArrow)){
            an.SetBool("run",true);
            xlock=false;
            rd.velocity=new Vector2(speed,rd.velocity.y);
        }else{
            xlock=true;
        }
        // The vertical axis is set independently, so a diagonal moves at about 14.1 units per
        // second (10 on each axis).
        if(Input.GetKey(KeyCode.W)||Input.GetKey(KeyCode.UpArrow)){
            an.SetBool("run",true);
            ylock=false;
            rd.velocity=new Vector2(rd.velocity.x,speed);
        }else if(Input.GetKey(KeyCode.S)||Input.GetKey(KeyCode.DownArrow)){
            an.SetBool("run",true);
            ylock=false;
            rd.velocity=new Vector2(rd.velocity.x,-speed);
        }else{
            ylock=true;
        }
        if(xlock==true){
            rd.velocity=new Vector2(0,rd.velocity.y);
        }
        if(ylock==true){
            rd.velocity=new Vector2(rd.velocity.x,0);
        }
    }
    //技能a
    void SkillA()
    {
        // Timeline after a shot: 0.5 s, then counting down past 0, so the next shot waits about
        // half a second while the button is held.
        if(skillA_CD>=0)
        {
            skillA_CD-=Time.deltaTime;
        }else if(skillA_CD<0&&Input.GetMouseButton(0))
        {
            Launch_SkillA();
        }

        // Cleared once the cooldown reaches 0.3 s, so the attack animation lasts about 0.2 s after
        // a shot.
        if(skillA_CD<=0.3f)
        {
            an.SetBool("attack",false);
        }        
    }
    void Launch_SkillA()
    {
        skillA_CD=0.5f;
        Vector2 spawn;
        // The spawn point sits 0.9 units to the side the sprite faces and 0.85 units up.
        if(GetComponent<SpriteRenderer>().flipX==true){
             spawn=new Vector2(transform.position.x-0.9f, transform.position.y+0.85f);
        }else{
             spawn=new Vector2(transform.position.x+0.9f,transform.position.y+0.85f);
        }
        // The spawn point is put on the screen, so the shot flies from it at the mouse cursor.
        skillA_direction = ((Vector2)(Input.mousePosition-Camera.main.WorldToScreenPoint(spawn))).normalized;
        Instantiate(skillA,spawn,Quaternion.identity);
        
        an.SetBool("attack",true);
    }
    //大招
    void SkillZ()
    {
        // GetKeyDown fires once per press, so holding Space does not recast when the cooldown
        // ends.
        if(skillZ_CD>0)
        {
            skillZ_CD-=Time.deltaTime;
        }else if(skillZ_CD<=0&&Input.GetKeyDown(KeyCode.Space))
        {
            Launch_SkillZ();
        }
    }

    void Launch_SkillZ()
    {
        skillZ_CD=5;
        // Healing may push hp above max_hp; Hp_bar_Control clamps it back on the next frame.
        hp+=3;
        StartCoroutine(Heal_effect());
    }
    IEnumerator Heal_effect()
    {
        heal_effect.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        heal_effect.SetActive(false);
    }

    //狀態條控制
    void Hp_bar_Control()
    {
        // When hp is outside 0..max_hp, the value is only clamped this frame and the bar is
        // resized on the following frame. Example: hp 5 of 10 gives half of hpbar_max.
        if(hp>=0&&hp<=max_hp){
            Hp_bar.transform.localScale=new Vector2((float)hp/max_hp*hpbar_max,Hp_bar.transform.localScale.y);
        }else if(hp>=max_hp){
            hp=max_hp;
        }else if(hp<=0){
            hp=0;
        }
    }
    void Mp_bar_Control()
    {
        // Reset to 5 every frame, so a value set from outside does not last.
        max_skillZ_CD=5;
        if(skillZ_CD>=0&&skillZ_CD<=max_skillZ_CD){
            // The bar grows as the cooldown runs out: cooldown 5 gives width 0, and 2.5 gives half
            // of skillZCDbar_max.
            skillZ_CD_bar.transform.localScale=new Vector2((max_skillZ_CD-skillZ_CD)/max_skillZ_CD*skillZCDbar_max,skillZ_CD_bar.transform.localScale.y);
        }else if(skillZ_CD>=max_skillZ_CD){
            skillZ_CD=max_skillZ_CD;
        }else if(skillZ_CD<=0){
            skillZ_CD=0;
        }
    }

    void face()
    {
        // The 100-pixel dead zone either side of the player keeps the sprite from flipping while
        // the cursor is near it.
        if(Input.mousePosition.x>Camera.main.WorldToScreenPoint(transform.position).x+100){//站左往右
            GetComponent<SpriteRenderer>().flipX=false;
        }else if(Input.mousePosition.x<Camera.main.WorldToScreenPoint(transform.position).x-100){
            GetComponent<SpriteRenderer>().flipX=true;
        }
    }

   void Update()
    {
        // Bars are updated even before the round starts, so the clamping of hp and skillZ_CD still
        // happens.
        Hp_bar_Control();
        Mp_bar_Control();
        if(ControlCenter.start==true){
            // Victory takes priority, so a player at 0 hp after a win stays in victory mode.
            if(hp<=0&&playermode!=mode.victory){
                playermode=mode.die;
            }
            switch(playermode)
            {
                case mode.normal:
                        an.SetBool("death",false);
                        move();
                        face();
                        SkillA();
                        SkillZ();
                        break;
                case mode.victory:
                        rd.velocity=new Vector2(0,0);
                        gameObject.GetComponent<Collider2D>().isTrigger=true;
                        break;
                case mode.die:
                        an.SetBool("death",true);
                        Hp_bar_Control();
                        rd.velocity=new Vector2(0,0);
                        gameObject.GetComponent<Collider2D>().isTrigger=true;
                        // Called on every frame while the player stays in die mode.
                        ControlCenter.isPlayerDeath();
                        break;
            }
            // run is only set true in move(), so it is cleared here whenever the body is fully
            // still.
            if(rd.velocity==new Vector2(0,0)){
            an.SetBool("run",false);
            }  
        }else{
            // Holds the player still until the round starts.
            rd.velocity=new Vector2(0,0);
        }   
    }

    //控制區
    public void isStart()
    {
        
    }
    public void isReset()
    {
        // Only the mode and collider are restored; hp and the cooldowns are left as they are.
        playermode=mode.normal;
        gameObject.GetComponent<Collider2D>().isTrigger=false;
        
    }
    public void isVictory()  //被boss呼叫
    {
        playermode=mode.victory;
    }
    //移動屬性
    bool xlock=true;
    bool ylock=true;
    /// <summary>
    /// Movement speed in units per second, used for both axes.
    /// </summary>
    float speed=10;

    public enum mode
    {
        normal,
        victory,
        die
    }
}

using UnityEngine;

/// <summary>
/// Hog attack is a half-second charge toward the player at speed 40.
/// </summary>
public class Hog : MonsterBehavior
{
    private float Attracting_timer = 0.5f;
    private bool Attracting;
    private Vector3 attract_dircetion;

    void Start()
    {
        StartData(3, 3f);
    }
    protected override void LaunchAnAttract() {
        Attracting = true;
        // player_position is the offset from hog to player, set each frame by AngerAlertControl.
        attract_dircetion = player_position.normalized * 40;
        rd.velocity = attract_dircetion;

    }
    void Update()
    {
        if (foundCC)
        {
            if (Attracting)
            {
                Attracting_timer -= Time.deltaTime;
                // Velocity is reapplied every frame so physics and collisions don't cut the charge
                // short.
                rd.velocity = attract_dircetion;
                if (Attracting_timer <= 0)
                {
                    an.SetBool("att", false);
                    Attracting = false;
                    // Resets to 0.5 s so the next charge lasts as long.
                    Attracting_timer = 0.5f;
                    rd.velocity = new Vector2(0, 0);
                }
            }
            AngerAlertControl();
            AttractControl();
            BehaviorControl();
            Dead(1);
            TurnArround();
        }
    }

}

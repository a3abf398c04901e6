/*
 * Holds the run state (timer, soul count, round, best time, cheat flags) and drives start, reset,
 * defeat and victory through UI objects carrying Button components. isStart begins a run, Update
 * maps the soul count to a round each frame while start is true, and round 5 ends the run with a
 * victory and a best-time check. isReset returns the player to summon_block, hides the UI, sweeps
 * monsters with cleaners from this object's position and shows the start, pause and timer UI again
 * after 2 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class ControlCenter : MonoBehaviour
{
    public Transform PlayerTransform;
    public GameObject summon_block;
    public GameObject Player;
    /// <summary>
    /// Set by the B+O+S cheat before a run; isStart then begins at soul 45, which is round 4.
    /// </summary>
    private bool isBos;
    private bool isCheat;
    public GameObject YOU_CHEATED;
    public GameObject cleanerMaster;
    public GameObject cleaner;
    public GameObject startButton, pauseButton, defeatText, victoryText, MainTimerText;
    public int soul;
    public int round;
    public bool start = false, round_start = true;
    public float MainTimer;
    private float _startTime;
    /// <summary>
    /// -1 means no run has been won yet; the best-time display checks for this value.
    /// </summary>
    public float TheBestTime = -1;

    // Start is called before the first frame update
    void Start()
    {
        Player.transform.position = new Vector2(summon_block.transform.position.x, summon_block.transform.position.y);
    }
    // Update is called once per frame
    void Update()
    {

        if (start)
        {
            MainTimer = Time.time - _startTime;
            // Only exact soul values change the round, so a round holds between thresholds; e.g.
            // soul 30 keeps round 3 from soul 25 until soul reaches 45.
            if (soul == 55)
            {
                round = 5;

            }
            else if (soul == 45)
            {
                round = 4;
            }
            else if (soul == 25)
            {
                round = 3;
            }
            else if (soul == 10)
            {
                round = 2;
            }
            else if (soul == 0)
            {
                round = 1;
            }
            else {
                round_start = true;
            }
        }
        // isCheat is not cleared anywhere in this class, so once set the notice is re-activated
        // every frame.
        if (isCheat) {
            YOU_CHEATED.SetActive(true) ;
        }
            // Held keys spawn a cleaner on every frame they stay down, not once per press.
            if (Input.GetKey(KeyCode.F)&& Input.GetKey(KeyCode.U) && Input.GetKey(KeyCode.C))
            {
                Instantiate(cleaner,gameObject.transform.position, Quaternion.identity);

                isCheat = true;
            }
            if (Input.GetKey(KeyCode.B) && Input.GetKey(KeyCode.O) && Input.GetKey(KeyCode.S) && !start)
            {
                isBos = true;
                isCheat = true;

            }

            // Outside the start check, so this repeats each frame while round stays 5; MainTimer
            // stops changing once start is false, so later best-time checks see the same value.
            if (round == 5)
            {
                Player.GetComponent<New_player>().isVictory();
                DetermineTheBestTime();
                victoryText.GetComponent<Button>().Show();
                start = false;
            }        
    }

    public void isStart()
    {
        start = true;
        round_start = true;
        round = 0;
        if (isBos)
        {
            soul = 45;
        }
        else
        {
            soul = 0;
        }
        start = true;
        startButton.GetComponent<Button>().Gone();
        _startTime = Time.time;
        MainTimer = 0;
    }

    public void isReset()
    {
        Player.transform.position = new Vector2(summon_block.transform.position.x, summon_block.transform.position.y);
        start = false;
        Player.GetComponent<Collider2D>().isTrigger = false;
        pauseButton.GetComponent<Button>().Gone();
        startButton.GetComponent<Button>().Gone();
        victoryText.GetComponent<Button>().Gone();
        defeatText.GetComponent<Button>().Gone();
        MainTimerText.GetComponent<Button>().Gone();
        _startTime = Time.time;
        // Both coroutines run side by side: ten cleanerMasters 0.1 s apart and then a cleaner,
        // while the UI returns after 2 s.
        StartCoroutine(WaitShow(2f));
        StartCoroutine(Reset());
        Player.GetComponent<New_player>().isReset();
        round = 0;
        soul = 0;
        MainTimer = 0;
}
    public void isPlayerDeath()
    {
        defeatText.GetComponent<Button>().Show();
        start = false;
    }

    IEnumerator Reset()
    {
        start = false;
        for (int i = 0; i < 10; i++)
        {
            Instantiate(cleanerMaster, gameObject.transform.position, Quaternion.identity);
            yield return new WaitForSeconds(0.1f);
        }
        Instantiate(cleaner, gameObject.transform.position, Quaternion.identity);

    }
    public void DetermineTheBestTime()
    {
        // Keeps the lower time; e.g. best 42.5 and this run 38.1 gives 38.1, and the -1 sentinel
        // accepts any first time.
        if (MainTimer < TheBestTime || TheBestTime == -1)
        {
            TheBestTime = MainTimer;
        }
    }
    IEnumerator WaitShow(float x)
    {
        yield return new WaitForSeconds(x);
        startButton.GetComponent<Button>().Show();
        pauseButton.GetComponent<Button>().Show();
        MainTimerText.GetComponent<Button>().Show();
    }
}

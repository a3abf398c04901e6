/*
 * Writes ControlCenter.MainTimer to a label each frame as mm:ss.cc, zero-padding any part below
 * 10.
 */
using UnityEngine;
using UnityEngine.UI;
public class timerr : MonoBehaviour
{
    public Text TimerLabel;
    public ControlCenter ControlCenter;
    private string min;
    private int intmin;
    private string sec;
    private int intsec;
    private string msec;
    private int intmsec;
    public void ShowTime(float time) {
        intmin = (int)(time / 60f);
        min = intmin.ToString();
        intsec = (int)(time % 60f);
        sec = intsec.ToString();
        // Hundredths are the truncated time*100 minus whole seconds times 100; e.g. 61.5 gives
        // 6150 - 6100 = 50 and the label 01:01.50.
        intmsec = (((int)(time * 100f) - (int)(time) * 100));
        msec = intmsec.ToString();
        if((int)(time / 60f) < 10) { min = "0"+ min; }
        if ((int)(time % 60f) < 10) { sec = "0" + sec; }
        if ((((int)(time * 100f) - (int)(time) * 100)) < 10) { msec = "0" + msec; }
        TimerLabel.text = min + ":" + sec + "." + msec;
    }
    private void Update()
    {
        ShowTime(ControlCenter.MainTimer);
    }
}

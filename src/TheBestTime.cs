/*
 * Formats ControlCenter.TheBestTime as mm:ss.cc on a label, but only once a best time exists;
 * until then the label keeps its current text.
 */
using UnityEngine;
using UnityEngine.UI;
public class TheBestTime : MonoBehaviour
{
    public ControlCenter ControlCenter;
    public Text TimerLabel;
    private string min;
    private int intmin;
    private string sec;
    private int intsec;
    private string msec;
    private int intmsec;
    public void ShowTime(float time)
    {
        intmin = (int)(time / 60f);
        min = intmin.ToString();
        intsec = (int)(time % 60f);
        sec = intsec.ToString();
        // Hundredths: e.g. 75.25 gives 7525 - 7500 = 25, so with 1 minute and 15 s the label reads
        // 01:15.25.
        intmsec = (((int)(time * 100f) - (int)(time) * 100));
        msec = intmsec.ToString();
        if ((int)(time / 60f) < 10) { min = "0" + min; }
        if ((int)(time % 60f) < 10) { sec = "0" + sec; }
        if ((((int)(time * 100f) - (int)(time) * 100)) < 10) { msec = "0" + msec; }
        TimerLabel.text = min + ":" + sec + "." + msec;
    }
    private void Update()
    {
        if (ControlCenter.TheBestTime != -1)
        {
            ShowTime(ControlCenter.TheBestTime);
        }
    }
}

/*
 * Every frame writes ControlCenter.round to a label: rounds 4 and 5 show the boss text, round 0
 * shows dashes, and any other value shows Round followed by the number.
 */
using UnityEngine;
using UnityEngine.UI;
public class RoundText : MonoBehaviour
{
    public Text TimerLabel;
    public ControlCenter ControlCenter;
    // Update is called once per frame
    void Update()
    {
        if (ControlCenter.round == 4)
        {
            TimerLabel.text = "B O S S ";
        }
        else if (ControlCenter.round == 5)
        {
            TimerLabel.text = "B O S S ";
        }
        else if (ControlCenter.round == 0)
        {
            TimerLabel.text = "----------- ";
        }
        else {
            TimerLabel.text = "Round " + ControlCenter.round;
        }

        
    }
}

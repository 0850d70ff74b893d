/*
 * Unity UI component that writes the game clock to a TextMeshPro field as month, moment, chime,
 * bell, day and year joined by colons, refreshing every frame; Advance moves time forward nine
 * moments.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public class DebugClock : MonoBehaviour
{
    public GameObject tickButton;
    public TextMeshProUGUI timeDisplay;

    string timeReadout;

    public void Advance()
    {
        Debug.Log("Traveling through time...");
        Time.AdvanceTime(new TimeProfile(9, "moments"));
    }

    void RenderTime()
    {
        timeReadout = Time.GetNamedMonth() + ":" + Time.GetMoment().ToString() + ":" + Time.GetChime().ToString() +
        ":" + Time.GetBell().ToString() + ":" + Time.GetDay().ToString() + ":" + Time.GetYear().ToString();
        timeDisplay.text = timeReadout;
    }

    void Update()
    {
        RenderTime();
    }

    void Start()
    {
        RenderTime();
        Debug.Log(timeReadout);
    }
}

using System;
using System.Collections.Generic;

[Serializable]
public class StoryBook
{
    public string storyName;
    public StoryElement activeElement;
    public bool storyRunning = true;
    public bool[] repeats = { true, false }; //A story may repeat, it may exhaust the matching query of objects from origin and still run. The second bool is for if the event has run yet. Reported by element request active.
    public List<StoryElement> elements = new List<StoryElement>();
    public List<GameStuff> majorComponents = new List<GameStuff>();
    public List<Requirements> storyTriggers = new List<Requirements>();

    /// <summary>
    /// repeats[1] starts false and storyRunning starts true.
    /// </summary>
    public StoryBook(string name, bool mayRepeat)
    {
        storyName = name;
        repeats[0] = mayRepeat;
    }
}

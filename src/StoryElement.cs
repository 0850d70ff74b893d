/*
 * One step of a story, with its name, text, summary and options. The constructors set only the
 * name, or the name and text, and the options list starts empty.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class StoryElement
{
    public string name;
    public string text;
    public string summary;
    public List<StoryOption> optionsList = new List<StoryOption>();

    public StoryElement()
    {
    }
    public StoryElement(string nameIn)
    {
        name = nameIn;
    }
    public StoryElement(string nameIn, string textIn)
    {
        name = nameIn;
        text = textIn;
    }

}

/*
 * Extension methods that make list, array, dictionary, string and GameObject helpers callable in
 * fluent form; several forward to Common, so both spellings share behavior.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Extensions
{
    /// <summary>
    /// Copies elements in order into a new list and leaves the array untouched.
    /// </summary>
    public static List<T> ArrayToList<T> (this T[] array)
    {
        List<T> convertedList = new List<T>();
        foreach (T itemHereOnOut in array)
        {
            convertedList.Add(itemHereOnOut);
        }
        return convertedList;
    }

    public static void AddMany<T> (this List<T> importList, T thing1, T thing2)
    {
        importList.Add(thing1);
        importList.Add(thing2);
    }

    public static void AddMany<T>(this List<T> importList, T thing1, T thing2, T thing3)
    {
        importList.AddMany(thing1, thing2);
        importList.Add(thing3);
    }

    public static void AddMany<T> (this List<T> importList, T thing1, T thing2, T thing3, T thing4)
    {
        importList.AddMany(thing1, thing2);
        importList.AddMany(thing3, thing4);
    }

    public static void AddMany<T>(this List<T> importList, T thing1, T thing2, T thing3, T thing4, T thing5)
    {
        importList.Add(thing1);
        importList.Add(thing2);
        importList.Add(thing3);
        importList.Add(thing4);
        importList.Add(thing5);
    }


    /// <summary>
    /// Copies importList into targetList and returns targetList. When duplicates is true each item
    /// goes through Common.AddToList, which skips items already present; when false every item is
    /// appended.
    /// </summary>
    public static List<T> AddMany<T>(this List<T> importList, List<T> targetList, bool duplicates)
    {
        if (duplicates)
        {
            foreach (T itemOnList in importList)
            {
                Common.AddToList(targetList, itemOnList);
            }
        }
        else if (!duplicates)
        {
            foreach (T itemOnList in importList)
            {
                targetList.Add(itemOnList);
            }
        }
        return targetList;
    }

    public static string Capitalize(this string stringIn)
    {
        string capitalString = stringIn.Substring(0, 1).ToUpper() + stringIn.Substring(1, stringIn.Length - 1);
        return capitalString;
    }

    /// <summary>
    /// Goes through Common.GetControl, so it expects a MonoControl on the object and yields its
    /// taggedCharacter, which is null for settlement tokens.
    /// </summary>
    public static Character Character(this GameObject go)
    {
        return Common.GetControl(go).taggedCharacter;
    }

    public static bool AddToDictionary<Key,Value>(this Dictionary<Key,Value> dictIn, Key keyIn, Value valueIn)
    {
        return Common.AddToDictionary(dictIn, keyIn, valueIn);

    }

    public static MonoControl Control (this GameObject go)
    {
        return go.GetComponent<MonoControl>();
    }

    /// <summary>
    /// Returns a new list holding the same element references; an empty source still gives an empty
    /// list but logs an error.
    /// </summary>
    public static List<T> CloneList<T>(this List<T> importList)
    {
        List<T> clonedList = new List<T>();

        if (importList.Count > 0)
        {
            foreach (T itemOnList in importList)
            {
                clonedList.Add(itemOnList);
            }
        }
        else if (importList.Count == 0)
        {
            Debug.LogError("Extensions::CloneList<T>(): Cloning blank list");
        }
        return clonedList;

    }

    public static List<Value> ListValues<Key, Value>(this Dictionary<Key,Value> dictionaryIn)
    {
        List<Value> returnList = new List<Value>(dictionaryIn.Values);
        return returnList;
    }

    /// <summary>
    /// Lower-cases only the first character; like Capitalize it needs a non-empty string.
    /// </summary>
    public static string Lowercase(this string stringIn)
    {
        string lowercaseString = stringIn.Substring(0, 1).ToLower() + stringIn.Substring(1, stringIn.Length - 1);
        return lowercaseString;
    }

    /// <summary>
    /// Common.Roll(count) yields 0 to count - 1, a valid index, so each element is equally likely;
    /// the list must not be empty.
    /// </summary>
    public static T RandomThing<T> (this List<T>listIn)
    {
        ushort yieldNumber = Common.Roll((ushort)listIn.Count);
        return listIn[yieldNumber];
    }

    public static T RandomThing<T>(this T[] arrayIn)
    {
        return arrayIn[Common.Roll((ushort)arrayIn.Length)];
    }
    
    /// <summary>
    /// Copies the values into a list first and picks one of them; keys play no part.
    /// </summary>
    public static Value RandomThing<Key,Value>(this Dictionary<Key,Value> dictionaryIn)
    {
        return dictionaryIn.ListValues().RandomThing();
    }

    /// <summary>
    /// Adds thingy to moveTo whether or not it was found in source.
    /// </summary>
    public static void RemoveTo<T>(this List<T> source, T thingy, List<T> moveTo)
    {
        source.Remove(thingy);
        moveTo.Add(thingy);

    }

    /// <summary>
    /// Builds a new dictionary with the same keys and value references under the default comparer,
    /// so a changed reference-type value shows through both.
    /// </summary>
    public static Dictionary<T1,T2> ShallowCopy<T1,T2>(this Dictionary<T1,T2> origin)
    {
        Dictionary<T1, T2> copiedDictionary = new Dictionary<T1, T2>();
        foreach(KeyValuePair<T1,T2> entry in origin)
        {
            copiedDictionary.Add(entry.Key, entry.Value);
        }

        return copiedDictionary;
    }
}

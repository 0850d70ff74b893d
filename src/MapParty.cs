using UnityEngine;

/* All functions local to handling Party scope may be located
 * Tagging data located in Metagame, NOT party or MapParty objects
 * Reports to Party objects */

//I don't think this is used for anything yet
public class MapParty
{
    /// <summary>
    /// Holds no state yet.
    /// </summary>
    public MapParty()
    {

    }
}

/*
 * Shared static helpers and the game's global event hub. The flare methods raise static events
 * that MonoControl and other listeners subscribe to, so board clearing, log lines, location
 * labels, story popups and collider toggling all pass through here. StepRequest ties the parts
 * together: it toggles colliders by layer through CollidersBroadcast, raycasts one step ahead with
 * PeekAhead and CalcCoords, and either enters a settlement or reads the tile's biome. It then
 * moves the token, spends time and refreshes the location label. The Roll helpers wrap
 * UnityEngine.Random.Range, whose integer form excludes the upper bound.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Common
{
    public static event BasicMessage UpdateLogBroadcast;
    public static event BasicMessage UpdateLocGUI;
    public static event Basic ClearBoardBroadcast;
    public static event CharacterBasicEvents BasicMoveBroadcast;
    public static event CombatEvent CombatBeginBroadcast;
    public static event StoryBookEvent StoryBookBroadcast;
    public static event SkillRankUp SkillRankBroadcast;
    /// <summary>
    /// Raised with a layer and an on/off flag; each enabled MonoControl toggles its own
    /// CircleCollider2D when the layer matches what it represents.
    /// </summary>
    public static event SetColliders CollidersBroadcast;

    #region Collections
    /// <summary>
    /// Adds the item only when List.Contains, and so the type's Equals, finds it absent; a
    /// duplicate is left out and only logged as a warning, so callers get no failure signal.
    /// </summary>
    public static void AddToList<T>(this List<T> listIn, T addedThing)
    {
        if (!listIn.Contains(addedThing))
        {
            listIn.Add(addedThing);
        }
        else
        {
            Debug.LogWarning("Common::AddToList: " + addedThing + " already on list.");
        }
    }

    /// <summary>
    /// Returns false if either the value or the key is already present. A duplicate value only
    /// warns, and the pair is still added when the key is new, so a false result does not always
    /// mean nothing was added; a duplicate key logs an error and skips the add.
    /// </summary>
    public static bool AddToDictionary<Key, Value>(Dictionary<Key, Value> dictionaryIn, Key addedKey, Value addedValue)
    {
        bool successAdd = true;
        if (dictionaryIn.ContainsValue(addedValue))
        {
            Debug.LogWarning("Dictionary already contains Value: " + dictionaryIn + " " + addedValue);
            successAdd = false;

        }
        if (dictionaryIn.ContainsKey(addedKey))
        {
            Debug.LogError("Dictionary already contains Key: " + dictionaryIn + " " + addedKey);
            successAdd = false;
        }
        else
        {
            dictionaryIn.Add(addedKey, addedValue);
        }
        return successAdd;
    }

    /// <summary>
    /// Appends origin's items into recipient and returns that same recipient instance, not a new
    /// list. With allowDuplicates false each item passes through AddToList, so items already in
    /// recipient or repeated in origin are skipped. An empty origin leaves recipient unchanged and
    /// logs an error.
    /// </summary>
    public static List<T> ShallowCopyList<T>(List<T> recipient, List<T> origin, bool allowDuplicates)
    {
        if (origin.Count > 0)
        {
            foreach (T travler in origin)
            {
                if (!allowDuplicates)
                {
                    AddToList(recipient, travler);
                }
                else
                {
                    recipient.Add(travler);
                }
            }
        }
        else
        {
            Debug.LogError("Common::CloneList: Origin list is empty");
        }

        return recipient;
    }

    #endregion
    #region Composition

    /// <summary>
    /// Formats x and y with default float formatting, e.g. (2, 5) gives "2, 5".
    /// </summary>
    public static string AddressToString(Vector2 address)
    {
        string addressString = address.x.ToString() + ", " + address.y.ToString();
        return addressString;
    }

    /// <summary>
    /// Builds a report without any roll: the swing value is always 0 and both damage profiles are
    /// freshly constructed.
    /// </summary>
    public static CombatReport BasicStrike(Character striking, Character guarding)
    {

        short basicSwing = 0;
        DamageProfile guardResult = new DamageProfile();
        return new CombatReport(striking, guarding, guardResult, new DamageProfile(), basicSwing);
    }

    /// <summary>
    /// Maps a direction to a one-step offset scaled by BasicRules.stepSize; diagonals move stepSize
    /// on both axes, e.g. northeast gives (stepSize, stepSize). wait and any unlisted value give
    /// (0, 0).
    /// </summary>
    public static Vector2 CalcCoords(BasicRules.Direction destination)
    {
        Vector2 coords;
        switch (destination)
        {
            case BasicRules.Direction.north:
                coords.x = 0;
                coords.y = BasicRules.stepSize;
                break;
            case BasicRules.Direction.south:
                coords.x = 0;
                coords.y = -BasicRules.stepSize;
                break;
            case BasicRules.Direction.east:
                coords.x = BasicRules.stepSize;
                coords.y = 0;
                break;
            case BasicRules.Direction.west:
                coords.x = -BasicRules.stepSize;
                coords.y = 0;
                break;
            case BasicRules.Direction.northwest:
                coords.x = -BasicRules.stepSize;
                coords.y = BasicRules.stepSize;
                break;
            case BasicRules.Direction.northeast:
                coords.x = BasicRules.stepSize;
                coords.y = BasicRules.stepSize;
                break;
            case BasicRules.Direction.southwest:
                coords.x = -BasicRules.stepSize;
                coords.y = -BasicRules.stepSize;
                break;
            case BasicRules.Direction.southeast:
                coords.x = BasicRules.stepSize;
                coords.y = -BasicRules.stepSize;
                break;
            case BasicRules.Direction.wait:
                coords.x = 0;
                coords.y = 0;
                break;
            default:
                coords.x = 0;
                coords.y = 0;
                break;
        }
        return coords;
    }

    //GUI
    public static void CameraActive(bool onOff)
    {
    }

    /// <summary>
    /// Upper-cases the first character and keeps the rest; the string needs at least one character,
    /// since Substring(0, 1) throws on an empty string.
    /// </summary>
    public static string Capitalize(string stringIn)
    {
        string capitalString = stringIn.Substring(0, 1).ToUpper() + stringIn.Substring(1, stringIn.Length - 1);
        return capitalString;
    }

    /// <summary>
    /// Returns the point one step away without touching physics, e.g. origin at (3, 4) moving east
    /// gives (3 + stepSize, 4); the z position is dropped.
    /// </summary>
    public static Vector2 CheckAhead(GameObject originPoint, BasicRules.Direction direction)
    {
        Vector2 response = new Vector2(originPoint.transform.position.x, originPoint.transform.position.y);
        Vector2 intent = Common.CalcCoords(direction);
        response.x += intent.x;
        response.y += intent.y;

        return response;
    }

    #endregion

    #region Flares

    /// <summary>
    /// Each enabled MonoControl subscribes DeleteToken here, so this destroys every board token;
    /// the null check makes it a no-op when nothing is listening.
    /// </summary>
    public static void ClearBoard()
    {
        if (ClearBoardBroadcast != null)
        {
            ClearBoardBroadcast();
        }
    }

    /// <summary>
    /// Combat.Initialize runs only after listeners have received the encounter, and only when there
    /// is at least one listener and the player takes part.
    /// </summary>
    public static void FireCombatFlare(Encounter combat)
    {
        if (CombatBeginBroadcast != null)
        {
            Debug.Log("Firing combat initializing flare");
            CombatBeginBroadcast(combat);
            if (combat.playerPresent)
            {
                Combat.Initialize();
            }
        }
    }

    public static void FireLocUpdateFlare(string locationName)
    {
        if (UpdateLocGUI != null)
        {
            UpdateLocGUI(locationName);
        }
    }

    public static void FireStoryFlare(StoryBook newStory)
    {
        if (StoryBookBroadcast != null)
        {
            StoryBookBroadcast(newStory);
        }
    }

    /// <summary>
    /// Emits a story only when the skill is the one the hero's MatchSkill returns, compared with
    /// ==, and the player is not in combat, so gains by other characters or gains mid-fight stay
    /// silent.
    /// </summary>
    public static void FireSkillImproveFlare(Skill improved)
    {
        if (improved == Root.heroStatic.MatchSkill(improved) && Root.playerFocus != Root.PlayerActivity.combat)
        {
            Debug.LogWarning("Firing skill improve flare: " + improved.skillName);
            FireStoryFlare(SkillUpAssets.WriteSkillUpStory(improved));
        }
    }


    /// <summary>
    /// Copies index 1 into index 0 of every body part's hp array and of debugHP.
    /// </summary>
    public static void HealCharacter(Character dudeski)
    {
        foreach (BodyPart part in dudeski.characterRace.parts)
        {
            part.hp[0] = part.hp[1];
        }
        dudeski.debugHP[0] = dudeski.debugHP[1];
    }

    /// <summary>
    /// Casts a ray from the origin along the direction's offset, limited to one stepSize, and
    /// returns the hit collider's GameObject or null. What it can hit depends on which colliders
    /// CollidersBroadcast has currently enabled, so callers set the layers first.
    /// </summary>
    public static GameObject PeekAhead(GameObject origin, BasicRules.Direction direction)
    {
        Vector2 raysPos = CalcCoords(direction);
        RaycastHit2D whatsThere = Physics2D.Raycast(origin.transform.position, raysPos, BasicRules.stepSize);
        GameObject aim = null;
        if (Physics2D.Raycast(origin.transform.position, CalcCoords(direction), BasicRules.stepSize) && whatsThere.collider != null)
        {
            aim = whatsThere.collider.gameObject;
        }
        return aim;
    }

    /// <summary>
    /// Returns the player to world-map mode.
    /// </summary>
    public static void ResetFocus()
    {
        Root.playerFocus = Root.PlayerActivity.worldMap;
        Debug.Log("Focus reset: " + Root.playerFocus);
    }

    /// <summary>
    /// Null reports are dropped, so log listeners never receive null.
    /// </summary>
    public static void SendReport(string report)
    {
        if (report != null && UpdateLogBroadcast != null)
        {
            UpdateLogBroadcast(report);
        }
    }

    #endregion


    #region Random

    /// <summary>
    /// Integer Range excludes max, so Roll(1, 6) gives 1 to 5.
    /// </summary>
    public static short Roll(short min, short max)
    {
        return (short)UnityEngine.Random.Range(min, max);
    }

    public static ushort Roll(ushort max)
    {
        return (ushort)UnityEngine.Random.Range(0, max);
    }

    /// <summary>
    /// Roll(100) yields 0 to 99, and values 0 to 49 give true: an even split.
    /// </summary>
    public static bool CoinFlip()
    {
        if (Roll(100) < 50)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns 1 to 10 inclusive, because the upper bound 11 is excluded.
    /// </summary>
    public static ushort RollTen()
    {
        return (ushort)UnityEngine.Random.Range(1, 11);
    }

    #endregion


    #region Unity

    /// <summary>
    /// Maps the enum to fixed layer indices: tile 6, settlement 7, character 8; any other value
    /// falls back to the tile index.
    /// </summary>
    public static int ConvertLayerMask(BasicRules.layerMasks desired)
    {
        int layerNumberIs;
        switch (desired)
        {
            case BasicRules.layerMasks.tile:
                layerNumberIs = 6;
                break;
            case BasicRules.layerMasks.settlement:
                layerNumberIs = 7;
                break;
            case BasicRules.layerMasks.character:
                layerNumberIs = 8;
                break;
            default:
                layerNumberIs = 6;
                break;
        }

        return layerNumberIs;
    }

    /// <summary>
    /// Disables the stepper's own collider and the collider found by a zero-length raycast at its
    /// position, and returns that second collider so ColliderOn can re-enable it.
    /// </summary>
    public static CircleCollider2D ColliderOff(GameObject stepper)
    {
        stepper.GetComponent<CircleCollider2D>().enabled = false;
        CircleCollider2D floor = Physics2D.Raycast(stepper.transform.position, stepper.transform.position, 0f).collider.GetComponent<CircleCollider2D>();
        floor.enabled = false;
        return floor;
    }

    public static void ColliderOn(GameObject stepper, CircleCollider2D floorIn)
    {
        stepper.GetComponent<CircleCollider2D>().enabled = true;
        floorIn.enabled = true;
    }

    /// <summary>
    /// Returns the settlement only when the object's MonoControl is flagged usesCity; characters
    /// give null.
    /// </summary>
    public static Settlement CheckForCity(GameObject origin)
    {
        string originName = origin.name;
        Debug.Log("Checking city: " + originName);

        MonoControl originMono = GetControl(origin);
        Settlement settlement = null;
        if (originMono.usesCity)
        {
            settlement = originMono.taggedCity;
        }
        return settlement;
    }

    /// <summary>
    /// Returns null when the object has no MonoControl.
    /// </summary>
    public static MonoControl GetControl(GameObject origin)
    {
        Debug.Log("Getting monocontrol: " + origin.name);
        MonoControl monoControl = null;
        if (origin.GetComponent<MonoControl>() != null)
        {
            monoControl = origin.GetComponent<MonoControl>();
        }
        return monoControl;
    }

    /// <summary>
    /// Moves a board token one step. The city check runs first with only settlement colliders on,
    /// so a settlement ahead wins over the tile beneath it; entering one hands off to the board
    /// controller and uses the city's owner name as the label. Otherwise only tiles are hit, and if
    /// no tile lies ahead the offset is zeroed, so the token stays put but still spends the move.
    /// </summary>
    public static void StepRequest(GameObject stepper, BasicRules.Direction target)
    {
        Vector2 destinationShort = CalcCoords(target);

        string tileName = "nowhere";
        GameObject peek = null;
        bool enteringCity = false;

        CollidersBroadcast(BasicRules.layerMasks.character, false);
        CollidersBroadcast(BasicRules.layerMasks.tile, false);
        CollidersBroadcast(BasicRules.layerMasks.settlement, true);
        if (PeekAhead(stepper, target) != null)
        {
            peek = PeekAhead(stepper, target);
            if (CheckForCity(peek) != null)
            {
                Settlement city = CheckForCity(peek);
                Debug.Log("StepRequest::Entering city");
                Root.staticRoot.boardControl.HeroEnterSettlement(city);
                tileName = city.ownerName;
                enteringCity = true;
            }
        }

        if (!enteringCity)
        {
            CollidersBroadcast(BasicRules.layerMasks.character, false);
            CollidersBroadcast(BasicRules.layerMasks.settlement, false);
            CollidersBroadcast(BasicRules.layerMasks.tile, true);
            // Takes the stepper's collider and the current floor's collider out of the tile
            // raycast, so the next peek reports the tile ahead rather than the one underneath.
            CircleCollider2D previousLandscape = Common.ColliderOff(stepper);

            if (PeekAhead(stepper, target) != null)
            {
                peek = PeekAhead(stepper, target);
                tileName = peek.GetComponent<TileDisplayControl>().tile.landscape.biomeName;
            }
            else
            {
                destinationShort = Vector2.zero;
            }

        }

        // Runs after both checks, so a city entry also moves the token onto the settlement.
        stepper.transform.Translate(destinationShort);

        // These steps run even when the offset was zeroed: Athletics is used, listeners get the
        // move and eight bells pass. The new position is then written back through PushSerialize
        // before all collider layers are restored.
        stepper.Character().UseSkill("Athletics");
        BasicMoveBroadcast(stepper);
        Time.AdvanceTime(new TimeProfile(8, "bells"));
            
        stepper.GetComponent<MonoControl>().PushSerialize();
        CollidersBroadcast(BasicRules.layerMasks.character, true);
        CollidersBroadcast(BasicRules.layerMasks.settlement, true);
        CollidersBroadcast(BasicRules.layerMasks.tile, true);

        // The label stays "nowhere" only when neither branch found a target.
        FireLocUpdateFlare(tileName);
    }


    #endregion

}

using System.Collections.Generic;
using UnityEngine;

public class BoardControl:MonoBehaviour
{
  //The typical data layer.
	public Sprite[] tileArt;
	public Sprite[] cityArt;
	public Sprite[] charArt;

  //These are the containers used to fill the gameobject layer.
	public GameObject blankTile;
	public GameObject heroPrefab;
  
  //The ones with prefabs get their positions pulled from their "collider" component.
	public GameObject settlementToken;
	public GameObject heroToken;

  //dynamic reference to the scene's dominant hierarchichal objects.
  public GameObject boardGO;
  public GameObject characterGO;
  public GameObject settlementsGO;

  WorldData currentGame; //li'l data reference.

  //________________________________ METHODS
  //The map is a logical collection of (mostly generic) settlement units.
  public void SetBoard ()
  { 
    currentGame = Root.staticRoot.currentWorld;
    ushort counter = 0;
    List<GameObject> tileSet = new List<GameObject>();

    // Only plane 0 is laid out, one GameObject per tile, named by its "x, y" address.
    List<WorldTile> newLand = new List<WorldTile>(currentGame.planes[0].worldTiles.ListValues());
    foreach (var tile in newLand)
    {
      GameObject newTile = Instantiate(blankTile);
      string tileCoords = tile.address.x.ToString() + ", " + tile.address.y.ToString();
      newTile.transform.parent = boardGO.transform;

      // counter follows the foreach order, so thisTile is always the same object as tile.
      var thisTile = newLand[counter];

      newTile.GetComponent<TileDisplayControl>().tile = thisTile;
      newTile.name = tileCoords;
      tileSet.Add(newTile);//gives us an array of tiles to unseal.

      counter++;
    }

    // Tiles are activated only after all of them are parented and assigned.
    foreach (GameObject tiles in tileSet)
    {
      tiles.SetActive(true);
    }
  
  }

  /// <summary>
  /// Each settlement token is placed at its address with z = 0, on the tile plane.
  /// </summary>
  public void SetTokens ()
  {
    if (Root.heroStatic.onWorldMap) {SpawnHero();}

    //Settlements!
    foreach (var faction in Root.staticRoot.currentWorld.factions)
    {
      foreach (var city in faction.factionStuff.settlements)
      {
        GameObject community = Instantiate(settlementToken);
        community.GetComponent<MonoControl>().Assign(city);
        community.transform.parent = settlementsGO.transform;
        Reposition(community, city.address);
        community.SetActive(true);
      }
    }

  }

  public void SpawnHero ()
  {
    heroToken = Instantiate(heroPrefab); 
    Reposition(heroToken, Root.heroStatic.worldLoc);
    //Elevates the game object a step away from the plane.
    Vector3 floatyHero = new Vector3(heroToken.transform.position.x, heroToken.transform.position.y, 
                                    -BasicRules.stepSize);
    heroToken.transform.position = floatyHero;
    heroToken.transform.parent = this.transform;
    heroToken.GetComponent<MonoControl>().Assign(Root.heroStatic);
    heroToken.SetActive(true);
    // Setting this flag stops Update from scanning the keys again until the hero leaves the map.
    Root.heroStatic.onWorldMap = true;
  }

  public void HeroEnterSettlement (Settlement city)
  {
    // Cleared first so that Update starts scanning for movement keys again after the story.
    Root.heroStatic.onWorldMap = false;
    Debug.Log("HeroEnterSettlement: Calling on storyteller...");
    //Shepherd hero through the story gateway.
    var block = CityStoryAssets.WriteCityStory(city);
    Debug.Log("HeroEnterSettlement::Sending flare");
    Common.FireStoryFlare(block);

    // Only the token is destroyed; the hero's worldLoc is kept, so SpawnHero puts it back in the
    // same place.
    Destroy(this.heroToken);
  }

  //________________________________ MOVEMENT METHODS
  void Update ()
  {
    // Movement is scanned only while the hero is off the map; the first step calls SpawnHero and
    // sets onWorldMap.
    if (GUI.metaMenu == GUI.MetaGameMenu.mainGame && !Root.heroStatic.onWorldMap)
    {
      HeroSpawnScan(); // If hero is absent, the region must've loaded into view.
                      //Hence, if not a combat, when the player presses an arrow key, they should move.
    }
  }

  void HeroSpawnScan ()
  {
    bool hasMoved = false;

    if (Input.GetKeyUp(KeyCode.Q)) //up and left
    {
      // Each pressed key moves the hero from its updated location, so releasing two keys in one
      // frame adds both steps.
      Root.heroStatic.worldLoc = AddressFromVector(CalcStepAhead(BasicRules.Direction.northwest, VectorFromAddress(Root.heroStatic.worldLoc)));
      hasMoved = true;
    }
      
    if (Input.GetKeyUp(KeyCode.W)) //up
    {
      Root.heroStatic.worldLoc = AddressFromVector(CalcStepAhead(BasicRules.Direction.north, VectorFromAddress(Root.heroStatic.worldLoc)));
      hasMoved = true;
    }

    if (Input.GetKeyUp(KeyCode.E)) //up and right
    {
      Root.heroStatic.worldLoc = AddressFromVector(CalcStepAhead(BasicRules.Direction.northeast, VectorFromAddress(Root.heroStatic.worldLoc)));
      hasMoved = true;
    }

    if (Input.GetKeyUp(KeyCode.D)) //right
    {
      Root.heroStatic.worldLoc = AddressFromVector(CalcStepAhead(BasicRules.Direction.east, VectorFromAddress(Root.heroStatic.worldLoc)));
      hasMoved = true;
    }

    if (Input.GetKeyUp(KeyCode.C)) //down and right
    {
      Root.heroStatic.worldLoc = AddressFromVector(CalcStepAhead(BasicRules.Direction.southeast, VectorFromAddress(Root.heroStatic.worldLoc)));
      hasMoved = true;
    }

    if (Input.GetKeyUp(KeyCode.S)) //down
    {
      Root.heroStatic.worldLoc = AddressFromVector(CalcStepAhead(BasicRules.Direction.south, VectorFromAddress(Root.heroStatic.worldLoc)));
      hasMoved = true;
    }

    if (Input.GetKeyUp(KeyCode.Z)) //down and left
    {
      Root.heroStatic.worldLoc = AddressFromVector(CalcStepAhead(BasicRules.Direction.southwest, VectorFromAddress(Root.heroStatic.worldLoc)));
      hasMoved = true;
    }

    if (Input.GetKeyUp(KeyCode.A)) //left
    {
      Root.heroStatic.worldLoc = AddressFromVector(CalcStepAhead(BasicRules.Direction.west, VectorFromAddress(Root.heroStatic.worldLoc)));
      hasMoved = true;
    }

    // A new token is spawned each time; the earlier heroToken reference is overwritten without
    // being destroyed.
    if (hasMoved) {SpawnHero();}
  }

  //________________________________ SERIALIZED POSITION METHODS
  //These are stored as floats, but the sigfigs property can tell you how big these numbers are.

  public static Address AddressFromVector (GameObject hither)
  {
    //Note this changes from a float vector to a double vector.
    return new Address(AddressFromVector(hither.transform.position));
  }

  /// <summary>
  /// The z value is dropped, so a round trip through VectorFromAddress always returns z = 0.
  /// </summary>
  public static Address AddressFromVector (Vector3 unityCoords)
  {
    //Take one in from unity WorldMap underneath the video cast, and then serialize it.
    return new Address(unityCoords.x , unityCoords.y);
  }

  public static Vector3 VectorFromAddress (Address serializedPos)
  {
    //Reversal of the public method above.
    return new Vector3(serializedPos.x, serializedPos.y, 0);
  }

  //These reposition methods take an object and update its unity positions
  public static void Reposition (GameObject thingy, Address serializedPos)
  {
    // The Vector3 becomes a Vector2 here, so z is set to 0 and a raised token is flattened.
    Vector2 voyage = VectorFromAddress(serializedPos);
    thingy.transform.position = voyage;
  }

  //________________________________ DISTANCE METHODS
  public static float ReportDistance (GameObject pointA, GameObject pointB)
  {
    //Find the x difference between the two locations, large num - small output, 
    //that becomes a new number in space called C.
    //Do the same thing with y values for pointA and pointB, and it gives you D.
    //result = square root of (C squared + D Squared)
    float a = pointA.transform.position.x;
    float b = pointB.transform.position.x;
    float c = pointA.transform.position.y;
    float d = pointB.transform.position.y;
    // Flat distance on x and y only; for (0,0) and (0.96,0.32) it gives about 1.01.
    return Mathf.Sqrt(((a - b) * (a - b)) + ((c - d) * (c - d)));
  }

  /// <summary>
  /// origin is a copy of a struct, so changing it never moves the caller's vector.
  /// </summary>
  public static Vector2 CalcStepAhead (BasicRules.Direction destination, Vector2 origin)
  {
    switch (destination)
    {
      case BasicRules.Direction.north:
            origin.y += BasicRules.stepSize; //the one-tile move method.
            return origin; //new position is output.
      case BasicRules.Direction.south:
            origin.y -= BasicRules.stepSize;
            return origin;
      case BasicRules.Direction.east:
            origin.x += BasicRules.stepSize;
            return origin;
      case BasicRules.Direction.west:
            origin.x -= BasicRules.stepSize;
            return origin;
      case BasicRules.Direction.northwest:
            origin.x -= BasicRules.stepSize;
            origin.y += BasicRules.stepSize;
            return origin;
      case BasicRules.Direction.northeast:
            origin.x += BasicRules.stepSize;
            origin.y += BasicRules.stepSize;
            return origin;
      case BasicRules.Direction.southwest:
            origin.x -= BasicRules.stepSize;
            origin.y -= BasicRules.stepSize;
            return origin;
      case BasicRules.Direction.southeast:
            origin.x += BasicRules.stepSize;
            origin.y -= BasicRules.stepSize;
            return origin;
      case BasicRules.Direction.wait:
            return origin;
      default:
            return origin;
    }
  }

}

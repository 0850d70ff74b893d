using UnityEngine;

public class CharacterControl : MonoBehaviour
{
  //This script is offered as a universal implementation for any game object, such as a character,
  //who is physically mobile through the world map.
  public GameObject playerToken; //The object under player control. This is set one time on load, and then reloaded off a savestate.

  //gameObject nodes.
  public static GameObject playerGO;


  void OnEnable ()
  {
    // The instance enabled last becomes playerGO.
    if (playerToken == null) {playerToken = this.gameObject;}
    playerGO = this.gameObject;
  }

  void Update()
  {
    ScanInputs();
  }

  void ScanInputs ()
  {
    //debug direction on input scan; ignored by Direction Enum.
    BasicRules.Direction newCommand = BasicRules.Direction.debug;

    //this list of commands seem small, but they're action depenedent.  Other activities will use
    //different patterns of ordering.
    
    if (Root.playerFocus == Root.PlayerActivity.worldMap)
    {
      // All checks run, so if several keys are released in one frame the last one checked wins.
      if (Input.GetKeyUp(KeyCode.Q))
        newCommand = BasicRules.Direction.northwest;

      if (Input.GetKeyUp(KeyCode.W))
        newCommand = BasicRules.Direction.north;
      
      if (Input.GetKeyUp(KeyCode.E))
        newCommand = BasicRules.Direction.northeast;

      if (Input.GetKeyUp(KeyCode.D))
        newCommand = BasicRules.Direction.east;

      if (Input.GetKeyUp(KeyCode.C))
        newCommand = BasicRules.Direction.southeast;

      if (Input.GetKeyUp(KeyCode.S))
        newCommand = BasicRules.Direction.south;

      if (Input.GetKeyUp(KeyCode.Z))
        newCommand = BasicRules.Direction.southwest;

      if (Input.GetKeyUp(KeyCode.A))
        newCommand = BasicRules.Direction.west;

      if (Input.GetKeyUp(KeyCode.X))
        newCommand = BasicRules.Direction.wait;
      
      // A request is sent only when a key was seen, so debug means no input.
      if (newCommand != BasicRules.Direction.debug) 
        Common.StepRequest(playerToken, newCommand); // send the request off to the GameWorld.

    }
  }
}

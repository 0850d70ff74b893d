using UnityEngine;

public class CameraControl : MonoBehaviour
{
  private Camera cam;
  private ushort defaultZoom = 2;
  /// <summary>
  /// 3 steps of 0.32, so the camera recenters once the player is 0.96 units away on either axis.
  /// </summary>
  private float followDistance = 3 * BasicRules.stepSize;
  private bool sightLock; //lets the player free-den around the screen with right-click.
  //If this is true, recentering by click-distance doesn't snap back to the character.

  void Update()
  {

    //////////////////
    //CNTRL?
    if (GUI.metaMenu == GUI.MetaGameMenu.mainGame && Root.playerFocus == Root.PlayerActivity.worldMap)
    {
      SnapTo();
      Zoom();
    
      //////////////////
      //ACTION CNTRL?
      if (Root.heroStatic.onWorldMap) {Return();}
    }

  }

  void OnEnable ()
  {
    cam = Camera.main;
    Common.BasicMoveBroadcast += StepReset;
  }

  void OnDisable ()
  {
    Common.BasicMoveBroadcast -= StepReset; //remember to lift subscribed function when player switches from world to game screens.
  }

  void Return ()
  {
    // Positive values mean the player is right of or above the camera.
    float xKillZone = CharacterControl.playerGO.transform.position.x - this.gameObject.transform.position.x;
    float yKillZone = CharacterControl.playerGO.transform.position.y - this.gameObject.transform.position.y; 
                //if the camera drifts, and the player hits -V-, the camera quickly recenters.
    if (Input.GetKeyUp(KeyCode.V))
      {ResetCam();}

    if (!sightLock)
    {
      // Checked per axis, not by distance, so the follow area is a square with a half-width of
      // 0.96.
      if (xKillZone >= followDistance | yKillZone >= followDistance) {ResetCam();}
      if (xKillZone <= -followDistance | yKillZone <= -followDistance) {ResetCam();}
    }
  }

  public void ResetCam()
  {
      Vector3 zoomFix = CharacterControl.playerGO.transform.position;
      // The camera sits at z = -3, in front of the hero token at z = -0.32.
      zoomFix.z = -3;
      this.gameObject.transform.position = zoomFix;
      cam.orthographicSize = defaultZoom;
      sightLock = false;
  }

  private void SnapTo ()
  {
    if (Input.GetMouseButtonUp(1)) //lets users button-skip around the UI
    {
      Vector3 here = Input.mousePosition;
      // Uses the camera's current z for depth, so the new position is where the mouse points on
      // the camera's own plane.
      Vector3 there = Camera.main.ScreenToWorldPoint(here);
      this.gameObject.transform.position = there;
      sightLock = true;
    }
  }

  private void StepReset(GameObject focus)
  {
    // Clearing the lock before Return lets a step past the follow area recenter the camera even
    // after a right-click pan.
    sightLock = false; //if you're outside the killzone, but not zoomed in, you've shifted
                        //the camera away from its player focus - I want that to expire on a step.
    Return(); //recenter if the player takes a step.
  }
    //Zooms in and out with the scrollwheel.
    private void Zoom ()
    {
      if (Input.mouseScrollDelta.y != 0)
      {
        // Scrolling down zooms out by 1 up to size 10; scrolling up by at least 1 zooms in down to
        // size 1. Up scrolls between 0 and 1 do nothing.
        if (Input.mouseScrollDelta.y <= 0 && cam.orthographicSize < 10)
          {cam.orthographicSize += 1;}
        else if (Input.mouseScrollDelta.y >= 1 && cam.orthographicSize > 1) 
          {cam.orthographicSize -= 1;}
      }
    }


}

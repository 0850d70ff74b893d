/*
 * Links a board GameObject to either a Character or a Settlement model. While enabled it keeps
 * that model subscribed and listens for collider toggles and board clears. PushSerialize copies
 * the token's board position into the model, and PullSerialize moves the token back to the model's
 * address.
 */
using System;
using UnityEngine;

public class MonoControl : MonoBehaviour
{
    public Character taggedCharacter;
    public Settlement taggedCity;
    public bool usesCharacter;
    public bool usesCity;
    
    /// <summary>
    /// Also shifts the object by stepSize along negative z on each enable.
    /// </summary>
    private void OnEnable()
    {
        if (taggedCharacter != null)
        {
            this.taggedCharacter.Subscribe();
        }
        if (taggedCity != null)
        {
            this.taggedCity.Subscribe();
        }
        AdjustSprite(this.gameObject);
        Common.CollidersBroadcast += ColliderReact;
        Common.ClearBoardBroadcast += DeleteToken;
    }

    private void DeleteToken()
    {
        Destroy(gameObject);
    }

    private void OnDisable()
    {
        if (taggedCharacter != null)
        {
            this.taggedCharacter.Unsubscribe();
        }
        if (taggedCity != null)
        {
            this.taggedCity.Unsubscribe();
        }
        Common.CollidersBroadcast -= ColliderReact;
        Common.ClearBoardBroadcast -= DeleteToken;
    }

    /// <summary>
    /// The two Assign overloads set usesCharacter and usesCity so exactly one is true, which
    /// ColliderReact and Common.CheckForCity rely on.
    /// </summary>
    public void Assign(Character characterIn)
    {
        taggedCharacter = characterIn;
        this.name = characterIn.characterName;
        usesCharacter = true;
        usesCity = false;
    }
    public void Assign(Settlement cityIn)
    {
        taggedCity = cityIn;
        this.name = cityIn.ownerName;
        usesCharacter = false;
        usesCity = true;
        gameObject.GetComponent<SpriteRenderer>().sprite = Root.staticRoot.gameObject.GetComponent<BoardControl>().cityArt[0];
    }

    void AdjustSprite(GameObject go)
    {
        go.transform.Translate(0f, 0f, -BasicRules.stepSize);
    }

    /// <summary>
    /// A character takes precedence: if both are set, only the character's location is written.
    /// </summary>
    public void PushSerialize()
    {
        if (taggedCharacter != null)
        {
            taggedCharacter.worldLoc = BoardControl.AddressFromVector(this.gameObject.transform.position);
        }
        else if (taggedCity != null)
        {
            taggedCity.address = BoardControl.AddressFromVector(this.gameObject.transform.position);
        }

    }

    public void PullSerialize()
    {
        if (taggedCharacter != null)
        {
            BoardControl.Reposition(this.gameObject, taggedCharacter.worldLoc);
        }
        else if(taggedCity != null)
        {
            BoardControl.Reposition(this.gameObject, taggedCity.address);
        }
    }

    /// <summary>
    /// Reacts only to the layer matching this token's role; tile toggles leave these tokens alone.
    /// </summary>
    public void ColliderReact(BasicRules.layerMasks layer, bool offOn)
    {
        Debug.Log("Monocontrol::ColliderReact(): " + this.gameObject.name);
        if(layer == BasicRules.layerMasks.character && usesCharacter)
        {
            this.GetComponent<CircleCollider2D>().enabled = offOn;
        }
        if(layer == BasicRules.layerMasks.settlement && usesCity)
        {
            this.GetComponent<CircleCollider2D>().enabled = offOn;
        }
    }
}

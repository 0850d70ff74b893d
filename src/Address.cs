/*
 * A serializable 2D position. The float constructor snaps each coordinate to the nearest multiple
 * of BasicRules.stepSize, while the copy and Vector constructors keep values exactly as given.
 */
using System;
using UnityEngine;

[Serializable]
public struct Address {
    public float x;
    public float y;

    public Address(Address newAd) {
        x = newAd.x;
        y = newAd.y;
    }

    public Address(float X, float Y) {
        x = Mathf.Round(X / BasicRules.stepSize) * BasicRules.stepSize;
        y = Mathf.Round(Y / BasicRules.stepSize) * BasicRules.stepSize;
    }

    public Address(Vector2 unityIn) {
        x = unityIn.x;
        y = unityIn.y;
    }

    public Address(Vector3 unityIn) {
        x = unityIn.x;
        y = unityIn.y;
    }
}

/*
 * Serializable type with no fields, held in Culture.buildings; Clone returns a new, empty
 * instance.
 */
using System;
using UnityEngine;
using TMPro;

[Serializable]
public class Architecture
{
	public Architecture()
	{ }
	public Architecture(Architecture origin)
	{;}
    public Architecture Clone() { return new Architecture(this); }
}

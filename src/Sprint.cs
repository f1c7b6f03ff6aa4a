/*
 * Serializable subclass of Actions that holds an input binding and two float settings with default
 * values.
 */
using System;
using UnityEngine;

[Serializable]
public class Sprint : Actions
{
    public InputName input = InputName.LeftStickClick;
    public float staminaCost = 0.05f;
    public float recoveryDelay = 0.25f;
}

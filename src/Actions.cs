using System;

/// <summary>
/// Base of the player's input actions, such as Sprint; Serializable for the same reason.
/// </summary>
[Serializable]
public class Actions
{
}

public enum InputName
{
    LeftStickClick
}

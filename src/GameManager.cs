using UnityEngine;

/// <summary>
/// Keeps the player's points and whether a tutorial is showing.
/// </summary>
public class GameManager : PersistentSingleton<GameManager>
{
    public int Points { get; private set; }
    public bool TutorialActive { get; private set; }

    public void AddPoints(int pointsToAdd)
    {
        Points += pointsToAdd;
    }

    public void ActiveTut(bool active)
    {
        TutorialActive = active;
    }
}

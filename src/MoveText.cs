using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Floating score text shown where an enemy dies.
/// </summary>
public class MoveText : MonoBehaviour
{
    public void SetText(int points)
    {
        GetComponent<Text>().text = points.ToString();
    }
}

using UnityEngine;

/// <summary>
/// The shop panel; nothing in this code sells.
/// </summary>
public class UIShop : MonoBehaviour {
}

using UnityEngine;

/// <summary>
/// The word writing history panel of the character writing app, which is not in this code.
/// </summary>
public class UIWordWriteHistory : MonoBehaviour {
}

/// <summary>
/// An item of a list, such as a place.
/// </summary>
public class ItemInfo {
    public string id;
}

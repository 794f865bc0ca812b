/// <summary>
/// Main menu of any other app type, which is not in this code.
/// </summary>
public class UIMainDefault : UIMainBase {
}

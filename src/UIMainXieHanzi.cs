/// <summary>
/// Main menu of the character writing app, which is not in this code.
/// </summary>
public class UIMainXieHanzi : UIMainBase {
}

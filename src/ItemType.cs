/// <summary>
/// Names eight item kinds with values 0 to 7 in declaration order.
/// </summary>
public enum ItemType
{
    PICK = 0,
    PISTOL = 1,
    BANANA = 2,
    COCOA = 3,
    COAL = 4,
    WOOD = 5,
    KOTEL = 6,
    ROPE = 7
}

/*
 * Which side buttons HideOpenUiButtons.SetButtons shows in their large form.
 */
public class BiggerButtonsParams
{
    public bool isShopButtonBig;
    public bool isRaceButtonBig;
    public bool isX2ButtonBig;
    public bool isFreecoinButtonBig;
}

using UnityEngine;

public class NotEnoughDialog : MonoBehaviour
{
    public Transform CashCaptian;
    public Transform GoldCaptial;
    public DialogButton OkButton;

    public NotEnoughDialog()
    {
    }

    private void Start()
    {
    }

    /// <summary>
    /// Shows the dialog with only the cash caption visible.
    /// </summary>
    public void ShowNotEnoughCash()
    {
        base.gameObject.SetActive(true);
        this.CashCaptian.gameObject.SetActive(true);
        this.GoldCaptial.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the dialog with only the gold caption visible.
    /// </summary>
    public void ShowNotEnoughGold()
    {
        base.gameObject.SetActive(true);
        this.CashCaptian.gameObject.SetActive(false);
        this.GoldCaptial.gameObject.SetActive(true);
    }

    public void Hide()
    {
        base.gameObject.SetActive(false);
    }
}

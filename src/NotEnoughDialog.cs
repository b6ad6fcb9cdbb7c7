/*
 * Toggles a not-enough dialog. Each Show method activates the dialog and shows exactly one of the
 * cash or gold captions, and Hide deactivates it.
 */
using UnityEngine;

public class NotEnoughDialog : MonoBehaviour
{
    public Transform CashCaptian;
    public Transform GoldCaptial;
    public DialogButton OkButton;

    private void Start()
    {
    }

    public void ShowNotEnoughCash()
    {
        gameObject.SetActive(true);
        this.CashCaptian.gameObject.SetActive(true);
        this.GoldCaptial.gameObject.SetActive(false);
    }

    public void ShowNotEnoughGold()
    {
        gameObject.SetActive(true);
        this.CashCaptian.gameObject.SetActive(false);
        this.GoldCaptial.gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}

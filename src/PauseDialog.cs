/*
 * Start finds the resume, home and restart buttons by child name, and SetActive shows or hides the
 * whole dialog object; the buttons get no handlers here.
 */
using UnityEngine;

public class PauseDialog : BaseDialog
{
    public DialogButton ResumeButton;
    public DialogButton HomeButton;
    public DialogButton RestartButton;

    private void Start()
    {
        this.ResumeButton = transform.FindChild("ResumeButton").GetComponent<DialogButton>();
        this.HomeButton = transform.FindChild("HomeButton").GetComponent<DialogButton>();
        this.RestartButton = transform.FindChild("RestartButton").GetComponent<DialogButton>();
    }

    public void SetActive(bool isActive)
    {
        transform.gameObject.SetActive(isActive);
    }
}

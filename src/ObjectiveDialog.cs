/*
 * Start finds the CrossButton child and a scene object named text_objective; after that, SetText
 * writes its TextMesh and SetActive toggles the dialog.
 */
using UnityEngine;

public class ObjectiveDialog : MonoBehaviour
{
    public DialogButton CrossButton;
    public TextMesh text_objective;

    private void Start()
    {
        this.CrossButton = transform.FindChild("CrossButton").GetComponent<DialogButton>();
        this.text_objective = GameObject.Find("text_objective").GetComponent<TextMesh>();
    }

    public void SetActive(bool isactive)
    {
        transform.gameObject.SetActive(isactive);
    }

    public void SetText(string text)
    {
        this.text_objective.text = text;
    }
}

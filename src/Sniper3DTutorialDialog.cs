/*
 * Retypes DescriptionText into the Text component from empty each time the dialog is enabled, and
 * stops the typer when the dialog is disabled, so a hidden dialog leaves no typing running.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sniper3DTutorialDialog : MonoBehaviour 
{
    public	string			DescriptionText;
	public	int				CharacterPerLine;
    public  Text            DescriptionTextMesh;

	// Use this for initialization
	void Start () 
	{
	
	}

    void OnEnable()
    {
        if (DescriptionTextMesh)
        {
            DescriptionTextMesh.text = string.Empty;

            Constants.TextTyper(this, DescriptionText, DescriptionTextMesh, .05f, .1f);
        }
    }

	// Update is called once per frame
	void Update () 
	{
	
	}

    void OnDisable()
    {
        Constants.StopTextTyper(this);
    }
}

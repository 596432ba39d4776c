using UnityEngine;
using System.Collections.Generic;

// this class is to control tutorial panel in the level
public class SkillUI_TutorialControl : MonoBehaviour
{
    int TutorialIndex = 0;

    // reference UIPanel to control tutorial panel alpha
    public UIPanel MyPanel;
    private bool ShowPanel;
    private bool ShownAlready;
    private bool IsTutorialLevel;

    // a sprite array contain tutorial images
    public List<UISprite> ImageList = new List<UISprite>();
    public GameObject NextBtnSprite;
    public GameObject PrevBtnSprite;

    // in seconds
    private float FadeInRate = 2f;
    private float FadeOutRate = 3f;

	// Use this for initialization
	void Start () 
    {
        // check if is tutorial level
        IsTutorialLevel = Application.loadedLevelName == "TutorialLevel";
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Hides the arrow buttons at the first and last image.
        PrevBtnSprite.SetActive(TutorialIndex != 0);
        NextBtnSprite.SetActive(TutorialIndex != ImageList.Count - 1);

        // Opens once per level load, the first time the inventory shows in the tutorial level.
        if( SkillUI.instance.ShowInventory && !ShownAlready && IsTutorialLevel)
        {
            ShownAlready = true;
            ShowTutorial();
        }

        // Escape hides the panel at once instead of fading.
        if( Input.GetKeyDown(KeyCode.Escape))
        {
            MyPanel.alpha = 0f;
            CloseTutorial();
        }

        // The panel fades out at FadeInRate too; alpha is not clamped here.
        float rate = ShowPanel ? FadeInRate : -FadeInRate;
        MyPanel.alpha += rate * Time.deltaTime;

        // Only the current image fades in, at 2 per second; the others fade out at 3 per second,
        // clamped to 0..1.
        for (int i = 0; i < ImageList.Count; i++)
        {
            Color col = ImageList[i].color;
            if (i == TutorialIndex )
            {
                col.a += FadeInRate * Time.deltaTime;
                col.a = col.a > 1f ? 1f : col.a;
            }
            else
            {
                col.a -= FadeOutRate * Time.deltaTime;
                col.a = col.a < 0f ? 0f : col.a;
            }
            ImageList[i].color = col;
        }
	}

    // show tutorial with fading effect
    private void ShowTutorial()
    {
        TutorialIndex = 0;
        ShowPanel = true;
    }

    private void NextImage()
    {
        ++TutorialIndex;
        // Clamps to the last image; with an empty list this gives -1.
        TutorialIndex = TutorialIndex >= ImageList.Count ? ImageList.Count - 1 : TutorialIndex;
    }

    private void PrevImage()
    {
        --TutorialIndex;
        TutorialIndex = TutorialIndex < 0 ? 0 : TutorialIndex;
    }

    private void CloseTutorial()
    {
        ShowPanel = false;
    }
}

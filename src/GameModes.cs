/*
 * Builds the episode selection strip. After a short delay it fetches MainMenu, creates one button
 * panel per episode in the level manager's data, unlocks the episodes the saved latest level has
 * reached, and sends each episode click to both the level manager and the menu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook.MiniJSON;
using Facebook;
using UnityEngine.UI;

public class GameModes : MonoBehaviour 
{
    public int numOfEpisodes = 1;
    public int panelSizeForContent = 320;

    public UnityEngine.Object EpisodePanelPrefab;
    public GameObject ContentPanel;

    Sniper3DLevelManager _LevelScreenManager;

    public int Modes;

    MainMenu menuScript;
    // Use this for initialization
    IEnumerator Start()
    {
        // The 0.2 s wait lets the MainMenu singleton be ready before it is used.
        yield return new WaitForSeconds(0.2f);
        menuScript = SingeltonBase<MainMenu>.Instance;
        // Hands the menu this object's position tween component.
        menuScript.LevelModes = GetComponent<AnimateTweenUsingPositionArray>();
        Initializer();
    }

    public void Initializer()
    {
        GameObject episodePanel;

        _LevelScreenManager = FindObjectOfType<Sniper3DLevelManager>();
        // The episode data length overwrites the public default.
        numOfEpisodes = _LevelScreenManager._EpisodeInfo._EpisodeData.Length;
        for (int i = 1; i <= numOfEpisodes; i++)
        {
            // Each episode adds panelSizeForContent to the content width.
            ContentPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(ContentPanel.GetComponent<RectTransform>().rect.width + panelSizeForContent, ContentPanel.GetComponent<RectTransform>().rect.height);
            episodePanel = (GameObject)Instantiate(EpisodePanelPrefab, Vector3.one, Quaternion.identity);
            episodePanel.transform.parent = ContentPanel.transform;
            episodePanel.GetComponent<RectTransform>().localScale = Vector3.one;
            // Copying i gives each listener its own value. Capturing the loop variable directly
            // would make every button pass numOfEpisodes + 1.
            int episode = i;
            episodePanel.GetComponentInChildren<Button>().onClick.AddListener(() => OnEpisode(episode));


            // Panels are numbered from 1, matching the number the click handler passes.
            episodePanel.GetComponent<EpisodePanelData>().initialize(i);
            

        }

        int latestLevel = PreferenceManager.getLatestLevel();
        EpisodePanelData[] panelScript = GetComponentsInChildren<EpisodePanelData>();

        for (int i = 0; i < panelScript.Length; i++)
        {
            // Panel i is paired with episode data i by index. An episode whose
            // LevelToUnlockEpisode is 6 unlocks once the latest level reaches 6.
            if (_LevelScreenManager._EpisodeInfo._EpisodeData[i].LevelToUnlockEpisode <= latestLevel)
            {
                panelScript[i].UnlockEpisode();
            }
                
        }
        
    }

	// Update is called once per frame
	void Update ()
    {
	
	}

    public void OnTraining()
    {
        
    }

    public void OnCampaign()
    {
       
    }

    public void OnSurvival()
    {
    }

    public void OnEpisode1()
    {
        
    }

    
    public void OnEpisode()
    {
        OnEpisode(Constants.CURRENT_EPISODE);
    }

    public void OnEpisode(int EpNum)
    {
        // The level manager fills that episode's level panel first, then the menu handles the
        // episode. menuScript is set only once Start's delay has ended.
        _LevelScreenManager.GenerateLevelsPanelForEpisode(EpNum);
        menuScript.OnEpisode(EpNum);
    }
}

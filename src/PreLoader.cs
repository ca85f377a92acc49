using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
///     This is the preloader.
///     This takes care of the following:
///         - Percentage counter
///         - Name Logo Plug
///         - ALRORIO Logo PLug
///     For the type of build platform we need this excludes the desktop version all in all, this is used for the
///     Website builds and the mobile versions
/// </summary>
public class PreLoader : MonoBehaviour
{
    /// <summary>
    ///     This is the device type for the build you are using, 
    ///     the preloader will then sort out the correct build and the preloader according
    /// </summary>
    public enum DeviceType {Web, Mobile}

    /// <summary>
    ///     This is the site that we are building to, 
    ///     this is the meat and goodness of the whole thing :) 
    /// </summary>
    public enum SelectedGameType {Bratalin, Other } 

    /// <summary>
    ///     This is the current percentage of the streamed level
    ///     ranges from 0 - 1
    /// </summary>
    [Tooltip("This is the current percentage of the streamed level ranges from 0 - 1")]
    private float percentage;

    /// <summary>
    ///     This is the rounding of the above percentage
    /// </summary>
    [Tooltip("This is the rounding of the above percentage")]
    private float perc;

    /// <summary>
    ///     This is the website url of a site locked site, 
    ///     so if a portal was buying a sitelock you would put in these three 
    /// </summary>
    [Tooltip("This is the website url of a site locked site, so if it was ABC buying a siteloc you would put in these three for example - abc.example -- www.abc.example -- abcportal.example")]
    public string website1;

    /// <summary>
    ///     This is the website url of a site locked site, 
    ///     so if a portal was buying a sitelock you would put in these three 
    /// </summary>
    [Tooltip("This is the website url of a site locked site, so if it was ABC buying a siteloc you would put in these three for example - abc.example -- www.abc.example -- abcportal.example")]
    public string website2;

    /// <summary>
    ///     This is the website url of a site locked site, 
    ///     so if a portal was buying a sitelock you would put in these three 
    /// </summary>
    [Tooltip("This is the website url of a site locked site, so if it was ABC buying a siteloc you would put in these three for example - abc.example -- www.abc.example -- abcportal.example")]
    public string website3;

    /// <summary>
    ///     This is the label percentage
    /// </summary>
    [Tooltip("This is the label percentage")]
    public UILabel label;

    /// <summary>
    ///     this is the bar for the progress of the current download
    /// </summary>
    [Tooltip("this is the bar for the progress of the current download")]
    public UISlider progressBar;

    /// <summary>
    ///     This is our logo
    /// </summary>
    [Tooltip("This is our logo")]
    public GameObject bratalinGameLogo;

    /// <summary>
    ///     This is for the mobile game buyers logo
    /// </summary>
    [Tooltip("This is for the mobile game buyers logo")]
    public GameObject mobileGameLogo;

    /// <summary>
    ///     This is the link that will direct the player to our desired site or url
    /// </summary>
    [Tooltip("This is the link that will direct the player to our desired site or url")]
    public string linkURL;

    /// <summary>
    ///     Ive set this in the inspector for a good exampleow you would set this for the given url
    /// </summary>
    public SelectedGameType SiteToBuildFor;

    /// <summary>
    ///     Here we simply sort out if we want a mobile or a web game to start,
    ///     we will then sort out and use the prefabbed artwork for that
    ///     so all in all this is the meat and the potatoes :) 
    /// </summary>
    public DeviceType CurrentBuildDevice;

    /// <summary>
    ///     A silly simple start method
    /// </summary>
	void Start () 
    {
        // Mobile builds skip the progress display and the site check entirely. Update only acts on
        // web builds, so the level is loaded from here after 0.2 seconds.
        if (CurrentBuildDevice == DeviceType.Mobile)
        {
            this.bratalinGameLogo.SetActive(false);
            this.mobileGameLogo.SetActive(true);
            this.progressBar.gameObject.SetActive(false);
            this.label.gameObject.SetActive(false);
            StartCoroutine(WaitToLoad(0.2f));
        }
	}

    /// <summary>
    ///     For web builds we show the download progress every frame,
    ///     or the sitelock message when the game runs on a site that is not allowed
    /// </summary>
    public void Update()
    {
        if (this.CurrentBuildDevice == DeviceType.Web)
        {
            // Bratalin builds load on any host, while Other builds must run from one of the three
            // listed addresses.
            if (this.SiteToBuildFor == SelectedGameType.Bratalin)
            {
                // The label is written before DownloadGame updates perc, so it shows the previous
                // frame's value, and 0 on the first frame.
                label.text = perc + " Percent";
                DownloadGame();

            }
            else if(this.SiteToBuildFor == SelectedGameType.Other)
            {
                // absoluteURL is compared as a whole, exact string, so each entry must match the
                // full page address character for character.
                if (Application.absoluteURL != website1 && Application.absoluteURL != website2 && Application.absoluteURL != website3)
                {
                    // While the address is not allowed the download check never runs, so the level
                    // is never loaded.
                    this.label.text = "Sorry this game is sitelocked";
                }
                else
                {
                    label.text = perc + " Percent";
                    DownloadGame();
                }
            }
        }
    }

    /// <summary>
    ///     this is the main download used to sort out the download of the game
    /// </summary>
    private void DownloadGame()
    {
        // Progress runs from 0 to 1 and is scaled to a percent, so 0.456 becomes 45.6 and is shown
        // rounded as 46.
        this.percentage = Application.GetStreamProgressForLevel("Level1") * 100;
        this.perc = Mathf.RoundToInt(percentage);
        // The slider takes the unscaled 0 to 1 value.
        this.progressBar.value = Application.GetStreamProgressForLevel("Level1");
        // Only a fully streamed level reaches 100, so the load starts once Level1 can be opened.
        if (percentage >= 100)
        {
            this.progressBar.gameObject.SetActive(false);
            this.label.text = "Enjoy this game from Bratalin.com!!!";
            StartCoroutine(WaitToLoad(0.5f));
        }
    }

    /// <summary>
    ///     This is the wait time of a couple of seconds, 
    ///     we wait for a few seconds to load to the next game level
    ///     and then fricking load to it
    /// </summary>
    IEnumerator WaitToLoad(float amount)
    {
        // WaitForSeconds follows Time.timeScale, so a zero time scale holds the load.
        yield return new WaitForSeconds(amount);
        Debug.Log("Loading the level");
        // The name must match a scene in the build settings, the same one whose stream progress is
        // tracked above.
        Application.LoadLevel("Level1");
    }

    /// <summary>
    ///     for the building bratalin games version
    /// </summary>
    public void ClickedPreloader()
    {
        // The link opens unless absoluteURL is exactly this string.
        if (Application.absoluteURL == "bratalin.com")
            return;
        Application.OpenURL(this.linkURL);
    }
}

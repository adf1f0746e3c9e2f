/*
 * Shows one promoted app entry (icon, title, description, gold reward) and drives its
 * install-reward flow. The flow is kept per package name through DataManager: NotInstall, then
 * Installing after the store URL is opened, then Removed once the reward is claimed. The button
 * label is refreshed on setup and whenever the app regains focus or pauses. The icon is loaded
 * through a disk cache in persistentDataPath, and the entry hides itself if the icon cannot be
 * loaded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.IO;
using System.Text;

public class GameElement : MonoBehaviour
{
    public RawImage Icon;
    public Text Title;
    public Text Description;
    public Text Price;
    public Text ButtonText;

    string URL;
    string PackageName;

    public Sprite claimSprite;
    public Button installButton;
    int gold;

    public void SetInfo(string Title, string Descrtiption, string iconURL, int Price, string URL, string PackageName)
    {
        this.Title.text = Title;
        Description.text = Descrtiption;

        this.PackageName = PackageName;
        this.URL = URL;
        this.Price.text = "+" + Price.ToString();
        UpdateButtonState();

        StartCoroutine(loadIcon(iconURL));
        gold = Price;
    }

    void UpdateButtonState()
    {
        switch (DataManager.GetAppState(PackageName))
        {
            case AppInstallSate.NotInstall:
                // An app that is already installed moves straight to Installing, so the next click
                // claims the reward.
                if (PackageUtils.CheckInstalled(PackageName))
                {
                    this.ButtonText.text = "Claim";
                    DataManager.SetAppState(PackageName, AppInstallSate.Installing);
                    installButton.targetGraphic.GetComponent<Image>().sprite = claimSprite;
                }
                else
                {
                    ButtonText.text = "Install";
                }
                break;

            case AppInstallSate.Installing:
                if (PackageUtils.CheckInstalled(PackageName))
                {
                    ButtonText.text = "Claim";
                    installButton.targetGraphic.GetComponent<Image>().sprite = claimSprite;
                }
                else
                {
                    ButtonText.text = "Installing";
                }
                break;
            // Removed is the final state: the reward has been paid and clicks do nothing.
            case AppInstallSate.Removed:
                ButtonText.text = "Removed";
                break;
            default:
                ButtonText.text = "Install";
                break;

        }
    }

    /// <summary>
    /// Returning from the store fires these callbacks, so the label picks up an install that
    /// happened meanwhile.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus)
    {

        if (pauseStatus == true)
        {
            UpdateButtonState();
        }
    }

    private void OnApplicationFocus(bool focusStatus)
    {
        if (focusStatus == true)
        {
            UpdateButtonState();
        }
    }

    IEnumerator loadIcon(string url)
    {
        // getCachedWWW has already started doLoad on this same request. Both coroutines wait for
        // it, and doLoad handles the cache file.
        WWW www = getCachedWWW(url);
        yield return www;

        if (www.error == null)
        {
            OnLoadingComplete(www.texture);
        }
        else
        {
            // On failure the whole entry is hidden rather than shown without an icon.
            gameObject.SetActive(false);
        }
    }

    void OnLoadingComplete(Texture2D tex)
    {
        if (tex != null)
        {
            Icon.texture = tex;
            Icon.color = Color.white;
        }
    }

    public void OnOpenButtonClick()
    {

        switch (DataManager.GetAppState(PackageName))
        {
            case AppInstallSate.NotInstall:
                if (URL != null)
                    Application.OpenURL(URL);
                DataManager.SetAppState(PackageName, AppInstallSate.Installing);
                break;
            case AppInstallSate.Installing:
                // The gold is paid only once the package is detected. The state then becomes
                // Removed and the entry is hidden, so the reward cannot be claimed twice.
                if (PackageUtils.CheckInstalled(PackageName))
                {
                    DataManager.AddGolds(gold, () =>
                    {

                    });
                    DataManager.SetAppState(PackageName, AppInstallSate.Removed);
                    gameObject.SetActive(false);
                }
                else
                {
                    if (URL != null)
                        Application.OpenURL(URL);
                }
                break;
            case AppInstallSate.Removed:
                break;
            default:
                if (URL != null)
                    Application.OpenURL(URL);
                DataManager.SetAppState(PackageName, AppInstallSate.Installing);
                break;
        }

    }

    public WWW getCachedWWW(string url)
    {
        // Information for the cache
        string path = Application.persistentDataPath;
                // The cache file name is the Base64 of the URL's UTF-8 bytes, with '/' replaced by
                // '_' because '/' is a path separator. For example, "a" becomes "YQ==".
                path =  path + "/" + Convert.ToBase64String(Encoding.UTF8.GetBytes(url)).Replace('/', '_');

        // Check if we should try the cache first or not
        bool loadFresh = false;
        if (File.Exists(path))
        {
            DateTime updated = File.GetLastWriteTimeUtc(path);
            double timeSpan = DateTime.UtcNow.Subtract(updated).TotalHours;
        }
        WWW www;

        // Load from the cache if possible
        if (File.Exists(path))
        {
            www = new WWW("file://" + path);
        }
        else
        {
            // Otherwise, load from the URL and save the result to the file when it's done.
            loadFresh = true;
            www = new WWW(url);
        }
        StartCoroutine(doLoad(www, path, loadFresh));
        return www;
    }

    //Coroutine for saving the file to cache once the WWW request is complete. We only save the
    //file if we also did the www call, not if we loaded from the cache already.
    private IEnumerator doLoad(WWW www, string filePath, bool web)
    {
        yield return www;

        if (www.error == null)
        {
            // if this wasn't cached, write it to the cache.
            if (web)
            {
                // Only downloads from the web are written to disk. A load from the cache is not
                // rewritten.
                File.WriteAllBytes(filePath, www.bytes);
            }
        }
        else
        {
            // if there was an error and this is a wrong cache file, delete the cache file
            if (!web)
            {
                // A cache file that fails to load is deleted, so the next call downloads it again.
                File.Delete(filePath);
            }
        }
    }

    void OnDestroy()
    {

        // If the entry is destroyed before a download finishes, doLoad stops too and the icon is
        // not cached.
        this.StopAllCoroutines();
    }
}

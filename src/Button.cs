/*
 * Plays this object's sound when a menu button is pressed and, once the sound has finished, loads
 * the chosen scene; it also passes the word-mode choice to MakeTypingBoard and quits on Escape.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Button : MonoBehaviour {

    bool isStart;
    AudioSource audioSource;
    int loadScene;

    // Use this for initialization
    void Start () {
        isStart = false;
        audioSource = GetComponent<AudioSource>();
    }
	
	// Update is called once per frame
	void Update () {
        // Waiting on isPlaying holds the scene change until the click sound has ended.
        if (isStart && !(audioSource.isPlaying))
        {
            SceneManager.LoadScene(loadScene);

        }

        if (Input.GetKeyDown("escape"))
        {
            Application.Quit();
        }
    }

    public void ButtonPushed(int SceneLevel)
    {
        audioSource.Play();
        isStart = true;
        loadScene = SceneLevel;
    }

    public void WordMode(bool isWord)
    {
        MakeTypingBoard.isObjectWords = isWord;
    }
}
